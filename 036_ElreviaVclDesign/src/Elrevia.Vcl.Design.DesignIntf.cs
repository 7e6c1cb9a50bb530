using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Design {
    internal partial class ClassReference2 : IClass {
        /// <summary>
        /// Compares the name of the wrapped class, not of this wrapper. The IClass member below
        /// forwards here, so both paths give the same answer.
        /// </summary>
        protected internal bool ClassNameIs([In] string AClassName) {
            bool d = Elrevia.Delphi.TObjectHelper.ClassNameIs(FClass, AClassName);
            return d;
        }

        bool IClass.ClassNameIs(string AClassName) {
            return this.ClassNameIs(AClassName);
        }

        protected internal string GetClassName() {
            string d = Elrevia.Delphi.TObjectHelper.ClassName(FClass);
            return d;
        }

        string IClass.GetClassName() {
            return this.GetClassName();
        }

        /// <summary>
        /// At the root of the hierarchy this returns null rather than a wrapper around a null
        /// class, so callers can walk parents until null. Each call makes a new wrapper, so compare
        /// results by name, not by reference.
        /// </summary>
        protected internal IClass GetClassParent() {
            IClass d;
            if ((object)Elrevia.Delphi.TObjectHelper.ClassParent(FClass) != null) {
                d = new ClassReference2(Elrevia.Delphi.TObjectHelper.ClassParent(FClass));
            } else {
                d = null;
            }

            return d;
        }

        IClass IClass.GetClassParent() {
            return this.GetClassParent();
        }

        /// <summary>
        /// The class is stored as given. A null class is not rejected here.
        /// </summary>
        public ClassReference2([Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ClassReference))] Elrevia.Delphi.ClassReference AClass) {
            FClass = AClass;
        }

        public void Free() {
            Elrevia.Delphi.TObjectHelper.Free(this);
        }

        /// <summary>
        /// Reports the wrapper's own class, not the wrapped one. Use GetClassName for the wrapped
        /// class.
        /// </summary>
        [return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ClassReference))]
        public Elrevia.Delphi.ClassReference ClassType() {
            return Elrevia.Delphi.TObjectHelper.ClassType(this);
        }

        [Elrevia.Delphi.TMethod(TMemberAttributes.mbStatic)]
        public static string ClassName(ClassObject Self) {
            return Elrevia.Delphi.TObjectHelper.ClassName(Self);
        }

        [Elrevia.Delphi.TMethod(TMemberAttributes.mbStatic)]
        [return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ClassReference))]
        public static Elrevia.Delphi.ClassReference ClassParent(ClassObject Self) {
            return Elrevia.Delphi.TObjectHelper.ClassParent(Self);
        }

        [Elrevia.Delphi.TMethod(TMemberAttributes.mbStatic)]
        public static System.Type ClassInfo(ClassObject Self) {
            return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
        }

        [Elrevia.Delphi.TMethod(TMemberAttributes.mbStatic)]
        public static bool InheritsFrom(ClassObject Self, Elrevia.Delphi.ClassReference AClass) {
            return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
        }

        [Elrevia.Delphi.TMethod(TMemberAttributes.mbStatic)]
        public static System.Reflection.MemberInfo MethodAddress(ClassObject Self, [In] string AName) {
            return Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
        }

        [Elrevia.Delphi.TMethod(TMemberAttributes.mbStatic)]
        public static string MethodName(ClassObject Self, System.Reflection.MemberInfo ACode) {
            return Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
        }

        public object FieldAddress([In] string AName) {
            return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref object Message) {
            Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
        }

        /// <summary>
        /// Forces the DesignIntf unit's static constructor to run before any member of this type is
        /// used, so unit-level setup is in place first. The runtime runs that constructor at most
        /// once.
        /// </summary>
        static ClassReference2() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.DesignIntf).TypeHandle);
        }

    }
}
