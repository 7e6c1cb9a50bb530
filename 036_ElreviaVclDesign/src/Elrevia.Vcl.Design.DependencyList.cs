/*
 * Holds the class-reference object for DependencyList, which records the type it describes and
 * builds list instances from a TStrings of dependencies. One shared factory is created in the
 * static constructor.
 */
namespace Elrevia.Vcl.Design
{
    #region DependencyList class
    internal partial class DependencyList : IInteropDependencies
    {
        #region DependencyList::Create meta-class
        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public partial class DependencyListFactory : Elrevia.Delphi.ClassReference
        {
            public DependencyListFactory()
            {
                FInstanceTypeHandle = typeof(Elrevia.Vcl.Design.DependencyList).TypeHandle;
            }
            
            static DependencyListFactory()
            {
                Instance = new Elrevia.Vcl.Design.DependencyList.DependencyListFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.DependencyList).TypeHandle);
            }
            
            public virtual object CreateInstance(TStrings ADependencies)
            {
                object __result0 = default(object);
                // The TStrings argument goes straight to the constructor without a check, so
                // DependencyList itself decides what happens with a null or empty list.
                __result0 = new Elrevia.Vcl.Design.DependencyList(ADependencies);
                return __result0;
            }
        } //class DependencyListFactory
        #endregion DependencyList::Create meta-class
    }
    #endregion DependencyList class
} //namespace Elrevia.Vcl.Design
