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
        /// <summary>
        /// Class reference tied to TPersistentItem through its type handle. Its one factory method
        /// builds an item around a given instance.
        /// </summary>
        [CLSCompliant(false), ComVisible(false)]
        public class bo : ClassReference
        {
            /// <summary>
            /// Unlike MetaTDesignWindow.Instance, this field is not readonly, so every reader sees
            /// whatever reference was last stored in it.
            /// </summary>
            public static bo Instance = new bo();
            public bo()
            {
                FInstanceTypeHandle = typeof(TPersistentItem).TypeHandle;
            }
            /// <summary>
            /// Passes Instance straight to the TPersistentItem constructor and returns the result
            /// as object, so callers cast it back. Because the method is virtual, a derived
            /// reference can return another type.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307(MarshalByRefObject Instance)
            {
                return new TPersistentItem(Instance);
            }
        }
    }

    public partial class TXorDragBoxes
    {
        /// <summary>
        /// Only sets the type handle. Unlike its neighbours, it offers no factory method.
        /// </summary>
        [CLSCompliant(false), ComVisible(false)]
        public class bp : ClassReference
        {
            public static bp Instance = new bp();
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
            public static bq Instance = new bq();
            public bq()
            {
                FInstanceTypeHandle = typeof(TNullTools).TypeHandle;
            }
            /// <summary>
            /// Takes no arguments and returns a fresh TNullTools on every call, never a shared one.
            /// </summary>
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
            public static br Instance = new br();
            public br()
            {
                FInstanceTypeHandle = typeof(TSimpleSelections).TypeHandle;
            }
            /// <summary>
            /// Has the same shape as bq: each call returns a new TSimpleSelections, typed as
            /// object.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307()
            {
                return new TSimpleSelections();
            }
        }
    }

    public partial class TDesigner
    {
        [CLSCompliant(false), ComVisible(false)]
        public class bn : ClassReference
        {
            public static bn Instance = new bn();
            public bn()
            {
                FInstanceTypeHandle = typeof(TDesigner).TypeHandle;
            }
            /// <summary>
            /// The three services reach the TDesigner constructor unchanged and in the same order.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307(IDesignSurface DesignSurface, ISelections Selections, ITools Tools)
            {
                return new TDesigner(DesignSurface, Selections, Tools);
            }
        }
    }

    /// <summary>The step an arrow key nudges the selection by, in TDesignKeyCode's order from dkLeft (left, up, right, down).</summary>
    internal static class q
    {
        /// <summary>
        /// Each entry is a unit step along one axis. Up is (0, -1) because screen y grows downward.
        /// Indexing by a key's offset from dkLeft works only while the entries stay in exactly this
        /// order.
        /// </summary>
        internal static readonly Elrevia.Vcl.Types.TPoint[] a = {
            new Elrevia.Vcl.Types.TPoint { X = -1, Y = 0 }, new Elrevia.Vcl.Types.TPoint { X = 0, Y = -1 },
            new Elrevia.Vcl.Types.TPoint { X = 1, Y = 0 }, new Elrevia.Vcl.Types.TPoint { X = 0, Y = 1 } };
    }
}
