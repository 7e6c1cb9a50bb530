/*
 * Selection editor that reports one required unit name to the designer's callback when it is asked
 * which units the selection needs.
 */
namespace Elrevia.Vcl.Design.DbxCtrlsReg
{
    using Elrevia.Vcl.Classes;
    using Elrevia.Vcl.Design.DesignIntf;
    using Elrevia.Vcl.Design.DesignEditors;
    using System.Runtime;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Selection editor 'TCustomSQLDataSetSelectionEditor'
    /// </summary>
    public partial class TCustomSQLDataSetSelectionEditor : TSelectionEditor
    {
        /// <summary>
        /// Makes sure the Unit class's static constructor has run before this editor is first used.
        /// </summary>
        static TCustomSQLDataSetSelectionEditor()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
        
        public TCustomSQLDataSetSelectionEditor([In] IDesigner ADesigner) : base(ADesigner)
        {
        }
        
        /// <summary>
        /// Method 'TCustomSQLDataSetSelectionEditor.RequiresUnits'
        /// </summary>
        public override void RequiresUnits([In] TGetStrProc Proc)
        {
            // Proc is called once per required unit, and here it is called exactly once.
            Proc.Invoke("FMTBcd");
        }
    }
}
