namespace com.tormera.modules.impl.ocl.cs.haders {
    using com.ms.vjsharp.cor;
    using System.Windows.Forms;
    using com.ms.vjsharp.lang;
    using Elrevia.Together.OpenAPI3.Model.Elements;
    
    
    /// <summary>
    /// Builds headers from what a constraint provides.
    /// </summary>
    [JavaInterface()]
    public interface HeaderFactory {
        
        /// <summary> 
        /// returns if there is sufficient information in the ocl constraint
        /// for header factory
        /// </summary>
        /// <param name="constraint">
        /// ocl constraint to check
        /// </param>
        bool isApplicable(Entity constraint);
        
        /// <summary> 
        /// creates a header for constraints that use things like self or parameter
        /// </summary>
        Header createHeader(Entity constraint);
    }
}
