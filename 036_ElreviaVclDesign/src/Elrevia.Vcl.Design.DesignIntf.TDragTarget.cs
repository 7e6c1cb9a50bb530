using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Design {
    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.DesignIntf")]
    public abstract partial class TDragTarget {

        /// <summary>
        /// Set only by the constructor and read through Designer. Nothing here checks it for null.
        /// </summary>
        internal IDesigner FDesigner;

        public TDragTarget([In] IDesigner ADesigner) {
            FDesigner = ADesigner;
        }

        /// <summary>
        /// Hidden from the property browser so the designer reference is not offered for editing.
        /// </summary>
        [Browsable(false)]
        public IDesigner Designer {
            get {
                IDesigner d = FDesigner;
                return d;
            }
        }

        /// <summary>
        /// Subclasses return whether Source may be dropped on Target at X, Y. State gives the phase
        /// of the drag.
        /// </summary>
        public abstract bool DragOver(object Target, object Source, int X, int Y, TDragState State);

        public abstract void DragDrop(object Target, object Source, int X, int Y);

        public void Free() {
            Elrevia.Delphi.TObjectHelper.Free(this);
        }

        [return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ClassReference))]
        public Elrevia.Delphi.ClassReference ClassType() {
            return Elrevia.Delphi.TObjectHelper.ClassType(this);
        }

        /// <summary>
        /// Class-level helpers take the class as Self instead of reading it from an instance, so no
        /// drag target has to be created to call them.
        /// </summary>
        [Elrevia.Delphi.TMethod(TMemberAttributes.mbStatic)]
        public static string ClassName(DragTargetClass Self) {
            return Elrevia.Delphi.TObjectHelper.ClassName(Self);
        }

        [Elrevia.Delphi.TMethod(TMemberAttributes.mbStatic)]
        public static bool ClassNameIs(DragTargetClass Self, [In] string Name) {
            return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
        }

        [Elrevia.Delphi.TMethod(TMemberAttributes.mbStatic)]
        [return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ClassReference))]
        public static Elrevia.Delphi.ClassReference ClassParent(DragTargetClass Self) {
            return Elrevia.Delphi.TObjectHelper.ClassParent(Self);
        }

        [Elrevia.Delphi.TMethod(TMemberAttributes.mbStatic)]
        public static System.Type ClassInfo(DragTargetClass Self) {
            return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
        }

        [Elrevia.Delphi.TMethod(TMemberAttributes.mbStatic)]
        public static bool InheritsFrom(DragTargetClass Self, Elrevia.Delphi.ClassReference AClass) {
            return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
        }

        [Elrevia.Delphi.TMethod(TMemberAttributes.mbStatic)]
        public static System.Reflection.MemberInfo MethodAddress(DragTargetClass Self, [In] string AName) {
            return Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
        }

        [Elrevia.Delphi.TMethod(TMemberAttributes.mbStatic)]
        public static string MethodName(DragTargetClass Self, System.Reflection.MemberInfo ACode) {
            return Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
        }

        public object FieldAddress([In] string AName) {
            return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref object Message) {
            Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
        }

        /// <summary>
        /// Runs the DesignIntf unit's static constructor first, so unit-level setup exists before
        /// this type is touched. The runtime runs it at most once.
        /// </summary>
        static TDragTarget() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.DesignIntf).TypeHandle);
        }

    }
}
