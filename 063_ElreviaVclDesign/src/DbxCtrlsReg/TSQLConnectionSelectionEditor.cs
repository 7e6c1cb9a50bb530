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
    /// Selection editor 'TSQLConnectionSelectionEditor'
    /// </summary>
    public partial class TSQLConnectionSelectionEditor : TSelectionEditor
    {
        static TSQLConnectionSelectionEditor()
        {
            // Makes sure the Unit class's static constructor has run before this editor is first
            // used.
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
        
        public TSQLConnectionSelectionEditor([In] IDesigner ADesigner) : base(ADesigner)
        {
        }
        
        /// <summary>
        /// Method 'TSQLConnectionSelectionEditor.RequiresUnits'
        /// </summary>
        public override void RequiresUnits([In] TGetStrProc Proc)
        {
            // Proc is called once, which adds a single unit name.
            Proc.Invoke("DBXpress");
        }
    }
}
