/*
 * Registers the embedded Win32 menu designer's three editors with the form designer: a property
 * editor, a component editor and a selection editor. Each is passed as the shared Instance of its
 * factory class. The static constructor runs InitializeEditor before any static member is first
 * used. Register then reads the one environment option that gates all three registrations.
 */
namespace Elrevia.Vcl.Design.VCLMenuEditor
{
    using Elrevia.Delphi;
    using Elrevia.Delphi.System;
    using Elrevia.Vcl;
    using Elrevia.Vcl.Controls;
    using Elrevia.Vcl.Design.ComponentDesigner;
    using Elrevia.Vcl.Design.DesignEditors;
    using Elrevia.Vcl.Design.DesignInterfaces;
    using Elrevia.Vcl.Design.DesignIntf;
    using Elrevia.Vcl.Design.DesignMenus;
    using Elrevia.Vcl.Design.VclFormDesigner;
    using Elrevia.Vcl.Design.VCLEditors;
    using Elrevia.Vcl.Forms;
    using Elrevia.Vcl.Menus;
    using Elrevia.Vcl.Messages;
    using Elrevia.Vcl.SysUtils;
    using Elrevia.Vcl.Types;
    using Elrevia.Vcl.Windows;
    
    public class Unit
    {
        
        /// <summary>
        /// Runs once, before the first use of any static member of Unit, so InitializeEditor always
        /// precedes Register.
        /// </summary>
        static Unit()
        {
            InitializeEditor();
        }
        
        /// <summary>
        /// The editors are registered only when the environment option "EmbeddedMenuDesigner" is
        /// true. Otherwise nothing is registered here.
        /// </summary>
        public static void Register()
        {
            bool embedded;
            Elrevia.Studio.ToolsAPI.IOTAOptions options;
            Elrevia.Studio.ToolsAPI.IOTAService service;
            service = Elrevia.Studio.ToolsAPI.ElreviaIDE.GetService(typeof(Elrevia.Studio.ToolsAPI.IOTAService)) as Elrevia.Studio.ToolsAPI.IOTAService;
            options = (Elrevia.Studio.ToolsAPI.IOTAOptions)(service.EnvironmentOptions);
            // The option value is unboxed straight to bool, so it must hold a boxed bool; any
            // other value makes this cast throw.
            embedded = (bool)(object)options.GetOptionValue("EmbeddedMenuDesigner");
            if (embedded)
            {
                // The Items property editor is attached to TMenuItem properties on TMenu. The
                // component editor covers TMainMenu, and the selection editor applies to every
                // Component.
                Elrevia.Vcl.Design.DesignIntf.Unit.RegisterPropertyEditor(typeof(Elrevia.Vcl.Menus.TMenuItem), Elrevia.Vcl.Menus.TMenu.hs.cms, "Items", TVCLWin32MenuItemProperty.Win32MenuItemPropertyFactory.Instance);
                Elrevia.Vcl.Design.DesignIntf.Unit.RegisterComponentEditor(Elrevia.Vcl.Menus.TMainMenu.hy.MainMenuClass, TVCLWin32MenuEditor.Win32MenuEditorFactory.Instance);
                // Component is passed as the class reference that GetClassReference builds from
                // its runtime type handle, not as a Type object the way TMenuItem is in the first
                // call.
                Elrevia.Vcl.Design.DesignIntf.Unit.RegisterSelectionEditor(Elrevia.Delphi.Units.System.GetClassReference(typeof(System.ComponentModel.Component).TypeHandle), TVCLWin32SelectionEditor.Win32SelectionEditorFactory.Instance);
            }
        }
        
        /// <summary>
        /// Invoked by the static constructor; its body is empty, so that call has no effect.
        /// </summary>
        public static void InitializeEditor()
        {
        }
    }
}
