// The class references (metaclasses) of the design-time base classes, under the names the
// Designer unit and the design packages call them by. The file that held them
// in another version (Interop/Elrevia.Studio.Vcl.Design.cs, nested "ClassType") stays out; see README.
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Design.Designer
{

    public partial class TPersistentItem
    {
        [CLSCompliant(false), ComVisible(false)]
        public class bo : ClassReference
        {
            public static bo __nb235c1e93c71e7796b98d39c = new bo();
            public bo()
            {
                FInstanceTypeHandle = typeof(TPersistentItem).TypeHandle;
            }
            public virtual object __n44d8890f883820620ec58307(MarshalByRefObject Instance)
            {
                return new TPersistentItem(Instance);
            }
        }
    }

    public partial class TXorDragBoxes
    {
        [CLSCompliant(false), ComVisible(false)]
        public class bp : ClassReference
        {
            public static bp __nb235c1e93c71e7796b98d39c = new bp();
            public bp()
            {
                FInstanceTypeHandle = typeof(TXorDragBoxes).TypeHandle;
            }
        }
    }

    public partial class TNullTools
    {
        [CLSCompliant(false), ComVisible(false)]
        public class bq : ClassReference
        {
            public static bq __nb235c1e93c71e7796b98d39c = new bq();
            public bq()
            {
                FInstanceTypeHandle = typeof(TNullTools).TypeHandle;
            }
            public virtual object __n44d8890f883820620ec58307()
            {
                return new TNullTools();
            }
        }
    }

    public partial class TSimpleSelections
    {
        [CLSCompliant(false), ComVisible(false)]
        public class br : ClassReference
        {
            public static br __nb235c1e93c71e7796b98d39c = new br();
            public br()
            {
                FInstanceTypeHandle = typeof(TSimpleSelections).TypeHandle;
            }
            public virtual object __n44d8890f883820620ec58307()
            {
                return new TSimpleSelections();
            }
        }
    }
}
