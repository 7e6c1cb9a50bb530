/*
 * Defines a timer type that carries a tree node, plus a metaclass that can construct it from an
 * owner. Each static constructor first forces the ComCtrls unit's class constructor, so that unit
 * is initialized before these types are used.
 */
namespace Elrevia.Vcl {
    using System;
    using Elrevia.Delphi;
    using Elrevia.Delphi.System;

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
    public struct TNodeCache {
        static TNodeCache() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ComCtrls).TypeHandle);
        }
    }

    internal partial class TDragExpandTimer : TTimer {
        [System.ComponentModel.Browsable(false)]
        public TTreeNode Node { get { return FNode; } set { FNode = value; } }
        static TDragExpandTimer() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ComCtrls).TypeHandle);
        }
        public TDragExpandTimer(System.ComponentModel.Component AOwner) : base(AOwner) {
        }

        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        protected internal partial class TMetaClass : TTimer.TMetaClass {
            public TMetaClass() {
                FInstanceTypeHandle = typeof(TDragExpandTimer).TypeHandle;
                FClassParent = TTimer.TMetaClass.Instance;
            }
            static TMetaClass() {
                // Instance is set before TDragExpandTimer's static constructor is forced to run.
                Instance = new TDragExpandTimer.TMetaClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDragExpandTimer).TypeHandle);
            }
            /// <summary>
            /// Lets code that holds only the metaclass create a TDragExpandTimer for the given
            /// owner.
            /// </summary>
            public override object CreateInstance(System.ComponentModel.Component AOwner) {
                object result = new TDragExpandTimer(AOwner);
                return result;
            }
        }
    }
}
