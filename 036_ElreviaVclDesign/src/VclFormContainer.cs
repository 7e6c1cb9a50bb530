/*
 * Embeds a designed VCL root inside a container form that the IDE's native editor window can host.
 * TCustomFormCustomModule builds the container when the embedded-designer option is on. The
 * container holds a sizer, an optional virtual display of the other open forms, and a
 * FormContainerWrapper that registers with the interop environment so the editor can show, hide,
 * query and destroy the designer. Showing reparents the container into a NativeFormHost, which is
 * found or created per editor control in the shared VclFormContainer.NativeForms list and matched
 * by the editor's unique ID. Design notifications, registered in the constructor and unregistered
 * in Destroy, drive the sizer and virtual-display updates.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Elrevia.Delphi;
using Elrevia.Vcl.Design.Units;
using Elrevia.Vcl.Units;
using Elrevia.Studio.ToolsAPI;

namespace Elrevia.Vcl.Design
{
/// <summary>
/// Borderless design surface for one designer. Design notifications for this designer resize the
/// sizer and container. Notifications from other designers only feed their forms to the virtual
/// display.
/// </summary>
[TUnitName("Elrevia.Vcl.Design.VclFormContainer")]
public class TFormContainerForm : TForm, IDesignNotification
{
	internal TControlSizer SizerControl;

	/// <summary>
	/// Cleared by DesignerClosed when this form's own designer closes. From then on HandleFormMoved
	/// does nothing and FormDesigner returns null.
	/// </summary>
	internal IDesigner Designer;

	internal IOTAModule OwnerModule;

	internal TControl RootControl;

	internal TWinControl ComponentContainer;

	internal Component RootComponent;

	/// <summary>
	/// Null unless the VirtualScreenPosition option was set at construction. Every use below checks
	/// for null first.
	/// </summary>
	internal TVirtualDisplay VirtualDisplay;

	/// <summary>
	/// Holds a FormContainerWrapper, which is freed and removed from the interop environment in
	/// Destroy.
	/// </summary>
	internal object InteropWrapper;

	/// <summary>
	/// Handler for the virtual display's form-moved event: moving a form there counts as a change
	/// to the design, so the designer is marked modified.
	/// </summary>
	internal void HandleFormMoved(object Sender)
	{
		if (Designer != null)
		{
			Designer.Modified();
		}
	}

	protected internal override void AdjustClientRect(ref TRect Rect)
	{
		base.AdjustClientRect(ref Rect);
		// Re-anchors the virtual display on each client-rect adjustment, passing its current size,
		// so it stays at its corner as the container changes shape.
		if (VirtualDisplay != null && ((TControl)VirtualDisplay).Visible)
		{
			VirtualDisplay.AdjustAnchorPosition(((TControl)VirtualDisplay).Width, ((TControl)VirtualDisplay).Height);
		}
	}

	protected internal void ItemDeleted([In] IDesigner ADesigner, MarshalByRefObject AItem)
	{
	}

	void IDesignNotification.ItemDeleted(IDesigner ADesigner, MarshalByRefObject AItem)
	{
		this.ItemDeleted(ADesigner, AItem);
	}

	protected internal void ItemInserted([In] IDesigner ADesigner, MarshalByRefObject AItem)
	{
	}

	void IDesignNotification.ItemInserted(IDesigner ADesigner, MarshalByRefObject AItem)
	{
		this.ItemInserted(ADesigner, AItem);
	}

	protected internal void ItemsModified([In] IDesigner ADesigner)
	{
		// Only this form's own designer resizes the container. The shape refresh below runs for
		// any designer but is skipped during a drag.
		if (object.ReferenceEquals(ADesigner, Designer))
		{
			SizerControl.ResizeContainer();
		}
		if (VirtualDisplay != null && ((TControl)VirtualDisplay).Visible && !VirtualDisplay.IsDragging)
		{
			VirtualDisplay.UpdateShapes();
		}
	}

	void IDesignNotification.ItemsModified(IDesigner ADesigner)
	{
		this.ItemsModified(ADesigner);
	}

	protected internal void SelectionChanged([In] IDesigner ADesigner, [In] IDesignerSelections ASelection)
	{
		TControlSizer sizer = SizerControl;
		// The sizer shows only when no selection is given or the root alone is selected. One
		// selected button (Count 1, not root) hides it, and root plus a button (Count 2) hides it
		// too.
		sizer.ShowSizer = ASelection == null || (ASelection.Count == 1 && object.Equals(ASelection[0], RootComponent));
	}

	void IDesignNotification.SelectionChanged(IDesigner ADesigner, IDesignerSelections ASelection)
	{
		this.SelectionChanged(ADesigner, ASelection);
	}

	protected internal void DesignerOpened([In] IDesigner ADesigner, bool AResurrecting)
	{
		IInternalRoot internalRoot;
		object found;
		// Opening this form's own designer enables tab stops and sizes the container and control.
		// If the root is a form and the virtual display exists, every other form root known to the
		// internal designer is then added with false. The own root is added last with true, and
		// the display is made visible.
		if (object.ReferenceEquals(ADesigner, Designer))
		{
			Container.TabStop = true;
			Sizer.ResizeContainer();
			Sizer.ResizeControl();
			if (RootComponent is TCustomForm && VirtualDisplay != null)
			{
				bool supported = Elrevia.Vcl.Units.SysUtils.Supports(Designer, typeof(IInternalRoot).TypeHandle, out found);
				internalRoot = found as IInternalRoot;
				if (supported)
				{
					IInternalComponentDesigner componentDesigner = internalRoot.Designer;
					int count = componentDesigner.GetRootsCount();
					for (int index = 0; index < count; index++)
					{
						IRoot root = componentDesigner[index];
						if (!object.Equals(root.Root, RootComponent) && root.Root is TCustomForm)
						{
							VirtualDisplay.AddForm(root.Root as TCustomForm, false);
						}
					}
				}
				VirtualDisplay.AddForm((TCustomForm)RootComponent, true);
				((TControl)VirtualDisplay).Visible = true;
			}
		}
		else
		{
			// A different designer opening only adds its root form with false, and only when it
			// supports IInternalRoot, is a form, is not this root and a virtual display exists.
			bool supported = Elrevia.Vcl.Units.SysUtils.Supports(ADesigner, typeof(IInternalRoot).TypeHandle, out found);
			internalRoot = found as IInternalRoot;
			if (supported && !object.Equals(internalRoot.Root, RootComponent) && internalRoot.Root is TCustomForm && VirtualDisplay != null)
			{
				VirtualDisplay.AddForm(internalRoot.Root as TCustomForm, false);
			}
		}
	}

	void IDesignNotification.DesignerOpened(IDesigner ADesigner, bool AResurrecting)
	{
		this.DesignerOpened(ADesigner, AResurrecting);
	}

	protected internal void DesignerClosed([In] IDesigner ADesigner, bool AGoingDormant)
	{
		// Other designers closing are ignored. Only the reference to this form's designer is
		// dropped.
		if (object.ReferenceEquals(ADesigner, Designer))
		{
			Designer = null;
		}
	}

	void IDesignNotification.DesignerClosed(IDesigner ADesigner, bool AGoingDormant)
	{
		this.DesignerClosed(ADesigner, AGoingDormant);
	}

	protected internal override void Resizing(TWindowState State)
	{
		base.Resizing(State);
		// Re-anchoring is limited to the normal window state. Minimised and maximised resizes
		// leave the display where it is.
		if (State == TWindowState.wsNormal && VirtualDisplay != null && ((TControl)VirtualDisplay).Visible)
		{
			VirtualDisplay.AdjustAnchorPosition(((TControl)VirtualDisplay).Width, ((TControl)VirtualDisplay).Height);
		}
	}

	/// <summary>
	/// Order matters here: Designer is set before OwnerModule, which reads it. The wrapper also
	/// sets this form's border style to none and registers it with the interop environment. The
	/// sizer starts as a 200 by 200 box at the origin. The virtual display stays hidden until
	/// DesignerOpened shows it.
	/// </summary>
	public TFormContainerForm([In] IDesigner ADesigner)
		: base((Component)null, 0, default(TCustomForm.FormStartPosition))
	{
		base.BorderWidth = 5;
		base.PopupMenu = new TPopupMenu(this);
		base.Color = -16777211;
		base.Cursor = -2;
		Designer = ADesigner;
		OwnerModule = (Designer as IRoot).Module.Module;
		InteropWrapper = new FormContainerWrapper(this);
		SizerControl = new TControlSizer(this);
		TControlSizer sizer = SizerControl;
		((TControl)sizer).BoundsRect = Elrevia.Vcl.Units.Types.Bounds(0, 0, 200, 200);
		((TControl)sizer).Parent = this;
		sizer.Visible = true;
		TVirtualDisplay display;
		IOTAService service = (IOTAService)ElreviaIDE.GetService(typeof(IOTAService));
		if ((bool)service.EnvironmentOptions.GetOptionValue("VirtualScreenPosition"))
		{
			VirtualDisplay = new TVirtualDisplay(this);
			display = VirtualDisplay;
			display.AnchorPoint = TAnchorPoint.apBottomRight;
			((TControl)display).Parent = this;
			display.set_OnFormMoved(new TNotifyEvent(HandleFormMoved));
			((TControl)display).Visible = false;
		}
		base.AutoScroll = true;
		// Registration is paired with UnregisterDesignNotification in Destroy. Until then, every
		// designer's notifications reach the methods above.
		DesignIntf.RegisterDesignNotification(this);
	}

	public override void Destroy()
	{
		// Disposed_ makes repeated calls do nothing. Teardown runs in this order: stop
		// notifications, deactivate the active designer, take the wrapper out of the interop
		// environment, free it, then destroy the form.
		if (!Disposed_)
		{
			DesignIntf.UnregisterDesignNotification(this);
			if (ComponentDesigner.Designers() != null)
			{
				ComponentDesigner.Designers().DeactivateActiveDesigner();
			}
			if (InteropWrapper != null)
			{
				Elrevia.Vcl.Design.Units.Interop.InteropEnvironment().RemoveFormContainer((IInteropFormDesignerWrapper)InteropWrapper);
			}
			TObjectHelper.Free(InteropWrapper);
			base.Destroy();
			Disposed_ = true;
		}
	}

	[Browsable(false)]
	public TWinControl Container
	{
		get
		{
			TWinControl result = ComponentContainer;
			return result;
		}
	}

	[Browsable(false)]
	public TControl Control
	{
		get
		{
			TControl result = RootControl;
			return result;
		}
	}

	/// <summary>
	/// Always reports false for every message.
	/// </summary>
	public override bool DesignWndProc(ref TMessage Msg)
	{
		bool result = false;
		return result;
	}

	[Browsable(false)]
	public IDesigner FormDesigner
	{
		get
		{
			IDesigner result = Designer;
			return result;
		}
	}

	[Browsable(false)]
	public IOTAModule Module
	{
		get
		{
			IOTAModule result = OwnerModule;
			return result;
		}
	}

	[Browsable(false)]
	public TControlSizer Sizer
	{
		get
		{
			TControlSizer result = SizerControl;
			return result;
		}
	}

	/// <summary>
	/// Runs the VclFormContainer type's static constructor before this type is first used.
	/// </summary>
	static TFormContainerForm()
	{
		RuntimeHelpers.RunClassConstructor(typeof(VclFormContainer).TypeHandle);
	}

	/// <summary>
	/// Alternate construction path that only passes its arguments to the base. It sets up no
	/// designer, sizer, wrapper or notification registration, so those fields stay null.
	/// </summary>
	[TIdentifier("CreateNew")]
	public TFormContainerForm(Component AOwner, [DefaultParameterValue(0)] int Dummy, [In] [DefaultParameterValue(default(TCustomForm.FormStartPosition))] TCustomForm.FormStartPosition Option)
		: base(AOwner, Dummy, Option)
	{
	}
}

internal partial class FormContainerWrapper : IInteropFormDesignerWrapper, IInteropEditHandler, IDisposable
{
	/// <summary>
	/// Set in the constructor, and set to null after DestroyDesigner frees the form.
	/// </summary>
	internal TFormContainerForm hostForm;

	protected internal bool Disposed_;

	/// <summary>
	/// hostForm is assigned before ContainerForm is read, because the property returns that field.
	/// </summary>
	public FormContainerWrapper(TFormContainerForm AContainerForm)
	{
		hostForm = AContainerForm;
		ContainerForm.BorderStyle = TFormBorderStyle.bsNone;
		Elrevia.Vcl.Design.Units.Interop.InteropEnvironment().AddFormContainer(this);
	}

	/// <summary>
	/// Only sets the flag. Releasing the form is done by DestroyDesigner.
	/// </summary>
	public virtual void Dispose()
	{
		if (!Disposed_)
		{
			Disposed_ = true;
		}
	}

	public void DisplayDesigner([In] IInteropNativeVCLWinControl AEditorFormDesigner)
	{
		// The shared list is created on first use. FindForm returns the host whose ID matches the
		// editor, or builds and registers a new one.
		if (VclFormContainer.NativeForms == null)
		{
			VclFormContainer.NativeForms = new NativeFormList();
		}
		NativeFormHost host = VclFormContainer.NativeForms.FindForm(AEditorFormDesigner);
		((TControl)ContainerForm).Parent = host;
		((TWinControl)ContainerForm).HandleNeeded();
		((TControl)ContainerForm).BringToFront();
		ContainerForm.Align = TAlign.alClient;
		ContainerForm.Visible = true;
		ContainerForm.AutoScroll = true;
		Elrevia.Vcl.Units.Windows.SetWindowPos(((TWinControl)ContainerForm.Control).Handle, IntPtr.Zero, 0, 0, 0, 0, 67u);
		// Sends message 134 with a wParam of 1 to the root control between the two SetWindowPos
		// calls. The call on the root control's handle passes flags 67 and the one on the
		// container passes 3.
		ContainerForm.Control.Perform(134u, new IntPtr(1), IntPtr.Zero);
		Elrevia.Vcl.Units.Windows.SetWindowPos(((TWinControl)ContainerForm).Handle, IntPtr.Zero, 0, 0, 0, 0, 3u);
		((TControl)host).Visible = true;
		AEditorFormDesigner.SetFocusedControl(((TWinControl)ContainerForm.Control).Handle);
		// When the component container is a different control from the root, its window is also
		// raised to the top.
		if (!object.Equals(ContainerForm.Control, ContainerForm.Container))
		{
			Elrevia.Vcl.Units.Windows.BringWindowToTop(ContainerForm.Container.Handle);
		}
	}

	public void DestroyDesigner([In] IInteropNativeVCLWinControl AEditorFormDesigner)
	{
		// FindForm creates and registers a new host when no ID matches, so this step frees either
		// the matching host or a freshly made one.
		if (VclFormContainer.NativeForms != null)
		{
			NativeFormHost host = VclFormContainer.NativeForms.FindForm(AEditorFormDesigner);
			((TControl)host).Free();
		}
		if (hostForm != null)
		{
			Elrevia.Vcl.Design.Units.Interop.InteropEnvironment().RemoveFormContainer(this);
			// FreeAndNil needs a variable typed object. The cast back leaves hostForm null, so the
			// null check above skips this block on a second call.
			object form = hostForm;
			Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref form);
			hostForm = form as TFormContainerForm;
		}
	}

	public void HideDesigner()
	{
		// Hides and unaligns the container but keeps its parent. The next DisplayDesigner
		// reparents it and sets the alignment to client again.
		hostForm.Visible = false;
		hostForm.Align = TAlign.alNone;
	}

	public bool IsModule([In] IOTAModule AModule)
	{
		// Matches modules by file name using SameFileName rather than ordinary string equality.
		bool result = Elrevia.Vcl.Units.SysUtils.SameFileName(hostForm.Module.FileName, AModule.FileName);
		return result;
	}

	public bool IsChildView([In] IInteropNativeVCLWinControl AEditorFormDesigner)
	{
		// A view is a child of the editor if the visible container's parent window has the
		// editor's handle, or if its ParentWindow equals that handle.
		bool result = (hostForm.Visible && ((TControl)hostForm).Parent != null && (IntPtr)((TControl)hostForm).Parent.Handle == AEditorFormDesigner.GetHandle()) || (IntPtr)((TWinControl)hostForm).ParentWindow == AEditorFormDesigner.GetHandle();
		return result;
	}

	public bool EditAction(TInteropEditAction Action)
	{
		bool result;
		if (ContainerForm != null)
		{
			// Passes the action through to the edit handler of the root form's designer,
			// converting between the interop and designer enumerations. With no container form it
			// reports false.
			result = ((IEditHandler)(ContainerForm.Control as TCustomForm).Designer).EditAction((TEditAction)Action);
		}
		else
		{
			result = false;
		}
		return result;
	}

	public TInteropEditState GetEditState()
	{
		TEditState states;
		TInteropEditState result = TInteropEditState.iesNone;
		if (ContainerForm != null)
		{
			states = ((IEditHandler)(ContainerForm.Control as TCustomForm).Designer).GetEditState();
			// Copies each flag bit by bit from the designer state to the interop state. A
			// TEditStates value of 2 tests bit 4 (value 4) in the designer state and, if set, sets
			// the same bit in the result.
			foreach (TEditStates state in Enum.GetValues(typeof(TEditStates)))
			{
				if (((ushort)states & (1 << (int)state)) != 0)
				{
					result |= (TInteropEditState)(1 << (int)state);
				}
			}
		}
		return result;
	}

	public IOTAStructureContext GetStructureViewContext()
	{
		IOTAStructureContext result;
		TRootSprig rootSprig;
		// Returns null when there is no root sprig list or it holds no sprig for this designer.
		if (Elrevia.Vcl.Design.Units.TreeIntf.RootSprigList() != null && Elrevia.Vcl.Design.Units.TreeIntf.RootSprigList().FindRoot(ContainerForm.FormDesigner, out rootSprig))
		{
			result = rootSprig.StructureContextFor();
		}
		else
		{
			result = null;
		}
		return result;
	}

	[Browsable(false)]
	public TFormContainerForm ContainerForm
	{
		get
		{
			TFormContainerForm result = hostForm;
			return result;
		}
		set
		{
			hostForm = value;
		}
	}

	/// <summary>
	/// The members from here down forward TObject-style class and instance queries to
	/// TObjectHelper, passing this object or the given class reference.
	/// </summary>
	public void Free()
	{
		TObjectHelper.Free(this);
	}

	[return: TAliasType(typeof(ClassReference))]
	public ClassReference ClassType()
	{
		ClassReference result = TObjectHelper.ClassType(this);
		return result;
	}

	[TMethod(4u)]
	public static string ClassName(FormContainerWrapperFactory Self)
	{
		string result = TObjectHelper.ClassName((ClassReference)Self);
		return result;
	}

	[TMethod(4u)]
	public static bool ClassNameIs(FormContainerWrapperFactory Self, [In] string Name)
	{
		return TObjectHelper.ClassNameIs((ClassReference)Self, Name);
	}

	[TMethod(4u)]
	[return: TAliasType(typeof(ClassReference))]
	public static ClassReference ClassParent(FormContainerWrapperFactory Self)
	{
		return TObjectHelper.ClassParent((ClassReference)Self);
	}

	[TMethod(4u)]
	public static Type ClassInfo(FormContainerWrapperFactory Self)
	{
		Type result = TObjectHelper.ClassInfo((ClassReference)Self);
		return result;
	}

	[TMethod(4u)]
	public static bool InheritsFrom(FormContainerWrapperFactory Self, ClassReference AClass)
	{
		bool result;
		result = TObjectHelper.InheritsFrom((ClassReference)Self, AClass);
		return result;
	}

	[TMethod(4u)]
	public static System.Reflection.MemberInfo MethodAddress(FormContainerWrapperFactory Self, [In] string AName)
	{
		return TObjectHelper.MethodAddress((ClassReference)Self, AName);
	}

	[TMethod(4u)]
	public static string MethodName(FormContainerWrapperFactory Self, System.Reflection.MemberInfo ACode)
	{
		string result = TObjectHelper.MethodName((ClassReference)Self, ACode);
		return result;
	}

	public object FieldAddress([In] string AName)
	{
		object result = TObjectHelper.FieldAddress(this, AName);
		return result;
	}

	public void Dispatch(ref object Message)
	{
		TObjectHelper.Dispatch(this, ref Message);
	}

	/// <summary>
	/// Runs the VclFormContainer type's static constructor before this type is first used.
	/// </summary>
	static FormContainerWrapper()
	{
		RuntimeHelpers.RunClassConstructor(typeof(VclFormContainer).TypeHandle);
	}
}

/// <summary>
/// Wraps an editor-supplied native window as a VCL form so the container form can be parented
/// inside it. One host exists per editor unique ID in NativeForms.
/// </summary>
internal class NativeFormHost : TCustomForm
{
	internal IInteropNativeVCLWinControl InteropControl;

	/// <summary>
	/// Reset at the start of every WndProc call. It is set when DefaultHandler runs or a shortcut
	/// is consumed, which keeps default handling to one pass per message.
	/// </summary>
	internal bool MessageHandled;

	internal nint OriginalWndProc;

	internal bool WindowProcRestored;

	internal TFNWndProc DefaultWndProc;

	/// <summary>
	/// Calls the saved window procedure when one is stored, and returns zero otherwise.
	/// </summary>
	[return: THandle]
	internal nint InvokeOriginalWndProc([THandle] nint hWnd, uint msg, [THandle] nint wParam, [THandle] nint lParam)
	{
		nint result;
		if (OriginalWndProc != IntPtr.Zero)
		{
			result = VclFormContainer.CallWindowProc(OriginalWndProc, hWnd, msg, wParam, lParam);
		}
		else
		{
			result = IntPtr.Zero;
		}
		return result;
	}

	protected internal override void CreateWnd()
	{
		TCreateParams Params = default(TCreateParams);
		CreateParams(ref Params);
		// Records this control as the one being created before the handle is made.
		Elrevia.Vcl.Units.Controls.CreationControl = this;
		CreateWindowHandle(Params);
	}

	protected internal override void DestroyWindowHandle()
	{
		if (InteropControl != null)
		{
			// With an editor control, the window is not destroyed. If the procedure has not been
			// restored, the saved procedure is written back at index -4 and the default handler is
			// restored. The handle is then dropped, leaving the window itself in place.
			if (!WindowProcRestored)
			{
				Elrevia.Vcl.Units.Windows.SetWindowLong(base.WindowHandle, -4, (IntPtr)OriginalWndProc);
				base.DefWndProc = DefaultWndProc;
				base.WindowHandle = IntPtr.Zero;
			}
		}
		else
		{
			base.DestroyWindowHandle();
		}
	}

	[return: THandle]
	protected internal override nint GetOwnerWindow()
	{
		nint result;
		// The owner window comes from the editor's parent form handle.
		result = InteropControl.GetParentFormHandle();
		return result;
	}

	protected internal override void WndProc(ref TMessage Message)
	{
		MessageHandled = false;
		base.WndProc(ref Message);
		// Default handling runs only if nothing has handled the message yet, and never for message
		// 45079. The message goes in boxed and is cast back so that changes made by the handler
		// are kept.
		if (!MessageHandled && Message.Msg != 45079)
		{
			object boxed = Message;
			DefaultHandler(ref boxed);
			Message = boxed as TMessage;
		}
		// On message 130, if the editor control reports it is being destroyed, the host frees
		// itself.
		if (Message.Msg == 130 && InteropControl != null && InteropControl.Destroying())
		{
			base.Free();
		}
		// Message 45127 clears the editor's focused control.
		if (Message.Msg == 45127 && InteropControl != null)
		{
			InteropControl.SetFocusedControl(IntPtr.Zero);
		}
	}

	/// <summary>
	/// Each new host adds itself to the shared list, creating the list if needed. This is how
	/// FindForm's fallback becomes findable next time.
	/// </summary>
	public NativeFormHost([In] IInteropNativeVCLWinControl AInteropVCLWinControl)
		: base((Component)null, 0, default(TCustomForm.FormStartPosition))
	{
		InteropControl = AInteropVCLWinControl;
		if (VclFormContainer.NativeForms == null)
		{
			VclFormContainer.NativeForms = new NativeFormList();
		}
		VclFormContainer.NativeForms.AddForm(this);
	}

	public override void Destroy()
	{
		if (!Disposed_)
		{
			// Walks from the last child down, because clearing Parent takes a control out of the
			// list and shifts later indices. This keeps the container form out of the base
			// destruction.
			for (int index = base.ControlCount - 1; index >= 0; index--)
			{
				base.get_Controls(index).Visible = false;
				base.get_Controls(index).Parent = null;
			}
			// The form is unlisted only after base destruction. Until then, FindForm can still
			// match it by its ID.
			base.Destroy();
			InteropControl = null;
			OriginalWndProc = IntPtr.Zero;
			if (VclFormContainer.NativeForms != null)
			{
				VclFormContainer.NativeForms.RemoveForm(this);
			}
			Disposed_ = true;
		}
	}

	public override void DefaultHandler(ref object Message)
	{
		// Lets base default handling run at most once per message, even though WndProc may call
		// this after the base WndProc already has.
		if (!MessageHandled)
		{
			base.DefaultHandler(ref Message);
			MessageHandled = true;
		}
	}

	public int GetUniqueID()
	{
		int result;
		if (InteropControl != null)
		{
			result = InteropControl.GetUniqueID();
		}
		else
		{
			// A host without an editor control reports 0, so it matches any editor whose own ID is
			// 0.
			result = 0;
		}
		return result;
	}

	public override bool IsShortCut(ref TWMKey Message)
	{
		bool result;
		if (InteropControl != null)
		{
			// Passes the key to the editor first. A consumed key marks the message handled, so
			// WndProc skips default handling for it.
			result = InteropControl.IsShortCut(Message.CharCode, (int)Message.KeyData);
			if (result)
			{
				MessageHandled = true;
			}
		}
		else
		{
			result = base.IsShortCut(ref Message);
		}
		return result;
	}

	static NativeFormHost()
	{
		RuntimeHelpers.RunClassConstructor(typeof(VclFormContainer).TypeHandle);
	}

	[TIdentifier("CreateNew")]
	public NativeFormHost(Component AOwner, [DefaultParameterValue(0)] int Dummy, [In] [DefaultParameterValue(default(TCustomForm.FormStartPosition))] TCustomForm.FormStartPosition Option)
		: base(AOwner, Dummy, Option)
	{
	}
}

internal class NativeFormList : TObjectList
{
	public void AddForm(NativeFormHost ANativeVCLForm)
	{
		base.Add(ANativeVCLForm);
	}

	public void RemoveForm(NativeFormHost ANativeVCLForm)
	{
		base.Remove(ANativeVCLForm);
	}

	/// <summary>
	/// Searches for a matching ID, for example with hosts of IDs 3 and 7 and an editor ID of 7, and
	/// returns the second host. An editor ID of 9 matches neither, so a new host is built and added
	/// to this list by its constructor.
	/// </summary>
	public NativeFormHost FindForm([In] IInteropNativeVCLWinControl AInteropWrapper)
	{
		int count = base.Count;
		for (int index = 0; index < count; index++)
		{
			NativeFormHost form = base.get_Items(index) as NativeFormHost;
			if (form.GetUniqueID() == AInteropWrapper.GetUniqueID())
			{
				return form;
			}
		}
		return new NativeFormHost(AInteropWrapper);
	}

	static NativeFormList()
	{
		RuntimeHelpers.RunClassConstructor(typeof(VclFormContainer).TypeHandle);
	}

	public NativeFormList()
	{
	}

	public NativeFormList(bool AOwnsObjects)
		: base(AOwnsObjects)
	{
	}
}

[TUnitName("Elrevia.Vcl.Design.VclFormContainer")]
public class TCustomFormCustomModule : TCustomModule, ICustomDesignForm80
{
	/// <summary>
	/// When InternalEmbeddedDesigner is on, RootControl is set before the sizer reads form.Control,
	/// which returns that field. The root is parented into the hidden container and wrapped in a
	/// DesignFormHost, and it also serves as the component container. When the option is off, both
	/// outputs are null.
	/// </summary>
	public void CreateDesignerForm([In] IDesigner Designer, Component Root, out IHostForm DesignForm, out TWinControl ComponentContainer)
	{
		TFormContainerForm form;
		IOTAService service;
		service = (IOTAService)ElreviaIDE.GetService(typeof(IOTAService));
		if ((bool)service.EnvironmentOptions.GetOptionValue("InternalEmbeddedDesigner"))
		{
			form = new TFormContainerForm(Designer);
			form.Visible = false;
			form.RootControl = (TControl)Root;
			form.RootComponent = Root;
			((TControl)Root).Parent = form;
			form.SizerControl.Designer = Designer;
			form.SizerControl.Control = form.Control;
			form.SizerControl.ResizeControl();
			DesignForm = new DesignFormHost(form);
			ComponentContainer = (TWinControl)Root;
			form.ComponentContainer = ComponentContainer;
			((TControl)ComponentContainer).Parent = form;
		}
		else
		{
			DesignForm = null;
			ComponentContainer = null;
		}
	}

	static TCustomFormCustomModule()
	{
		RuntimeHelpers.RunClassConstructor(typeof(VclFormContainer).TypeHandle);
	}

	public TCustomFormCustomModule(Component ARoot, [In] IDesigner ADesigner)
		: base(ARoot, ADesigner)
	{
	}
}
}
