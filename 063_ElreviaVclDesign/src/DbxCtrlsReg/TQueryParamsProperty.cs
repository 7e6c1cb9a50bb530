/*
 * Collection property editor for query parameters that differs from TCollectionProperty only in
 * the collection options it reports.
 */
namespace Elrevia.Vcl.Design.DbxCtrlsReg
{
    using Elrevia.Vcl.Db;
    using Elrevia.Vcl.SqlExpr;
    using Elrevia.Vcl.Design.ColnEdit;
    using Elrevia.Vcl.Design.DesignIntf;
    using System.Runtime;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Property editor 'TQueryParamsProperty'
    /// </summary>
    internal partial class TQueryParamsProperty : TCollectionProperty
    {
        static TQueryParamsProperty()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
        
        public TQueryParamsProperty([In] IDesigner ADesigner, int APropCount) : base(
                ADesigner, APropCount)
        {
        }
        
        /// <summary>
        /// Method 'TQueryParamsProperty.GetColOptions'
        /// </summary>
        public override TColOptions GetColOptions()
        {
            // The flags are combined with bitwise OR, so adding and deleting are offered and no
            // other collection option is.
            return TColOptions.coAdd | TColOptions.coDelete;
        }
    }
}
