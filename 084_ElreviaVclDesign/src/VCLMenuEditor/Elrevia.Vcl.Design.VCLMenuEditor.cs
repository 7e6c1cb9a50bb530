/*
 * Provides a property editor for menu item properties. It reports a fixed text value for display,
 * and Edit shows a message box naming the editor instead of opening a dialog. Construction passes
 * its arguments straight to TPropertyEditor, and no state is added.
 */
namespace Elrevia.Vcl.Design.VCLMenuEditor {
    using System;
    using Elrevia.Delphi.System;
    using System.Xml.Serialization;
    using Elrevia.Vcl;
    using System.Runtime.InteropServices;
    using Elrevia.Vcl.SysUtils;
    using Elrevia.Delphi;
    using Elrevia.Vcl.Classes;
    using Elrevia.Vcl.Types;
    using Elrevia.Vcl.Windows;
    using Elrevia.Vcl.Design.DesignIntf;
    using Elrevia.Vcl.Controls;
    using Elrevia.Vcl.Design.VCLMenuDesigner;
    using Elrevia.Vcl.Forms;
    using Elrevia.Vcl.Graphics;
    using Elrevia.Vcl.ImgList;
    using Elrevia.Vcl.Menus;
    using Elrevia.Vcl.Dialogs;
    using Elrevia.Vcl.ShlObj;
    using Elrevia.Vcl.StdCtrls;
    using Elrevia.Vcl.ActnList;
    using Elrevia.Studio.ToolsAPI;
    using Elrevia.Vcl.Design.DesignInterfaces;
    using Elrevia.Vcl.Design.VCLMenu;
    
    
    public partial class TVCLWin32MenuItemProperty : Elrevia.Vcl.Design.DesignEditors.TPropertyEditor {
        
        public override string GetValue() {
            return "foo";
        }
        
        public override void Edit() {
            Elrevia.Vcl.Dialogs.Unit.ShowMessage("TVCLWin32MenuItemProperty.Edit");
        }
        
        /// <summary>
        /// Runs Unit's static constructor before this type is first used, so unit-level
        /// initialization happens first.
        /// </summary>
        static TVCLWin32MenuItemProperty() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }

        public TVCLWin32MenuItemProperty([In()] Elrevia.Vcl.Design.DesignIntf.IDesigner ADesigner, System.Int32 APropCount) : 
                base(ADesigner, APropCount) {
        }
    }
}
