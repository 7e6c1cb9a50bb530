// The class references (metaclasses) of the Events unit's classes, under the name their class methods take them by.
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Design.Events
{
    public partial class THandler
    {
        [CLSCompliant(false), ComVisible(false)]
        public class TMetaClass : ClassReference
        {
            public TMetaClass()
            {
                FInstanceTypeHandle = typeof(THandler).TypeHandle;
            }
        }
    }

    public partial class TEvent
    {
        [CLSCompliant(false), ComVisible(false)]
        public class TMetaClass : ClassReference
        {
            public TMetaClass()
            {
                FInstanceTypeHandle = typeof(TEvent).TypeHandle;
            }
        }
    }
}
