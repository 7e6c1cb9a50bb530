/*
 * Collection property editor for parameter lists: it reads its value as TParams and then leaves
 * all editing to TCollectionProperty.Edit.
 */
namespace Elrevia.Vcl.Design.DbxCtrlsReg
{
    using Elrevia.Vcl.Design.ColnEdit;
    using Elrevia.Vcl.Db;
    using Elrevia.Vcl.Design.DesignIntf;
    using System;
    using System.Runtime;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Property editor 'TParamsProperty'
    /// </summary>
    public class TParamsProperty : TCollectionProperty
    {
        static TParamsProperty()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
        
        public TParamsProperty([In] IDesigner ADesigner, int APropCount) : 
                base(ADesigner, APropCount)
        {
        }
        
        /// <summary>
        /// Method 'TParamsProperty.Edit'
        /// </summary>
        public override void Edit()
        {
            // Any exception raised while reading the value is caught here, so control always
            // reaches base.Edit.
            try
            {
                Elrevia.Vcl.Db.TParams vParams;
                vParams = this.GetObjValue() as Elrevia.Vcl.Db.TParams;
            }
            catch (System.Exception Ex)
            {
                // The CLR wraps thrown objects that are not System.Exception in
                // RuntimeWrappedException, and unwrapping gives back the original object. That
                // object is exposed as CurrentException only for the length of the handler and is
                // then cleared.
                object E = (Ex is RuntimeWrappedException ? ((RuntimeWrappedException) Ex).WrappedException : Ex);
                {
                    Elrevia.Delphi.Units.System.CurrentException = E;
                    
                    Elrevia.Delphi.Units.System.CurrentException = null;
                }
            }
            base.Edit();
        }
    }
}
