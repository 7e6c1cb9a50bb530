/*
 * Provides two class-reference objects, one for PropertyNameFilter and one for PropertyFilter, and
 * each builds its filter from a single string. Both factories derive directly from ClassReference
 * with no parent link and keep one shared instance made in their static constructors. Each
 * forwards the string untouched to the filter's constructor. PropertyNameFilter also implements
 * IInteropPropertyFilter while PropertyFilter does not, so the choice of factory decides whether
 * the result can be used through that interface.
 */
namespace Elrevia.Vcl.Design
{
    #region PropertyNameFilter class
    internal partial class PropertyNameFilter : IInteropPropertyFilter, System.IDisposable
    {
        #region PropertyNameFilter::Create meta-class
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public partial class PropertyNameFilterFactory : Elrevia.Delphi.ClassReference
        {
            public PropertyNameFilterFactory()
            {
                FInstanceTypeHandle = typeof(Elrevia.Vcl.Design.PropertyNameFilter).TypeHandle;
            }
            
            static PropertyNameFilterFactory()
            {
                Instance = new Elrevia.Vcl.Design.PropertyNameFilter.PropertyNameFilterFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.PropertyNameFilter).TypeHandle);
            }
            
            public virtual object CreateInstance([System.Runtime.InteropServices.InAttribute()] string AName)
            {
                object __result0 = default(object);
                // An empty or null name is not checked, so the filter's own constructor sees
                // exactly what the caller passed.
                __result0 = new Elrevia.Vcl.Design.PropertyNameFilter(AName);
                return __result0;
            }
        } //class PropertyNameFilterFactory
        #endregion PropertyNameFilter::Create meta-class
    }
    #endregion PropertyNameFilter class

    #region PropertyFilter class
    internal partial class PropertyFilter : System.IDisposable
    {
        #region PropertyFilter::Create meta-class
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public partial class PropertyFilterFactory : Elrevia.Delphi.ClassReference
        {
            public PropertyFilterFactory()
            {
                FInstanceTypeHandle = typeof(Elrevia.Vcl.Design.PropertyFilter).TypeHandle;
            }
            
            static PropertyFilterFactory()
            {
                // Follows the same order as the name-filter factory: the shared factory is stored
                // first, and then PropertyFilter's class constructor is forced to run.
                Instance = new Elrevia.Vcl.Design.PropertyFilter.PropertyFilterFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.PropertyFilter).TypeHandle);
            }
            
            public virtual object CreateInstance([System.Runtime.InteropServices.InAttribute()] string APropertyName)
            {
                object __result0 = default(object);
                // Both filter types implement IDisposable and the factory keeps no reference to
                // what it returns, so the caller that receives the filter is the one to dispose
                // it.
                __result0 = new Elrevia.Vcl.Design.PropertyFilter(APropertyName);
                return __result0;
            }
        } //class PropertyFilterFactory
        #endregion PropertyFilter::Create meta-class
    }
    #endregion PropertyFilter class
} //namespace Elrevia.Vcl.Design
