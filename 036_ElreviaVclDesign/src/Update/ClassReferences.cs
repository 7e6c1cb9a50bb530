// The class references (metaclasses) of the Update unit's classes, under the names its class
// methods (ClassName, InheritsFrom ...) take them by.
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Design.Update
{
    public partial class TUpdateManager
    {
        [CLSCompliant(false), ComVisible(false)]
        public class ea : ClassReference
        {
            public ea()
            {
                FInstanceTypeHandle = typeof(TUpdateManager).TypeHandle;
            }
        }
    }

    internal partial class TPairing
    {
        [CLSCompliant(false), ComVisible(false)]
        public class eb : ClassReference
        {
            public eb()
            {
                FInstanceTypeHandle = typeof(TPairing).TypeHandle;
            }
        }
    }

    internal partial class TPairings
    {
        [CLSCompliant(false), ComVisible(false)]
        public class ec : ClassReference
        {
            public ec()
            {
                FInstanceTypeHandle = typeof(TPairings).TypeHandle;
            }
        }
    }
}
