using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl.Units;
using System.ComponentModel;
using System.Runtime.InteropServices;
namespace Elrevia.Vcl.Design.Units {
	/// <summary>
	///Classes for placing native visual components onto the form designer.
	///</summary>
	public sealed class VclFormContainer {
		///<summary>
		///The view identifier for the form designer.
		///</summary>
		public const string sFormViewIdentifier = "Elrevia.FormDesignerView";
		/// <summary>
		/// These constants are lookup keys in the form unit:name, not message text.
		/// ValidateFrameInsert shows one passed with this type to a lookup before it is thrown.
		/// </summary>
		[TResourceKeyString]public const string sFrameAddToPalette = "Elrevia.Vcl.Design.VclFormContainer:sFrameAddToPalette";
		[TResourceKeyString]public const string sControlParentWrong = "Elrevia.Vcl.Design.VclFormContainer:sControlParentWrong";
		[TResourceKeyString]public const string sFormScreenPosition = "Elrevia.Vcl.Design.VclFormContainer:sFormScreenPosition";
		internal static NativeFormList NativeVCLForms;
		[TResourceKeyString]public const string SClassNotApplicableInFrame = "Elrevia.Vcl.Design.VclFormContainer:SClassNotApplicableInFrame";
		[TResourceKeyString]public const string SFrameInsertedInSelf = "Elrevia.Vcl.Design.VclFormContainer:SFrameInsertedInSelf";
		///<summary>
		///Passes message information to the specified window procedure.
		///</summary>
		/// 
		/// <param name="lpPrevWndFunc">
		///Pointer to the previous window procedure. If this value is obtained by calling the GetWindowLong function with the nIndex parameter set to GWL_WNDPROC or DWL_DLGPROC, it is actually either the address of a window or dialog box procedure, or a special internal value meaningful only to CallWindowProc.
		///</param>
		/// <param name="hWnd">
		///Handle to the window procedure to receive the message.
		///</param>
		/// <param name="Msg">
		///Specifies the message.
		///</param>
		/// <param name="wParam">
		///Specifies additional message-specific information. The contents of this parameter depend on the value of the Msg parameter.
		///</param>
		/// <param name="lParam">
		///Specifies additional message-specific information. The contents of this parameter depend on the value of the Msg parameter.
		///</param>
		[DllImport("user32.dll", EntryPoint = "CallWindowProc", CharSet = CharSet.Auto, SetLastError = true)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		[return: THandle]
		internal static extern 
		System.IntPtr CallWindowProc(System.IntPtr lpPrevWndFunc, [THandle]System.IntPtr hWnd, uint Msg, [THandle]System.IntPtr wParam, [THandle]System.IntPtr lParam);
		/// <summary>
		/// Runs the dependent units' class constructors first, DMForm and WCtlForm among them.
		/// Their static setup is therefore done before IDERegister assigns their
		/// CreateDesignerFormProc fields, so those assignments are not overwritten by late
		/// initialization.
		/// </summary>
		static VclFormContainer() {
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(VclFormContainer).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WinUtils).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Messages).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Controls).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Graphics).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Forms).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ExtCtrls).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DesignIntf).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DesignEditors).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(VCLEditors).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Types).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Contnrs).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ComponentDesigner).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DesignerTypes).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TreeIntf).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TypInfo).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Interop).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DMForm).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WCtlForm).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Menus).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Variants).TypeHandle);
			InitializeContainer();
		}
		///<summary>
		///Register the VCL design time components and editors.
		///</summary>
		public static void IDERegister() {
			// The class group is activated before the module registrations below, so that group is
			// in effect when they run.
			Elrevia.Vcl.Units.Classes.ActivateClassGroup(TControl.__n4ca8c4fc9c8d6b046098b255.Instance);
			// Each call pairs a root base class with the custom module the designer uses for roots
			// of that class: forms, data modules, other windowed controls and frames.
			DesignIntf.RegisterCustomModule(TForm.FormFactoryBase.Instance, TCustomFormCustomModule.CustomFormModuleFactory.agc);
			DesignIntf.RegisterCustomModule(TDataModule.MetaTDataModule.Instance, TEmbeddedDataModuleCustomModule.EmbeddedDataModuleFactory.agf);
			DesignIntf.RegisterCustomModule(TWinControl.WinControlFactoryBase.Instance, TEmbeddedWinControlCustomModule.EmbeddedWinControlModuleFactory.agh);
			DesignIntf.RegisterCustomModule(TFrame.MetaTFrame.Instance, TFrameModule.FrameModuleFactory.agi);
			// Overwrites any creator set before. Calling IDERegister again installs the same two
			// handlers.
			WCtlForm.CreateDesignerFormProc = new DesignFormInitializer(WinControlCreateDesignerForm);
			DMForm.CreateDesignerFormProc = new DesignFormCreator(DataModuleCreateDesignerForm);
		}
		///<summary>
		///Creates a native design form for Data Modules.
		///</summary>
		public static void DataModuleCreateDesignerForm(TCustomModule CustomModule, [In]IDesigner Designer, Component Root, out IHostForm DesignForm, out TWinControl ComponentContainer) {
			TDataModuleForm FormCustRoot;
			TFormContainerForm FormCont;
			// If the service is not found, the dereference on the next line throws. Unboxing the
			// option throws if it is missing or not a bool.
			Elrevia.Studio.ToolsAPI.IOTAService outyOTAService = (Elrevia.Studio.ToolsAPI.IOTAService)Elrevia.Studio.ToolsAPI.ElreviaIDE.GetService(typeof(Elrevia.Studio.ToolsAPI.IOTAService));
			// With the embedded designer option off, both out values are null and nothing is
			// created.
			if ((bool)outyOTAService.EnvironmentOptions.GetOptionValue("InternalEmbeddedDesigner")) {
				FormCont = new TFormContainerForm(Designer);
				FormCont.FRoot = Root;
				FormCustRoot = new TDataModuleForm(Root, Designer);
				FormCustRoot.BorderStyle = TFormBorderStyle.bsNone;
				FormCont.FControl = FormCustRoot;
				// Parent and Visible are set before the sizer is bound and asked to resize, so
				// ResizeControl works on a control that is already placed inside the container.
				FormCont.Control.Parent = FormCont;
				FormCont.Control.Visible = true;
				FormCont.FSizer.Designer = Designer;
				FormCont.FSizer.Control = FormCont.Control;
				FormCont.FSizer.ResizeControl();
				// Runs the form's resize handler once, with the form as sender, after the sizer
				// has fixed its size.
				FormCustRoot.FormResize(FormCustRoot);
				DesignForm = new HostForm(FormCont);
				// For a data module the components go into the form's own Container, not into the
				// root. FContainer is set only once that container is known.
				ComponentContainer = FormCustRoot.Container;
				FormCont.FContainer = ComponentContainer;
			} else {
				// Both out parameters must be assigned on every path. Null here means no embedded
				// form.
				DesignForm = null;
				ComponentContainer = null;
			}
		}
		///<summary>
		///Determines whether the given component contains a component of a given class.
		///</summary>
		/// 
		/// <param name="Component">
		///The component to examine.
		///</param>
		/// <param name="Cls">
		///The class of component being searched for.
		///</param>
		internal static bool ContainsComponentOfClass(Component Component, [In][TAliasType(typeof(ClassReference))]ClassReference Cls) {
			bool RetVal;
			int 
				Index;
			int 
				C;
			Component AComponent;
			RetVal = true;
			// Matches on the exact class only: a subclass of Cls does not count. A component that
			// has a different class and owns nothing returns false.
			if (!object.Equals((object)TObjectHelper.ClassType(Component), (object)Cls)) {
				RetVal = false;
				for (
					Index = 0, C = TComponentHelper.get_ComponentCount(Component) - 1; (Index <= C); Index++) {
					AComponent = TComponentHelper.get_Components(Component, Index);
					if (ContainsComponentOfClass(AComponent, Cls)) {
						RetVal = true;
						break;
					}
				}
			}
			return RetVal;
		}
		///<summary>
		///Checks the specified component for a component that matches the specified component's class.
		///</summary>
		/// 
		/// <param name="Component">
		///The component to examine.
		///</param>
		/// <param name="Root">
		///The root component which forms the basis of the comparison.
		///</param>
		internal static void ValidateFrameInsert(Component Component, Component Root) {
			// Throws when the component, or anything it owns at any depth, has exactly the root's
			// class. A frame would otherwise end up inside a copy of itself. Callers must expect
			// the exception.
			if (ContainsComponentOfClass(Component, TObjectHelper.ClassType(Root))) {
				throw new System.Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(VclFormContainer), 
					SFrameInsertedInSelf));
			}
		}
		///<summary>
		///Creates a native design form for TWinControl.
		///</summary>
		public static void WinControlCreateDesignerForm(TCustomModule CustomModule, [In]IDesigner Designer, Component Root, out IHostForm DesignForm, out TWinControl ComponentContainer) {
			TFormContainerForm FormCont;
			TWinControlForm FormCustRoot;
			Elrevia.Studio.ToolsAPI.IOTAService outyOTAService = (Elrevia.Studio.ToolsAPI.IOTAService)Elrevia.Studio.ToolsAPI.ElreviaIDE.GetService(typeof(Elrevia.Studio.ToolsAPI.IOTAService));
			if ((bool)outyOTAService.EnvironmentOptions.GetOptionValue("InternalEmbeddedDesigner")) {
				FormCont = new TFormContainerForm(Designer);
				FormCont.FRoot = Root;
				// The virtual size attribute of the custom module decides whether the inner form
				// is created with virtual sizing.
				FormCustRoot = new TWinControlForm(Designer, (CustomModule.GetAttributes() & TCustomModuleAttributes.cmaVirtualSize) != 0);
				FormCustRoot.BorderStyle = TFormBorderStyle.bsNone;
				FormCont.FControl = FormCustRoot;
				FormCont.Control.Parent = FormCont;
				FormCont.Control.Visible = true;
				FormCont.FSizer.Designer = Designer;
				FormCont.FSizer.Control = FormCont.Control;
				FormCont.FSizer.ResizeControl();
				DesignForm = new HostForm(FormCont);
				// The cast throws if Root is not a TWinControl. Unlike the data module case, the
				// root itself is reparented into the borderless form and becomes the component
				// container.
				ComponentContainer = (TWinControl) Root;
				ComponentContainer.Parent = FormCustRoot;
				FormCont.FContainer = ComponentContainer;
			} else {
				DesignForm = null;
				ComponentContainer = null;
			}
		}
		public static void InitializeContainer() {}
		private sealed class ContainerTypeCache {
			///<summary>
			///Alias for Elrevia.Vcl.Design.VclFormContainer.TSizeDimension
			///</summary>
			private TSizeDimension TSizeDimension;
			///<summary>
			///Alias for Elrevia.Vcl.Design.VclFormContainer.TSizeDimensions
			///</summary>
			private TSizeDimensions TSizeDimensions;
			///<summary>
			///Alias for Elrevia.Vcl.Design.VclFormContainer.TControlSizer
			///</summary>
			private TControlSizer TControlSizer;
			///<summary>
			///Alias for Elrevia.Vcl.Design.VclFormContainer.TFormShape
			///</summary>
			private TFormShape TFormShape;
			///<summary>
			///Alias for Elrevia.Vcl.Design.VclFormContainer.TAnchorPoint
			///</summary>
			private TAnchorPoint TAnchorPoint;
			///<summary>
			///Alias for Elrevia.Vcl.Design.VclFormContainer.TVirtualDisplay
			///</summary>
			private TVirtualDisplay TVirtualDisplay;
			///<summary>
			///Alias for Elrevia.Vcl.Design.VclFormContainer.TFormContainerForm
			///</summary>
			private TFormContainerForm TFormContainerForm;
			///<summary>
			///Alias for Elrevia.Vcl.Design.VclFormContainer.TCustomFormCustomModule
			///</summary>
			private TCustomFormCustomModule TCustomFormCustomModule;
			///<summary>
			///Alias for Elrevia.Vcl.Design.VclFormContainer.TEmbeddedDataModuleCustomModule
			///</summary>
			private TEmbeddedDataModuleCustomModule TEmbeddedDataModuleCustomModule;
			///<summary>
			///Alias for Elrevia.Vcl.Design.VclFormContainer.TIDESourceModuleCustomModule
			///</summary>
			private TIDESourceModuleCustomModule TIDESourceModuleCustomModule;
			///<summary>
			///Alias for Elrevia.Vcl.Design.VclFormContainer.TEmbeddedWinControlCustomModule
			///</summary>
			private TEmbeddedWinControlCustomModule TEmbeddedWinControlCustomModule;
			///<summary>
			///Alias for Elrevia.Vcl.Design.VclFormContainer.TFrameModule
			///</summary>
			private TFrameModule TFrameModule;
			///<summary>
			///Alias for Elrevia.Vcl.Design.VclFormContainer.TIDEFrameModule
			///</summary>
			private TIDEFrameModule TIDEFrameModule;
		}
	}
}
