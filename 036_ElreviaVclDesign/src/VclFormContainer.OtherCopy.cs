/*
 * Embeds the Elrevia VCL form designer inside windows owned by the native IDE editor.
 * TCustomFormCustomModule.CreateDesignerForm, when the "InternalEmbeddedDesigner" environment
 * option is on, parents the designed root into a TFormContainerForm and wraps that container in a
 * HostForm, which answers the designer's IHostForm calls. FormContainerWrapper registers a
 * container with the interop environment; DisplayDesigner reparents it into a NativeVclForm, and
 * DestroyDesigner frees both. NativeVclForm is a VCL form over a native editor window, and
 * NativeFormList finds these forms by the unique ID their interop wrapper reports. All of these
 * share the static VclFormContainer.NativeVCLForms list, which is created on first use by
 * DisplayDesigner or by the NativeVclForm constructor.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Delphi.System;
using Elrevia.Delphi.Classes;
using Elrevia.Vcl.Design.Components;
using Elrevia.Delphi.Consts;
using Elrevia.Vcl.Consts;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Studio.Interop;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl.Design
{
	// Embedded Classes
	//
	internal partial class FormContainerWrapper: IInteropFormDesignerWrapper, IInteropEditHandler, IDisposable
	{
		/// <summary>
		/// The container form that holds the designed root. The ContainerForm property reads and
		/// writes this field, and DestroyDesigner frees it and sets it to null.
		/// </summary>
		internal Elrevia.Vcl.Design.TFormContainerForm FContainerForm;
		/// <summary>
		/// Set by Dispose. Dispose only sets this flag and does not free FContainerForm.
		/// </summary>
		protected internal bool Disposed_;
		
		//
		// Constructor
		//
		
		public FormContainerWrapper(Elrevia.Vcl.Design.TFormContainerForm AContainerForm): base()
		{
			// The field is stored first because the next line reaches the form through the
			// ContainerForm property, which reads FContainerForm.
			this.FContainerForm = AContainerForm;
			this.ContainerForm.BorderStyle = Elrevia.Vcl.TFormBorderStyle.bsNone;
			// Registration in the interop environment is undone by RemoveFormContainer in
			// DestroyDesigner.
			Elrevia.Vcl.Design.Units.Interop.InteropEnvironment().AddFormContainer(this);
		}
		
		//
		// Destructor
		//
		
		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				Disposed_ = true;
			}
		}
		
		//
		// Methods
		//
		
		public void DisplayDesigner([System.Runtime.InteropServices.InAttribute()] IInteropNativeVCLWinControl AEditorFormDesigner)
		{
			// The shared list may not exist yet, so it is created here on first use.
			if (Elrevia.Vcl.Design.Units.VclFormContainer.NativeVCLForms == null)
			{
				Elrevia.Vcl.Design.Units.VclFormContainer.NativeVCLForms = new Elrevia.Vcl.Design.NativeFormList();
			}
			// FindForm returns the form whose unique ID matches the designer. If none matches, it
			// builds a new NativeVclForm, and that constructor adds the new form to the list.
			Elrevia.Vcl.Design.NativeVclForm EditorForm = Elrevia.Vcl.Design.Units.VclFormContainer.NativeVCLForms.FindForm(AEditorFormDesigner);
			this.ContainerForm.Parent = (Elrevia.Vcl.TWinControl) EditorForm;
			// The handle is forced into existence before the SetWindowPos and Perform calls below,
			// which act on native window handles.
			this.ContainerForm.HandleNeeded();
			this.ContainerForm.BringToFront();
			this.ContainerForm.Align = Elrevia.Vcl.TAlign.alClient;
			this.ContainerForm.Visible = true;
			this.ContainerForm.AutoScroll = true;
			// Repositions the hosted control's window with flag value 67 and all coordinates zero,
			// so only the flags take effect. This happens before the container's own call on the
			// next lines.
			Elrevia.Vcl.Units.Windows.SetWindowPos(((Elrevia.Vcl.TWinControl) this.ContainerForm.Control).Handle, System.IntPtr.Zero, 0, 0, 0, 0, (uint) 67);
			// Sends message 134 to the hosted control, with a wParam of 1 converted through
			// THandleHelper.
			this.ContainerForm.Control.Perform(134, Elrevia.Delphi.System.THandleHelper.op_Implicit((byte) 1), System.IntPtr.Zero);
			// Same zero-coordinate SetWindowPos on the container form itself, this time with flag
			// value 3.
			Elrevia.Vcl.Units.Windows.SetWindowPos(this.ContainerForm.Handle, System.IntPtr.Zero, 0, 0, 0, 0, (uint) 3);
			EditorForm.Visible = true;
			// Reports the hosted control's handle to the native designer as its focused control.
			AEditorFormDesigner.SetFocusedControl(((Elrevia.Vcl.TWinControl) this.ContainerForm.Control).Handle);
			// When the component container is a separate control from the designed control,
			// keyboard focus is moved to the container's window as well.
			if (!Elrevia.Delphi.TObjectHelper.Equals(this.ContainerForm.Control, this.ContainerForm.Container))
			{
				Elrevia.Vcl.Units.Windows.SetFocus(this.ContainerForm.Container.Handle);
			}
		}
		
		/// <summary>
		/// Tears down in this order: the native form for the designer, then the interop
		/// registration, then the container form. Running it twice does no harm on the container
		/// side, because FContainerForm is null after the first call.
		/// </summary>
		public void DestroyDesigner([System.Runtime.InteropServices.InAttribute()] IInteropNativeVCLWinControl AEditorFormDesigner)
		{
			// The list is only searched when it exists. If no form matches, FindForm creates a
			// form and this line frees it again.
			if (Elrevia.Vcl.Design.Units.VclFormContainer.NativeVCLForms != null)
			{
				Elrevia.Vcl.Design.NativeVclForm EditorForm = Elrevia.Vcl.Design.Units.VclFormContainer.NativeVCLForms.FindForm(AEditorFormDesigner);
				EditorForm.Free();
			}
			if (this.FContainerForm != null)
			{
				Elrevia.Vcl.Design.Units.Interop.InteropEnvironment().RemoveFormContainer(this);
				object TempVar0 = (object) this.FContainerForm;
				// FreeAndNil works on an object reference, so the field goes through a temporary
				// and is written back, which leaves FContainerForm null.
				Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref TempVar0);
				this.FContainerForm = (Elrevia.Vcl.Design.TFormContainerForm) TempVar0;
			}
		}
		
		/// <summary>
		/// Hides the container and drops alClient alignment. The form stays parented and its handle
		/// is kept, so DisplayDesigner can show it again.
		/// </summary>
		public void HideDesigner()
		{
			this.FContainerForm.Visible = false;
			this.FContainerForm.Align = Elrevia.Vcl.TAlign.alNone;
		}
		
		/// <summary>
		/// Compares the module file names with SameFileName, not with ordinary string equality.
		/// </summary>
		public bool IsModule([System.Runtime.InteropServices.InAttribute()] Elrevia.Studio.ToolsAPI.IOTAModule AModule)
		{
			bool Result = Elrevia.Vcl.Units.SysUtils.SameFileName(this.FContainerForm.Module.FileName, AModule.FileName);
			return Result;
		}
		
		public bool IsChildView([System.Runtime.InteropServices.InAttribute()] IInteropNativeVCLWinControl AEditorFormDesigner)
		{
			// True in two cases: the container is visible and its VCL parent's handle is the
			// designer's handle, or its raw ParentWindow is that handle. The second case holds
			// without checking visibility.
			bool Result = (this.FContainerForm.Visible && this.FContainerForm.Parent != null && this.FContainerForm.Parent.Handle == AEditorFormDesigner.GetHandle()) || this.FContainerForm.ParentWindow == AEditorFormDesigner.GetHandle();
			return Result;
		}
		
		/// <summary>
		/// Converts the interop action to TEditAction through its byte value, so the two enums must
		/// keep matching ordinals. Returns false when there is no container form.
		/// </summary>
		public bool EditAction(Elrevia.Studio.Interop.TInteropEditAction Action)
		{
			bool Result = false;
			if (this.ContainerForm != null)
			{
				// Assumes the hosted control is a TCustomForm whose Designer implements
				// IEditHandler.
				Result = ((IEditHandler) (this.ContainerForm.Control as Elrevia.Vcl.TCustomForm).Designer).EditAction((TEditAction) (byte) Action);
			}
			return Result;
		}
		
		/// <summary>
		/// Rebuilds the designer's TEditState bit set as a TInteropEditState bit set, bit for bit.
		/// </summary>
		public Elrevia.Studio.Interop.TInteropEditState GetEditState()
		{
			Elrevia.Studio.Interop.TInteropEditState Result = Elrevia.Studio.Interop.TInteropEditState.iesNone;
			if (this.ContainerForm != null)
			{
				{
					TEditState LEditStates = ((IEditHandler) (this.ContainerForm.Control as Elrevia.Vcl.TCustomForm).Designer).GetEditState();
					// Each TEditStates value is treated as a bit position. For example, a value of
					// 3 tests and copies mask 8.
					foreach (TEditStates LEditState in System.Enum.GetValues(typeof(TEditStates)))
					{
						// Values of 16 or more are skipped, because the state is read as 16 bits.
						if ((((byte) LEditState < 16) ? ((ushort) LEditStates & (1 << (byte) LEditState)) : 0) != 0)
						{
							Result = (Elrevia.Studio.Interop.TInteropEditState) (ushort) ((ushort) Result | (ushort) (1 << (byte) LEditState));
						}
					}
				}
			}
			return Result;
		}
		
		/// <summary>
		/// Returns null when no root-sprig list exists or when it has no root for this container's
		/// FormDesigner.
		/// </summary>
		public Elrevia.Studio.ToolsAPI.IOTAStructureContext GetStructureViewContext()
		{
			Elrevia.Studio.ToolsAPI.IOTAStructureContext Result;
			Elrevia.Vcl.Design.TRootSprig LRoot;
			if (Elrevia.Vcl.Design.Units.TreeIntf.RootSprigList() != null && Elrevia.Vcl.Design.Units.TreeIntf.RootSprigList().FindRoot(this.ContainerForm.FormDesigner, out LRoot))
			{
				Result = LRoot.StructureContextFor();
			}
			else
			{
				Result = null;
			}
			return Result;
		}
		
		[System.ComponentModel.Browsable(false)]
		public Elrevia.Vcl.Design.TFormContainerForm ContainerForm
		{
			get
			{
				Elrevia.Vcl.Design.TFormContainerForm Result = this.FContainerForm;
				return Result;
			}
			
			set
			{
				this.FContainerForm = value;
			}
		}
		
		/// <summary>
		/// Free, ClassType and the static class-reference helpers below all pass straight through
		/// to TObjectHelper.
		/// </summary>
		public void Free()
		{
			Elrevia.Delphi.TObjectHelper.Free(this);
		}
		[return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ClassReference))]
		public Elrevia.Delphi.ClassReference ClassType()
		{
			return Elrevia.Delphi.TObjectHelper.ClassType(this);
		}
		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static string ClassName(FormContainerWrapper.FormContainerClassRef Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassName(Self);
		}
		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static bool ClassNameIs(FormContainerWrapper.FormContainerClassRef Self, [System.Runtime.InteropServices.InAttribute()] string Name)
		{
			return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
		}
		[Elrevia.Delphi.TMethodAttribute(4u)]
		[return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ClassReference))]
		public static Elrevia.Delphi.ClassReference ClassParent(FormContainerWrapper.FormContainerClassRef Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassParent(Self);
		}
		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static System.Type ClassInfo(FormContainerWrapper.FormContainerClassRef Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
		}
		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static bool InheritsFrom(FormContainerWrapper.FormContainerClassRef Self, Elrevia.Delphi.ClassReference AClass)
		{
			return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
		}
		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static System.Reflection.MemberInfo MethodAddress(FormContainerWrapper.FormContainerClassRef Self, [System.Runtime.InteropServices.InAttribute()] string AName)
		{
			return Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
		}
		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static string MethodName(FormContainerWrapper.FormContainerClassRef Self, System.Reflection.MemberInfo ACode)
		{
			return Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
		}
		public object FieldAddress([System.Runtime.InteropServices.InAttribute()] string AName)
		{
			return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
		}
		public void Dispatch(ref object Message)
		{
			Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
		}
	}
	
	/// <summary>
	/// A VCL form that lives over a window created by the native editor, which is reached through
	/// FInteropVCLWinControl. It is registered in NativeVCLForms when constructed and removed from
	/// it when destroyed.
	/// </summary>
	internal class NativeVclForm: Elrevia.Vcl.TCustomForm
	{
		/// <summary>
		/// The native editor control. When it is non-null, window destruction and shortcut handling
		/// are handed to it.
		/// </summary>
		internal Elrevia.Studio.Interop.IInteropNativeVCLWinControl FInteropVCLWinControl;
		/// <summary>
		/// Set once DefaultHandler has run for the message currently in WndProc, so default
		/// handling happens at most once per message.
		/// </summary>
		internal bool FDefaultHandlerCalled;
		/// <summary>
		/// The window procedure the native side installed. NativeWndProc forwards to it, and
		/// DestroyWindowHandle writes it back into the window.
		/// </summary>
		internal System.IntPtr FNativeWndProc;
		internal bool FInCreateWnd;
		internal Elrevia.Vcl.TFNWndProc FLastDefWndProc;
		
		/// <summary>
		/// Forwards a raw window message to the stored native procedure through CallWindowProc.
		/// Returns zero when no procedure is stored, which is the case after Destroy clears it.
		/// </summary>
		[return: THandle]
		internal System.IntPtr NativeWndProc([THandle] System.IntPtr p1, uint p2, [THandle] System.IntPtr p3, [THandle] System.IntPtr p4)
		{
			System.IntPtr Result;
			if (this.FNativeWndProc != System.IntPtr.Zero)
			{
				Result = Elrevia.Vcl.Design.Units.VclFormContainer.CallWindowProc(this.FNativeWndProc, p1, p2, p3, p4);
			}
			else
			{
				Result = System.IntPtr.Zero;
			}
			return Result;
		}
		
		/// <summary>
		/// Unlike a normal window creation, this only builds the creation parameters and calls
		/// CreateWindowHandle. CreationControl is set to this form before that call.
		/// </summary>
		protected internal override void  CreateWnd()
		{
			Elrevia.Vcl.TCreateParams Params = new Elrevia.Vcl.TCreateParams();
			CreateParams(ref Params);
			Elrevia.Vcl.Units.Controls.CreationControl = this;
			CreateWindowHandle(Params);
		}
		
		/// <summary>
		/// With an interop control present, the base destroy is skipped. Unless a window is being
		/// created, the native procedure and DefWndProc are put back and WindowHandle is set to
		/// zero, so the VCL side lets go of a window it does not destroy.
		/// </summary>
		protected internal override void  DestroyWindowHandle()
		{
			if (this.FInteropVCLWinControl != null)
			{
				if (!this.FInCreateWnd)
				{
					// Writes FNativeWndProc back into the window through SetWindowLong at index
					// -4.
					Elrevia.Vcl.Units.Windows.SetWindowLong(this.WindowHandle, -4, Elrevia.Delphi.System.THandleHelper.op_Implicit((int) this.FNativeWndProc));
					this.DefWndProc = this.FLastDefWndProc;
					this.WindowHandle = System.IntPtr.Zero;
				}
			}
			else
			{
				base.DestroyWindowHandle();
			}
		}
		
		[return: THandle]
		protected internal override System.IntPtr GetOwnerWindow()
		{
			System.IntPtr Result = (System.IntPtr) this.FInteropVCLWinControl.GetParentFormHandle();
			return Result;
		}
		
		/// <summary>
		/// Runs base handling, then default handling if nothing has done it yet. It then reacts to
		/// two messages: 130 frees this form while the native control reports it is destroying, and
		/// 45127 clears the native side's focused control.
		/// </summary>
		protected internal override void  WndProc(ref Elrevia.Vcl.TMessage Message)
		{
			// Reset for each message so the check below only sees default handling done for this
			// message.
			this.FDefaultHandlerCalled = false;
			base.WndProc(ref Message);
			// Message 45079 is left without default handling.
			if (!this.FDefaultHandlerCalled && Message.Msg != 45079)
			{
				object LTmpRef0 = ((object) Message);
				DefaultHandler(ref LTmpRef0);
				Message = ((Elrevia.Vcl.TMessage) LTmpRef0);
			}
			if (Message.Msg == 130 && this.FInteropVCLWinControl != null && this.FInteropVCLWinControl.Destroying())
			{
				// The form frees itself here. Nothing in this method may touch its fields after
				// this line.
				this.Free();
			}
			if (Message.Msg == 45127 && this.FInteropVCLWinControl != null)
			{
				this.FInteropVCLWinControl.SetFocusedControl(System.IntPtr.Zero);
			}
		}
		
		//
		// Constructor
		//
		
		public NativeVclForm([System.Runtime.InteropServices.InAttribute()] IInteropNativeVCLWinControl AInteropVCLWinControl): base((System.ComponentModel.Component) null, 0, default(Elrevia.Vcl.TCustomForm.CustomFormFlags))
		{
			// The wrapper is stored before AddForm so that the form already reports the right
			// GetUniqueID once it is in the list.
			this.FInteropVCLWinControl = AInteropVCLWinControl;
			if (Elrevia.Vcl.Design.Units.VclFormContainer.NativeVCLForms == null)
			{
				Elrevia.Vcl.Design.Units.VclFormContainer.NativeVCLForms = new Elrevia.Vcl.Design.NativeFormList();
			}
			Elrevia.Vcl.Design.Units.VclFormContainer.NativeVCLForms.AddForm(this);
		}
		
		//
		// Destructor
		//
		
		public override void  Destroy()
		{
			// The Disposed_ guard lets Destroy run only once, even if it is reached again while
			// base.Destroy is running.
			if (!this.Disposed_)
			{
				// Walks the children from the last index down, because setting Parent to null
				// takes a child out of the control list and shifts the indices above it.
				for (int I = this.ControlCount - 1; I >= 0; I--)
				{
					this.get_Controls(I).Visible = false;
					this.get_Controls(I).Parent = (Elrevia.Vcl.TWinControl) null;
				}
				// Cleared before base.Destroy. Any DestroyWindowHandle call made during
				// base.Destroy then takes the base branch, and NativeWndProc returns zero.
				this.FInteropVCLWinControl = (Elrevia.Studio.Interop.IInteropNativeVCLWinControl) null;
				this.FNativeWndProc = System.IntPtr.Zero;
				base.Destroy();
				// The form is taken out of the shared list only after base.Destroy. GetUniqueID
				// returns 0 by then, because the wrapper is already null.
				if (Elrevia.Vcl.Design.Units.VclFormContainer.NativeVCLForms != null)
				{
					Elrevia.Vcl.Design.Units.VclFormContainer.NativeVCLForms.RemoveForm(this);
				}
				this.Disposed_ = true;
			}
		}
		
		//
		// Methods
		//
		
		public override void  DefaultHandler(ref object Message)
		{
			// Called from WndProc and possibly from inside base.WndProc. The flag makes sure
			// base.DefaultHandler runs no more than once per message.
			if (!this.FDefaultHandlerCalled)
			{
				base.DefaultHandler(ref Message);
				this.FDefaultHandlerCalled = true;
			}
		}
		
		/// <summary>
		/// Returns 0 once the wrapper is gone. FindForm compares against this value.
		/// </summary>
		public int GetUniqueID()
		{
			int Result;
			if (this.FInteropVCLWinControl != null)
			{
				Result = this.FInteropVCLWinControl.GetUniqueID();
			}
			else
			{
				Result = 0;
			}
			return Result;
		}
		
		/// <summary>
		/// When a wrapper exists, the native side decides whether a key is a shortcut.
		/// </summary>
		public override bool IsShortCut(ref Elrevia.Vcl.TWMKey Message)
		{
			bool Result;
			if (this.FInteropVCLWinControl != null)
			{
				Result = this.FInteropVCLWinControl.IsShortCut(Message.CharCode, (int) Elrevia.Delphi.System.THandleHelper.op_Implicit(Message.KeyData));
				if (Result)
				{
					// A key the native side takes as a shortcut is marked as handled, so WndProc
					// will not also run default handling for it.
					this.FDefaultHandlerCalled = true;
				}
			}
			else
			{
				Result = base.IsShortCut(ref Message);
			}
			return Result;
		}
	}
	
	/// <summary>
	/// The list shared through VclFormContainer.NativeVCLForms. Lookups match on the unique ID of
	/// each form's interop wrapper.
	/// </summary>
	internal class NativeFormList: Elrevia.Delphi.System.TObjectList
	{
		public void AddForm(Elrevia.Vcl.Design.NativeVclForm ANativeVCLForm)
		{
			Add(ANativeVCLForm);
		}
		
		public void RemoveForm(Elrevia.Vcl.Design.NativeVclForm ANativeVCLForm)
		{
			Remove(ANativeVCLForm);
		}
		
		/// <summary>
		/// A linear search that never returns null. If the list is empty or no ID matches, a new
		/// NativeVclForm is built, and its constructor appends it, so the next lookup with the same
		/// ID finds it.
		/// </summary>
		public Elrevia.Vcl.Design.NativeVclForm FindForm([System.Runtime.InteropServices.InAttribute()] IInteropNativeVCLWinControl AInteropWrapper)
		{
			int I;
			I = 0;
			int LastIndex = this.Count - 1;
			Elrevia.Vcl.Design.NativeVclForm Result;
			if (I <= LastIndex)
			{
				do
				{
					Result = (Elrevia.Vcl.Design.NativeVclForm) get_Items(I);
					// Only the IDs are compared, not the wrapper references.
					if (Result.GetUniqueID() == AInteropWrapper.GetUniqueID())
					{
						return Result;
					}
					++ I;
				}
				while (!(I == LastIndex + 1));
			}
			Result = new Elrevia.Vcl.Design.NativeVclForm(AInteropWrapper);
			return Result;
		}
	}
}
namespace Elrevia.Vcl.Design
{
	
	//
	// Class types
	//
	public class TCustomFormCustomModule: Elrevia.Vcl.Design.TCustomModule, ICustomDesignForm80
	{
		/// <summary>
		/// Embedded design happens only when the IDE option is on. Otherwise both outputs are null.
		/// </summary>
		public void CreateDesignerForm([System.Runtime.InteropServices.InAttribute()] Elrevia.Vcl.Design.IDesigner Designer, System.ComponentModel.Component Root, out Elrevia.Vcl.Design.IHostForm DesignForm, out Elrevia.Vcl.TWinControl ComponentContainer)
		{
			{
				Elrevia.Studio.ToolsAPI.IOTAService LIDEOptions = ((Elrevia.Studio.ToolsAPI.IOTAService) Elrevia.Studio.ToolsAPI.ElreviaIDE.GetService(typeof(Elrevia.Studio.ToolsAPI.IOTAService)));
				// Reads the environment option "InternalEmbeddedDesigner" through the IOTAService
				// environment options and casts its value to bool.
				if ((bool) ((Elrevia.Studio.ToolsAPI.IOTAOptions) LIDEOptions.EnvironmentOptions).GetOptionValue("InternalEmbeddedDesigner"))
				{
					Elrevia.Vcl.Design.TFormContainerForm FormContainer = new Elrevia.Vcl.Design.TFormContainerForm(Designer);
					FormContainer.Visible = false;
					// The root is used as both the designed control and the root component, and it
					// is reparented into the container form.
					FormContainer.FControl = (Elrevia.Vcl.TControl) Root;
					FormContainer.FRoot = Root;
					((Elrevia.Vcl.TControl) Root).Parent = (Elrevia.Vcl.TWinControl) FormContainer;
					// The sizer receives the designer and the control before ResizeControl runs,
					// so that call works on the root.
					FormContainer.FSizer.Designer = Designer;
					FormContainer.FSizer.Control = FormContainer.Control;
					FormContainer.FSizer.ResizeControl();
					// The HostForm registers a free notification on the container, so it learns
					// when that container is destroyed.
					DesignForm = new Elrevia.Vcl.Design.HostForm(FormContainer);
					ComponentContainer = (Elrevia.Vcl.TWinControl) Root;
					// The root also serves as the component container, so Control and Container
					// refer to the same object here.
					FormContainer.FContainer = (Elrevia.Vcl.TWinControl) ComponentContainer;
					ComponentContainer.Parent = (Elrevia.Vcl.TWinControl) FormContainer;
				}
				else
				{
					DesignForm = null;
					ComponentContainer = null;
				}
			}
		}
		
		//
		// Constructor
		//
		
		public TCustomFormCustomModule(System.ComponentModel.Component ARoot, [System.Runtime.InteropServices.InAttribute()] Elrevia.Vcl.Design.IDesigner ADesigner): base(ARoot, ADesigner)
		{
		}
	}
	
	//
	// Class types
	//
	internal partial class HostForm: Elrevia.Vcl.Design.IHostForm, System.IDisposable
	{
		/// <summary>
		/// The container form being hosted. FormDestroyed sets it to null when the container is
		/// destroyed elsewhere, so most methods check it before use.
		/// </summary>
		internal Elrevia.Vcl.Design.TFormContainerForm FForm;
		protected internal bool Disposed_;
		
		//
		// Event handlers introduced
		//
		
		internal void FormDestroyed(object Sender, System.ComponentModel.Component AComponent)
		{
			// Callback from the FreeNotifier set up in the constructor. It reacts only when the
			// destroyed component is this host's own container form.
			if (Elrevia.Delphi.TObjectHelper.Equals(AComponent, this.FForm))
			{
				DeinitializeDesigner(this.FForm.FRoot);
				this.FForm = (Elrevia.Vcl.Design.TFormContainerForm) null;
			}
		}
		/// <summary>
		/// Returns the first editor of the module that supports IOTASourceEditor, or null when
		/// there is no form, no module or no such editor. GetVisible and Show release the returned
		/// object after use.
		/// </summary>
		internal Elrevia.Studio.ToolsAPI.IOTASourceEditor GetSourceEditor()
		{
			Elrevia.Studio.ToolsAPI.IOTASourceEditor Result;
			if (this.FForm != null && this.FForm.Module != null)
			{
				int I;
				I = 0;
				int LastIndex = this.FForm.Module.ModuleFileCount - 1;
				if (I <= LastIndex)
				{
					do
					{
						object LEditor;
						// Supports both tests the editor and returns it typed as IOTASourceEditor
						// through LEditor.
						if (Elrevia.Vcl.Units.SysUtils.Supports((object) this.FForm.Module.ModuleFileEditors(I), typeof(Elrevia.Studio.ToolsAPI.IOTASourceEditor).TypeHandle, out LEditor))
						{
							Result = LEditor as Elrevia.Studio.ToolsAPI.IOTASourceEditor;
							return Result;
						}
						++ I;
					}
					while (!(I == LastIndex + 1));
				}
			}
			Result = null;
			return Result;
		}
		/// <summary>
		/// BringToFront, HideWindow and ShowWindow do nothing here. Showing is handled by Show,
		/// which switches the source editor's view.
		/// </summary>
		protected internal void BringToFront()
		{
		}
		void IHostForm.BringToFront()
		{
			this.BringToFront();
		}
		/// <summary>
		/// Queues a 45156 message to the control when its window size no longer matches its VCL
		/// Width and Height. Nothing is queued while the sizer is resizing.
		/// </summary>
		protected internal void CheckPosChanged()
		{
			if (this.FForm != null && this.FForm.Control is Elrevia.Vcl.TWinControl && !this.FForm.Sizer.Sizing)
			{
				Elrevia.Vcl.TRect LRect;
				Elrevia.Vcl.Units.Windows.GetWindowRect(((Elrevia.Vcl.TWinControl) this.FForm.Control).Handle, out LRect);
				// Compares the native window rectangle with the VCL size. For example, a rectangle
				// 300 wide against a Width of 320 counts as a change.
				if ((LRect.Right - LRect.Left != this.FForm.Control.Width) || (LRect.Bottom - LRect.Top != this.FForm.Control.Height))
				{
					Elrevia.Delphi.Windows.tagMSG LMessage;
					// Peeks without removing the message, so that at most one 45156 message is
					// pending for this window.
					if (Elrevia.Vcl.Units.Windows.PeekMessage(out LMessage, ((Elrevia.Vcl.TWinControl) this.FForm.Control).Handle, 45156, 45156, 0) == false)
					{
						Elrevia.Vcl.Units.Windows.PostMessage(((Elrevia.Vcl.TWinControl) this.FForm.Control).Handle, (uint) 45156, System.IntPtr.Zero, System.IntPtr.Zero);
					}
				}
			}
		}
		void IHostForm.CheckPosChanged()
		{
			this.CheckPosChanged();
		}
		/// <summary>
		/// Takes the container out of design mode and detaches the designer. When the hosted
		/// control is not ARoot, it is also unparented. The control is freed only when it is also
		/// separate from the component container.
		/// </summary>
		protected internal void DeinitializeDesigner(System.ComponentModel.Component ARoot)
		{
			if (this.FForm != null)
			{
				// Design mode is cleared on the container form first, before the control is
				// detached.
				Elrevia.Vcl.Units.Classes.SetComponentDesigning(this.FForm, false, true);
				if (this.FForm.Control is Elrevia.Vcl.TCustomForm)
				{
					((Elrevia.Vcl.TCustomForm) this.FForm.Control).Designer = (Elrevia.Vcl.Design.IDesignerHook) null;
				}
				this.FForm.Hide();
				this.FForm.Destroying();
				// When the control is the root itself, it is left in place for its owner.
				if (Elrevia.Delphi.TObjectHelper.Equals(this.FForm.Control, ARoot) == false)
				{
					this.FForm.AutoScroll = false;
					this.FForm.RemoveComponent(this.FForm.Control);
					this.FForm.RemoveComponent(this.FForm.Container);
					this.FForm.Control.Parent = (Elrevia.Vcl.TWinControl) null;
					if (Elrevia.Delphi.TObjectHelper.Equals(this.FForm.Control, this.FForm.Container) == false)
					{
						this.FForm.Container.Parent = (Elrevia.Vcl.TWinControl) null;
						// ARoot is removed from the control's components before the control is
						// freed, so freeing the control does not also free the root.
						this.FForm.Control.RemoveComponent(ARoot);
						this.FForm.Control.Free();
					}
				}
			}
		}
		void IHostForm.DeinitializeDesigner(System.ComponentModel.Component ARoot)
		{
			this.DeinitializeDesigner(ARoot);
		}
		/// <summary>
		/// Data module forms cannot be printed. Every other hosted control can.
		/// </summary>
		protected internal bool GetCanPrint()
		{
			bool Result = this.FForm.Control is TDataModuleForm == false;
			return Result;
		}
		bool IHostForm.GetCanPrint()
		{
			return this.GetCanPrint();
		}
		protected internal string GetCaption()
		{
			string Result = (this.FForm.Control as Elrevia.Vcl.TCustomForm).Caption;
			return Result;
		}
		string IHostForm.GetCaption()
		{
			return this.GetCaption();
		}
		/// <summary>
		/// Always reports dsVisible, and GetWindowState always reports ssNormal.
		/// </summary>
		protected internal Elrevia.Vcl.Design.TDesignerState GetDesignerState()
		{
			Elrevia.Vcl.Design.TDesignerState Result = Elrevia.Vcl.Design.TDesignerState.dsVisible;
			return Result;
		}
		Elrevia.Vcl.Design.TDesignerState IHostForm.GetDesignerState()
		{
			return this.GetDesignerState();
		}
		protected internal System.MarshalByRefObject GetFont()
		{
			System.MarshalByRefObject Result = this.FForm.Font;
			return Result;
		}
		System.MarshalByRefObject IHostForm.GetFont()
		{
			return this.GetFont();
		}
		/// <summary>
		/// Returns the hosted control, or null once the container has been destroyed.
		/// </summary>
		protected internal System.ComponentModel.Component GetForm()
		{
			System.ComponentModel.Component Result;
			if (this.FForm != null)
			{
				Result = this.FForm.Control;
			}
			else
			{
				Result = null;
			}
			return Result;
		}
		System.ComponentModel.Component IHostForm.GetForm()
		{
			return this.GetForm();
		}
		/// <summary>
		/// Returns null when the hosted control is not a TCustomForm.
		/// </summary>
		protected internal object GetFormImage()
		{
			object Result;
			if (this.FForm != null && this.FForm.Control is Elrevia.Vcl.TCustomForm)
			{
				Result = (this.FForm.Control as Elrevia.Vcl.TCustomForm).GetFormImage();
			}
			else
			{
				Result = null;
			}
			return Result;
		}
		object IHostForm.GetFormImage()
		{
			return this.GetFormImage();
		}
		/// <summary>
		/// Reads the horizontal or vertical scroll position of the component container. Returns 0
		/// when there is no form or the container does not scroll.
		/// </summary>
		protected internal int GetScrollPos(bool Horiz)
		{
			int Result;
			if (this.FForm != null && this.FForm.Container is Elrevia.Vcl.TScrollingWinControl)
			{
				if (Horiz)
				{
					Result = (this.FForm.Container as Elrevia.Vcl.TScrollingWinControl).HorzScrollBar.ScrollPos;
				}
				else
				{
					Result = (this.FForm.Container as Elrevia.Vcl.TScrollingWinControl).VertScrollBar.ScrollPos;
				}
			}
			else
			{
				Result = 0;
			}
			return Result;
		}
		int IHostForm.GetScrollPos(bool Horiz)
		{
			return this.GetScrollPos(Horiz);
		}
		/// <summary>
		/// The form counts as visible only when a source editor exists and has at least one edit
		/// view.
		/// </summary>
		protected internal bool GetVisible()
		{
			bool Result;
			Elrevia.Studio.ToolsAPI.IOTASourceEditor LSourceEditor = GetSourceEditor();
			try
			{
				Result = this.FForm != null && LSourceEditor != null && LSourceEditor.EditViewCount > 0;
			}
			finally
			{
				if (LSourceEditor != null)
				{
					// The COM reference obtained from GetSourceEditor is released here, whatever
					// the result.
					Marshal.ReleaseComObject(LSourceEditor);
				}
			}
			return Result;
		}
		bool IHostForm.GetVisible()
		{
			return this.GetVisible();
		}
		/// <summary>
		/// Always reports ssNormal.
		/// </summary>
		protected internal Elrevia.Delphi.Classes.TShowState GetWindowState()
		{
			Elrevia.Delphi.Classes.TShowState Result = Elrevia.Delphi.Classes.TShowState.ssNormal;
			return Result;
		}
		Elrevia.Delphi.Classes.TShowState IHostForm.GetWindowState()
		{
			return this.GetWindowState();
		}
		protected internal void HideWindow()
		{
		}
		void IHostForm.HideWindow()
		{
			this.HideWindow();
		}
		/// <summary>
		/// Assumes the hosted control is a TCustomForm, with no null check.
		/// </summary>
		protected internal void SetCaption([System.Runtime.InteropServices.InAttribute()] string ACaption)
		{
			(this.FForm.Control as Elrevia.Vcl.TCustomForm).Caption = ACaption;
		}
		void IHostForm.SetCaption([System.Runtime.InteropServices.InAttribute()] string ACaption)
		{
			this.SetCaption(ACaption);
		}
		/// <summary>
		/// Assumes FForm is set and that its control is a TCustomForm.
		/// </summary>
		protected internal void SetDesigner([System.Runtime.InteropServices.InAttribute()] [Elrevia.Delphi.IInterface()] object ADesigner)
		{
			((Elrevia.Vcl.TCustomForm) this.FForm.Control).Designer = (Elrevia.Vcl.Design.IDesignerHook) ADesigner;
		}
		void IHostForm.SetDesigner([System.Runtime.InteropServices.InAttribute()] [Elrevia.Delphi.IInterface()] object ADesigner)
		{
			this.SetDesigner(ADesigner);
		}
		/// <summary>
		/// Design mode is set on the hosted control, not on the container form.
		/// DeinitializeDesigner clears it on the container form.
		/// </summary>
		protected internal void SetDesigning(bool DesignMode)
		{
			Elrevia.Vcl.Units.Classes.SetComponentDesigning(this.FForm.Control, DesignMode, true);
		}
		void IHostForm.SetDesigning(bool DesignMode)
		{
			this.SetDesigning(DesignMode);
		}
		/// <summary>
		/// Shows the designer by bringing up the module's source editor and switching it to the
		/// view named "Elrevia.FormDesignerView". Does nothing when there is no source editor.
		/// </summary>
		protected internal void Show()
		{
			Elrevia.Studio.ToolsAPI.IOTASourceEditor LSourceEditor = GetSourceEditor();
			if (LSourceEditor != null)
			{
				try
				{
					// An editor with no sub-views is shown first, before the view switch.
					if (LSourceEditor.SubViewCount == 0)
					{
						LSourceEditor.Show();
					}
					LSourceEditor.SwitchToView("Elrevia.FormDesignerView");
				}
				finally
				{
					Marshal.ReleaseComObject(LSourceEditor);
				}
			}
		}
		void IHostForm.Show()
		{
			this.Show();
		}
		protected internal void ShowWindow(Elrevia.Delphi.Classes.TShowState AShowState)
		{
		}
		void IHostForm.ShowWindow(Elrevia.Delphi.Classes.TShowState AShowState)
		{
			this.ShowWindow(AShowState);
		}
		/// <summary>
		/// Sizes the hosted control from the given default width and height, keeping its position.
		/// It then resizes the container to match through the sizer.
		/// </summary>
		protected internal void SetFormDefaults(System.ComponentModel.Component ARoot, [System.Runtime.InteropServices.InAttribute()] string ARootName, int Width, int Height, bool DoScale)
		{
			if (this.FForm != null && this.FForm.Control != null)
			{
				Elrevia.Vcl.TMonitor LDefaultMonitor = Elrevia.Vcl.Units.Forms.Screen.PrimaryMonitor;
				// Sizes that are not for a form are doubled here and halved below, so they stay
				// unchanged. A form's size is halved. With DoScale on and a 1280-pixel-wide
				// monitor, a form width of 800 becomes 800/2 = 400 and then MulDiv(400, 1280, 640)
				// = 800.
				if (ARoot is Elrevia.Vcl.TCustomForm == false)
				{
					Width <<= 1;
					Height <<= 1;
				}
				this.FForm.Control.SetBounds(this.FForm.Control.Left, this.FForm.Control.Top, ScaleValue(Width / 2, LDefaultMonitor.Width, 640, DoScale), ScaleValue(Height / 2, LDefaultMonitor.Height, 480, DoScale));
				// The sizer is resized after SetBounds, so it uses the new control size.
				this.FForm.FSizer.ResizeContainer();
			}
		}
		void IHostForm.SetFormDefaults(System.ComponentModel.Component ARoot, string ARootName, int Width, int Height, bool DoScale)
		{
			this.SetFormDefaults(ARoot, ARootName, Width, Height, DoScale);
		}
		/// <summary>
		/// Removes one pending 45156 message from the control's queue. If the removed message's
		/// message field is 18, a quit is posted again with its wParam.
		/// </summary>
		protected internal virtual void Unmodify()
		{
			Elrevia.Delphi.Windows.tagMSG LMessage;
			if (this.FForm != null && this.FForm.Control is Elrevia.Vcl.TWinControl && (this.FForm.Control as Elrevia.Vcl.TWinControl).HandleAllocated() && Elrevia.Vcl.Units.Windows.PeekMessage(out LMessage, ((Elrevia.Vcl.TWinControl) this.FForm.Control).Handle, 45156, 45156, 1) != false && LMessage.message == 18)
			{
				Elrevia.Vcl.Units.Windows.PostQuitMessage((int) Elrevia.Delphi.System.THandleHelper.op_Implicit(LMessage.wParam));
			}
		}
		void IHostForm.Unmodify()
		{
			this.Unmodify();
		}
		
		//
		// Constructor
		//
		
		public HostForm(Elrevia.Vcl.Design.TFormContainerForm AForm): base()
		{
			this.FForm = AForm;
			// The notifier is owned by this host and freed in Dispose. Its OnComponentDestroyed
			// event is routed to FormDestroyed.
			this.FNexus = new Elrevia.Vcl.Design.FreeNotifier((System.ComponentModel.Component) null);
			this.FNexus.set_OnComponentDestroyed(new Elrevia.Vcl.TComponentDestroyedEvent(FormDestroyed));
			if (this.FForm != null)
			{
				// Watches the container only when one was given.
				this.FNexus.FreeNotification(this.FForm);
			}
		}
		
		//
		// Destructor
		//
		
		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				// Unregisters from the container before freeing it, then frees the container and
				// the notifier and sets both fields to null.
				if (this.FNexus != null && this.FForm != null)
				{
					this.FNexus.RemoveFreeNotification(this.FForm);
				}
				object TempVar31 = (object) this.FForm;
				Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref TempVar31);
				this.FForm = (Elrevia.Vcl.Design.TFormContainerForm) TempVar31;
				object TempVar32 = (object) this.FNexus;
				Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref TempVar32);
				this.FNexus = (Elrevia.Vcl.Design.FreeNotifier) TempVar32;
				Disposed_ = true;
			}
		}
		
		//
		// Methods
		//
		
		public void Free()
		{
			// Free, ClassType and the static class-reference helpers below pass straight through
			// to TObjectHelper.
			Elrevia.Delphi.TObjectHelper.Free(this);
		}
		[return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ClassReference))]
		public Elrevia.Delphi.ClassReference ClassType()
		{
			return Elrevia.Delphi.TObjectHelper.ClassType(this);
		}
		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static string ClassName(HostForm.HostFormClassRef Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassName(Self);
		}
		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static bool ClassNameIs(HostForm.HostFormClassRef Self, [System.Runtime.InteropServices.InAttribute()] string Name)
		{
			return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
		}
		[Elrevia.Delphi.TMethodAttribute(4u)]
		[return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ClassReference))]
		public static Elrevia.Delphi.ClassReference ClassParent(HostForm.HostFormClassRef Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassParent(Self);
		}
		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static System.Type ClassInfo(HostForm.HostFormClassRef Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
		}
		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static bool InheritsFrom(HostForm.HostFormClassRef Self, Elrevia.Delphi.ClassReference AClass)
		{
			return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
		}
		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static System.Reflection.MemberInfo MethodAddress(HostForm.HostFormClassRef Self, [System.Runtime.InteropServices.InAttribute()] string AName)
		{
			return Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
		}
		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static string MethodName(HostForm.HostFormClassRef Self, System.Reflection.MemberInfo ACode)
		{
			return Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
		}
		public object FieldAddress([System.Runtime.InteropServices.InAttribute()] string AName)
		{
			return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
		}
		public void Dispatch(ref object Message)
		{
			Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
		}
		/// <summary>
		/// With DoScale set, returns Multiplicand * Multiplier / Divisor through MulDiv. For
		/// example, 240 scaled by a 960-pixel monitor height against 480 gives 480. Otherwise
		/// returns Multiplicand unchanged.
		/// </summary>
		private static int ScaleValue(int Multiplicand, int Multiplier, int Divisor, bool DoScale)
		{
			int Result;
			if (DoScale)
			{
				Result = Elrevia.Vcl.Units.Windows.MulDiv(Multiplicand, Multiplier, Divisor);
			}
			else
			{
				Result = Multiplicand;
			}
			return Result;
		}
	}
}
