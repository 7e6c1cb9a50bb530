/*
 * Adds one "Component To Code..." verb to the selection and routes window messages to the open
 * menu designer. IsSelectionMessage gets the control of the designer stored through
 * GetMenuDesigner and, when that control supports IVCLWin32WindowsProc, returns the result of its
 * WindowProc. With no designer, no control or no such support, it returns false.
 */
namespace Elrevia.Vcl.Design.VCLMenuEditor
{
    using Elrevia.Vcl.Controls;
    using Elrevia.Vcl.Design.DesignEditors;
    using Elrevia.Vcl.Design.DesignIntf;
    using Elrevia.Vcl.Design.VCLEditors;
    using Elrevia.Vcl.Design.VCLMenu;
    using Elrevia.Vcl.Design.VCLMenuDesigner;
    using Elrevia.Vcl.Messages;
    using Elrevia.Vcl.Dialogs;
    using Elrevia.Vcl.SysUtils;
    using System;
    using System.Runtime.InteropServices;
    
    public partial class TVCLWin32SelectionEditor : TSelectionEditor, ISelectionMessage
    {
        
        /// <summary>
        /// Every index behaves the same way, and the selection list is not read. It shows a message
        /// with the verb text, then asks the IDE designer to select the item named "OwnerDraw".
        /// </summary>
        public override void ExecuteVerb(int Index, [In] IDesignerSelections List)
        {
            Elrevia.Vcl.Dialogs.Unit.ShowMessage("Component To Code...");
            ((IDesigner60)this.Designer).SelectItemName("OwnerDraw");
        }
        
        public override string GetVerb(int Index)
        {
            return "Component To Code...";
        }
        
        /// <summary>
        /// Must match GetVerb, which returns the same text for any index.
        /// </summary>
        public override int GetVerbCount()
        {
            return 1;
        }
        
        public bool IsSelectionMessage(TControl Sender, ref TMessage Message)
        {
            bool Result = false;
            ISiteDesigner LMenuSact = Elrevia.Vcl.Design.VCLMenuDesigner.Unit.GetMenuDesigner();
            if (LMenuSact != null && LMenuSact.Control != null)
            {
                object LControlIntf = LMenuSact.Control;
                object o;
                bool LAllowed = Elrevia.Vcl.Units.SysUtils.Supports(LControlIntf, typeof(IVCLWin32WindowsProc).TypeHandle, out o);
                IVCLWin32WindowsProc LControl = o as IVCLWin32WindowsProc;
                if (LAllowed)
                    Result = LControl.WindowProc(Sender, ref Message);
            }
            return Result;
        }
        static TVCLWin32SelectionEditor()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
        public TVCLWin32SelectionEditor([In] IDesigner ADesigner) : 
                base(ADesigner)
        {
        }
    }
}
