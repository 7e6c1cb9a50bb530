// The class references (Self) the Proxies unit passes to TProxyType's class methods, and the
// hook object TProxyType installs, under the names the unit and its intercept call them by.
// TProxyType itself, with TMethodProxy and TInstanceRef, is src/Proxies.cs (joined from the
// other naming scheme's DelegatingProxyType, ProxyMember and DesignPlaceholder).
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Design.Proxies
{
    internal partial class TProxyType
    {
        private static TProxyIntercept systemProxy;

        [CLSCompliant(false), ComVisible(false)]
        public class ce : ClassReference
        {
            public static ce zn = new ce();
            public ce()
            {
                FInstanceTypeHandle = typeof(TProxyType).TypeHandle;
            }
        }
    }

    internal partial class TInstanceRef
    {
        [CLSCompliant(false), ComVisible(false)]
        public class DesignPlaceholderFactory : ClassReference
        {
            public DesignPlaceholderFactory()
            {
                FInstanceTypeHandle = typeof(TInstanceRef).TypeHandle;
            }
        }
    }
}

namespace Elrevia.Vcl.Design.Proxies
{
    public partial class EProxyError
    {
        [CLSCompliant(false), ComVisible(false)]
        public class cd : ClassReference
        {
            public static cd zm = new cd();
            public cd()
            {
                FInstanceTypeHandle = typeof(EProxyError).TypeHandle;
            }
        }
    }
}
