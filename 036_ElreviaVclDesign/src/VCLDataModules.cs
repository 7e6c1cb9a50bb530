namespace Elrevia.Vcl.Design
{
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;
    using Elrevia.Delphi.Units;
    using Elrevia.Studio.ToolsAPI;
    using Elrevia.Vcl;
    using Elrevia.Vcl.Design;
    using Elrevia.Vcl.Design.Units;
    using Elrevia.Vcl.Units;

    /// <remarks>TEmbeddedDataModuleCustomModule provides a design surface that is a TDataModule</remarks>
    [TUnitName("Elrevia.Vcl.Design.VclFormContainer")]
    public class TEmbeddedDataModuleCustomModule : TCustomModule, ICustomDesignForm80
    {
        /// <remarks>
        /// TEmbeddedDataModuleCustomModule provides a design surface that is a TDataModule
        /// </remarks>
        /// <param name="ARoot">
        /// the component for the underlying design surface.
        /// </param>
        /// <param name="ADesigner">
        /// the Designer for the module.
        /// </param>
        public TEmbeddedDataModuleCustomModule(Component ARoot, [In] IDesigner ADesigner) : base(ARoot, ADesigner)
        {
        }

        /// <summary>
        /// ValidateComponentClass checks if a class type is a TControl and so rejects it. 
        /// </summary>
        public override bool ValidateComponentClass([TAliasType(typeof(ClassReference))] ClassReference ComponentClass)
        {
            // The class must pass the base check and must not descend from TCONTROL, so only
            // non-visual components land on this surface.
            return base.ValidateComponentClass(ComponentClass) && !DesignEditors.ClassInheritsFrom(ComponentClass, "TCONTROL");
        }

        /// <summary>
        /// CreateDesignerForm is responsible for creating the DesignForm and
        /// ComponentContainer for a custom module
        /// </summary>
        /// <param name="Designer">
        /// The IDesigner the DesignForm should use.
        /// </param>
        /// <param name="Root">
        /// Root is the component being edited.
        /// </param>
        /// <param name="DesignForm">
        /// The DesignForm is the visual representation of the components. 
        /// </param>
        /// <param name="ComponentContainer">
        /// The ComponentContainer is the parent control for all of the components
        /// that exist on the DesignForm.
        /// </param>
        protected internal void CreateDesignerForm([In] IDesigner Designer, Component Root, out IHostForm DesignForm, out TWinControl ComponentContainer)
        {
            IOTAService services = (IOTAService)ElreviaIDE.GetService(typeof(IOTAService));
            // The option is unboxed directly to bool, so it must exist and hold a boolean or this
            // cast throws. When it is false, both out values are null and no designer form is
            // built.
            if ((bool)((IOTAOptions)services.EnvironmentOptions).GetOptionValue("InternalEmbeddedDesigner"))
            {
                TFormContainerForm control = new TFormContainerForm(Designer);
                control.FRoot = Root;
                TDataModuleForm form = new TDataModuleForm(Root, Designer);
                form.BorderStyle = TFormBorderStyle.bsNone;
                control.FControl = form;
                control.Control.Parent = (TWinControl)control;
                control.Control.Visible = true;
                // The sizer gets its designer and its hosted control before ResizeControl runs, so
                // the resize acts on the borderless data module form.
                control.FSizer.Designer = Designer;
                control.FSizer.Control = control.Control;
                control.FSizer.ResizeControl();
                form.FormResize(form);
                DesignForm = new HostForm(control);
                // Components are parented to the data module form's Container, not to the form.
                // The same container is also kept in FContainer.
                ComponentContainer = form.Container;
                control.FContainer = ComponentContainer;
            }
            else
            {
                DesignForm = null;
                ComponentContainer = null;
            }
        }

        /// <summary>
        /// Callers that hold only ICustomDesignForm80 reach the protected internal method through
        /// this forwarder.
        /// </summary>
        void ICustomDesignForm80.CreateDesignerForm(IDesigner Designer, Component Root, out IHostForm DesignForm, out TWinControl ComponentContainer)
        {
            this.CreateDesignerForm(Designer, Root, out DesignForm, out ComponentContainer);
        }
    }

    /// <remarks>TIDESourceModuleCustomModule provides a design surface that is a TDataModule</remarks>
    [TUnitName("Elrevia.Vcl.Design.VclFormContainer")]
    public class TIDESourceModuleCustomModule : TCustomModule, ICustomDesignForm80
    {
        /// <remarks>
        /// TIDESourceModuleCustomModule provides a design surface that is a TDataModule
        /// </remarks>
        /// <param name="ARoot">
        /// the component for the underlying design surface.
        /// </param>
        /// <param name="ADesigner">
        /// the Designer for the module.
        /// </param>
        public TIDESourceModuleCustomModule(Component ARoot, [In] IDesigner ADesigner) : base(ARoot, ADesigner)
        {
        }

        /// <summary>
        /// ValidateComponentClass checks if a class type is a TControl and so rejects it.
        /// </summary>
        public override bool ValidateComponentClass([TAliasType(typeof(ClassReference))] ClassReference ComponentClass)
        {
            // This is the same rule as the embedded data module: any TCONTROL descendant is
            // refused even when the base check accepts it.
            return base.ValidateComponentClass(ComponentClass) && !DesignEditors.ClassInheritsFrom(ComponentClass, "TCONTROL");
        }

        /// <summary>
        /// CreateDesignerForm is responsible for creating the DesignForm and
        /// ComponentContainer for a custom module
        /// </summary>
        /// <param name="Designer">
        /// The IDesigner the DesignForm should use.
        /// </param>
        /// <param name="Root">
        /// Root is the component being edited.
        /// </param>
        /// <param name="DesignForm">
        /// The DesignForm is the visual representation of the components. 
        /// </param>
        /// <param name="ComponentContainer">
        /// The ComponentContainer is the parent control for all of the components
        /// that exist on the DesignForm.
        /// </param>
        protected internal void CreateDesignerForm([In] IDesigner Designer, Component Root, out IHostForm DesignForm, out TWinControl ComponentContainer)
        {
            IOTAService services = (IOTAService)ElreviaIDE.GetService(typeof(IOTAService));
            // This is the same option gate as TEmbeddedDataModuleCustomModule. When the option is
            // off, both out values are null.
            if ((bool)((IOTAOptions)services.EnvironmentOptions).GetOptionValue("InternalEmbeddedDesigner"))
            {
                TFormContainerForm control = new TFormContainerForm(Designer);
                control.FRoot = Root;
                TDataModuleForm form = new TDataModuleForm(Root, Designer);
                form.BorderStyle = TFormBorderStyle.bsNone;
                control.FControl = form;
                control.Control.Parent = (TWinControl)control;
                control.Control.Visible = true;
                control.FSizer.Designer = Designer;
                control.FSizer.Control = control.Control;
                control.FSizer.ResizeControl();
                form.FormResize(form);
                DesignForm = new HostForm(control);
                ComponentContainer = form.Container;
                control.FContainer = ComponentContainer;
            }
            else
            {
                DesignForm = null;
                ComponentContainer = null;
            }
        }

        /// <summary>
        /// This forwarder lets callers holding ICustomDesignForm80 reach the protected internal
        /// method.
        /// </summary>
        void ICustomDesignForm80.CreateDesignerForm(IDesigner Designer, Component Root, out IHostForm DesignForm, out TWinControl ComponentContainer)
        {
            this.CreateDesignerForm(Designer, Root, out DesignForm, out ComponentContainer);
        }
        
    }
}
