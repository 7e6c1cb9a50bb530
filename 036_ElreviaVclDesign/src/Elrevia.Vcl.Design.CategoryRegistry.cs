/*
 * Provides a class-reference object for CategoryRegistry. It records the type it stands for and
 * builds a new registry on demand, and a single shared factory is set up once by the static
 * constructor.
 */
namespace Elrevia.Vcl.Design
{
    #region CategoryRegistry class
    internal partial class CategoryRegistry : System.IDisposable
    {
        #region CategoryRegistry::Create meta-class
        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public partial class DesignerSessionFactory : Elrevia.Delphi.ClassReference
        {
            public DesignerSessionFactory()
            {
                FInstanceTypeHandle = typeof(Elrevia.Vcl.Design.CategoryRegistry).TypeHandle;
            }
            
            static DesignerSessionFactory()
            {
                // The shared factory is stored first, and then RunClassConstructor makes sure
                // CategoryRegistry's static initialization has completed before any caller goes
                // through the factory.
                Instance = new Elrevia.Vcl.Design.CategoryRegistry.DesignerSessionFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.CategoryRegistry).TypeHandle);
            }
            
            public virtual object CreateInstance()
            {
                object __result0 = default(object);
                // Uses the parameterless constructor and returns nothing cached, so each call
                // yields a fresh registry.
                __result0 = new Elrevia.Vcl.Design.CategoryRegistry();
                return __result0;
            }
        } //class DesignerSessionFactory
        #endregion CategoryRegistry::Create meta-class
    }
    #endregion CategoryRegistry class
} //namespace Elrevia.Vcl.Design
