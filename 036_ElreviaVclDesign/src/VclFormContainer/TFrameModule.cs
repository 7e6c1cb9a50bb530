// TEmbeddedWinControlCustomModule and TFrameModule of the VclFormContainer unit, whose own file
// registers TFrameModule for frames: moved here from the flat set (VCLDataModules.cs,
// VCLModulesHelper.cs, left out) into the unit's namespace.
namespace Elrevia.Vcl.Design.VclFormContainer
{
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;
    using Elrevia.Studio.ToolsAPI;
    using Elrevia.Vcl.Classes;
    using Elrevia.Vcl.SysUtils;
    using Elrevia.Vcl.Controls;
    using Elrevia.Vcl.Forms;
    using Elrevia.Vcl.Design.ComponentDesigner;
    using Elrevia.Vcl.Design.DesignEditors;
    using Elrevia.Vcl.Design.DesignIntf;
    using Elrevia.Vcl.Design.VCLEditors;
    using Elrevia.Vcl.Design.WCtlForm;

    /// <remarks>
    /// TEmbeddedWinControlCustomModule provides a design surface that is a TWinControl
    /// that is not necessarily visible.
    /// </remarks>
    [TUnitName("Elrevia.Vcl.Design.VclFormContainer")]
    public partial class TEmbeddedWinControlCustomModule : TCustomModule, ICustomDesignForm80
    {
        /// <remarks>
        /// TEmbeddedWinControlCustomModule provides a design surface that is a TWinControl
        /// that is not necessarily visible.
        /// </remarks>
        /// <param name="ARoot">
        /// the component for the underlying design surface.
        /// </param>
        /// <param name="ADesigner">
        /// the Designer for the module.
        /// </param>
        public TEmbeddedWinControlCustomModule(Component ARoot, [In] IDesigner ADesigner) : base(ARoot, ADesigner)
        {
        }

        /// <summary>
        /// CreateDesignerForm is responsible for creating the DesignForm and
        /// ComponentContainer for a custom module
        /// </summary>
        /// <param name="Designer">
        /// The IDesigner the DesignForm should use.
        /// </param>
        /// <param name="Root">
        /// Root is the component being edited. It becomes the ComponentContainer.
        /// </param>
        /// <param name="DesignForm">
        /// The DesignForm is the visual representation of the components. 
        /// </param>
        /// <param name="ComponentContainer">
        /// The ComponentContainer is the parent control for all of the components
        /// that exist on the DesignForm.
        /// </param>
        public void CreateDesignerForm([In] IDesigner Designer, Component Root, out IHostForm DesignForm, out TWinControl ComponentContainer)
        {
            IOTAService services = (IOTAService)ElreviaIDE.GetService(typeof(IOTAService));
            if ((bool)((IOTAOptions)services.EnvironmentOptions).GetOptionValue("InternalEmbeddedDesigner"))
            {
                TFormContainerForm control = new TFormContainerForm(Designer);
                control.FComponent = Root;
                // The form is told to use a virtual size only when GetAttributes includes
                // cmaVirtualSize.
                TWinControlForm form = new TWinControlForm(Designer, (this.GetAttributes() & TCustomModuleAttributes.cmaVirtualSize) != 0);
                form.BorderStyle = TFormBorderStyle.bsNone;
                control.FControl = form;
                control.Control.Parent = (TWinControl)control;
                control.Control.Visible = true;
                control.FSizer.Designer = Designer;
                control.FSizer.Control = control.Control;
                // The sizer runs before Root is placed in the form, so it sizes the empty
                // borderless form.
                control.FSizer.ResizeControl();
                DesignForm = new TFormHostWrapper(control);
                // Root itself becomes the component container, so it must be a TWinControl or this
                // cast throws. It is then reparented into the borderless form.
                ComponentContainer = (TWinControl)Root;
                ((TControl)ComponentContainer).Parent = (TWinControl)form;
                control.FContainer = ComponentContainer;
            }
            else
            {
                DesignForm = null;
                ComponentContainer = null;
            }
        }
    }

    /// <remarks>
    /// TFrameModule provides a design surface that is a TFrame this
    /// module is for frames that are already registered in a project.
    /// </remarks>
    [TUnitName("Elrevia.Vcl.Design.VclFormContainer")]
    public partial class TFrameModule : TEmbeddedWinControlCustomModule
    {
        /// <remarks>
        /// TFrameModule provides a design surface that is a TFrame this
        /// module is for frames that are already registered in a project.
        /// </remarks>
        /// <param name="ARoot">
        /// the component for the underlying design surface.
        /// </param>
        /// <param name="ADesigner">
        /// the Designer for the module.
        /// </param>
        public TFrameModule(Component ARoot, [In] IDesigner ADesigner) : base(ARoot, ADesigner)
        {
        }

        /// <summary>
        /// Executes a verb of this module
        /// </summary>
        /// <param name="Index">
        /// Index is the index of the verb (method) called
        /// <seealso cref="M:Elrevia.Vcl.Design.TCustomModule.GetVerbCount" />
        /// </param>
        public override void ExecuteVerb(int Index)
        {
            // The verb does nothing unless the root is found by its name and its module is saved
            // or can be saved now.
            if (IsRootSaved(this, TComponentHelper.get_Name(Root)))
            {
                TWriter Writer;
                Component Component;
                TMemoryStream RawStream = new TMemoryStream();
                try
                {
                    Writer = new TWriter(RawStream, 128);
                    TStrings UnitNames;
                    try
                    {
                        Component = Root;
                        if (Component is TWinControl)
                        {
                            {
                                TWinControl withVar = (Component as TWinControl);
                                // For a windowed root, the stream starts with its bounds as left,
                                // top, right, bottom. For example, Left 8, Top 16, Width 320,
                                // Height 240 writes 8, 16, 328, 256. A root that is not a
                                // TWinControl writes no bounds.
                                Writer.WriteInteger(((TControl)withVar).Left);
                                Writer.WriteInteger(((TControl)withVar).Top);
                                Writer.WriteInteger(((TControl)withVar).Left + ((TControl)withVar).Width);
                                Writer.WriteInteger(((TControl)withVar).Top + ((TControl)withVar).Height);
                            }
                        }
                        Writer.WriteSignature();
                        Writer.WriteStr(Elrevia.Delphi.TObjectHelper.ClassName(Elrevia.Delphi.Units.System.ClassOf(Component)));
                        // The instance name is the class name followed by "1", so a class named
                        // TFrame2 is written with the name TFrame21.
                        Writer.WriteStr(Elrevia.Delphi.TObjectHelper.ClassName(Elrevia.Delphi.Units.System.ClassOf(Component)) + "1");
                        // Nothing is written between the name and these four list ends: no
                        // properties and no child components.
                        Writer.WriteListEnd();
                        Writer.WriteListEnd();
                        Writer.WriteListEnd();
                        Writer.WriteListEnd();
                    }
                    finally
                    {
                        // Freeing the writer flushes its 128-byte buffer into RawStream. This must
                        // happen before the stream is handed to RequestTemplate, or the stream
                        // would be incomplete.
                        Writer.Free();
                    }
                    UnitNames = new TStringList();
                    try
                    {
                        // The unit list holds exactly one entry, the unit that declares the root's
                        // class, and it is passed along with the stream.
                        UnitNames.Add(Elrevia.Vcl.TypInfo.Unit.GetTypeData(Elrevia.Delphi.TObjectHelper.ClassInfo(Elrevia.Delphi.Units.System.ClassOf(Component))).UnitName());
                        ((IInternalRoot)Designer).Designer.Environment.RequestTemplate(Elrevia.Vcl.TypInfo.Unit.GetTypeData(Elrevia.Delphi.TObjectHelper.ClassInfo(Elrevia.Delphi.Units.System.ClassOf(Component))).UnitName(), Elrevia.Delphi.TObjectHelper.ClassName(Elrevia.Delphi.Units.System.ClassOf(Component)), RawStream, UnitNames);
                    }
                    finally
                    {
                        UnitNames.Free();
                    }
                }
                finally
                {
                    // RawStream is freed as soon as RequestTemplate returns, so anything needed
                    // from it has to be read during that call.
                    RawStream.Free();
                }
            }
        }

        /// <summary>
        /// returns True if the Designer can have other components nested within it.
        /// </summary>
        public override bool Nestable()
        {
            return true;
        }

        /// <summary>
        /// Get the verb for the module
        /// </summary>
        /// <param name="Index">
        /// Index is the index of the verb to get
        /// </param>
        /// <remarks>
        /// <seealso cref="M:Elrevia.Vcl.Design.TFrameModule.ExecuteVerb" /> 
        /// <seealso cref="M:Elrevia.Vcl.Design.TCustomModule.GetVerbCount" /> 
        /// </remarks>
        public override string GetVerb(int Index)
        {
            string result = default;
            if (Index == 0)
            {
                // Index 0 is the only verb, matching GetVerbCount. Any other index returns null.
                result = Elrevia.Delphi.Units.System.GetResourceString(typeof(Unit), Unit.sFrameAddToPalette);
            }
            return result;
        }

        /// <summary>
        ///  GetVerbCount returns the number of methods a designer can do
        /// </summary>
        public override int GetVerbCount()
        {
            return 1;
        }

        /// <summary>
        /// Ensures that the component is a valid instance of this custom module
        /// </summary>
        /// <param name="Component">
        /// Component is the component that is tested for type correctness
        /// </param>
        /// <remarks>
        /// If the component is not inheritable or cannot be inserted into the frame,
        /// this routine raises an exception
        /// </remarks>
        public override void ValidateComponent(Component Component)
        {
            // Inheritability is checked first. Only an inheritable component is then checked by
            // ValidateFrameInsert against Root.
            if ((TComponentHelper.get_ComponentStyle(Component) & TComponentStyle.csInheritable) == 0)
            {
                throw ExceptionHelper.CreateFmt(Elrevia.Delphi.Units.System.ClassFromTypeHandle(typeof(Exception).TypeHandle), Elrevia.Delphi.Units.System.GetResourceString(typeof(Unit), Unit.SClassNotApplicableInFrame), new object[] { Elrevia.Delphi.TObjectHelper.ClassName(Elrevia.Delphi.Units.System.ClassOf(Component)) });
            }
            Unit.a(Root, Component);
        }

        /// <summary>
        /// Returns whether the named root exists and is saved, saving it first when it is still unnamed
        /// </summary>
        private static bool IsRootSaved([In] TFrameModule Self, [In] string Name)
        {
            bool result = false;
            IInternalRoot Root = (IInternalRoot)Self.Designer;
            // Root is rebound from this module's designer to the root found by Name. It is null
            // when no root has that name, and the result stays false.
            Root = (IInternalRoot)((IComponentDesigner)Root.Designer).FindRoot(Name);
            if (Root != null)
            {
                IDesignerModule Module = Root.Module;
                if (Module != null)
                {
                    // An unnamed module is saved first. If SaveModule returns false, the verb is
                    // skipped. A named module counts as saved without saving.
                    if ((Module.Unnamed && !Module.SaveModule()))
                    {
                        result = false;
                    }
                    else
                    {
                        result = true;
                    }
                }
            }
            return result;
        }
    }
}
