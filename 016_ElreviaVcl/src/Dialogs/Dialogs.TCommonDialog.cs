/*
 * Serves as the abstract base for modal common dialogs: it runs a dialog through a subclass's
 * LaunchDialog, routes the dialog window's messages to its own handlers, and passes component and
 * persistence work to TComponentHelper, TPersistentHelper and TObjectHelper. Execute picks a
 * parent window and calls the abstract Execute(ParentWnd). TaskModalDialog disables the other task
 * windows, builds a window-procedure thunk for SafeWndProc in Unit_WndProcPtr, runs LaunchDialog,
 * and then restores the windows, the active window and the focus. DialogHook, stored as the hook
 * in the constructor, subclasses the dialog window on message 272. From then on, messages flow
 * through SafeWndProc, WndProc and Dispatch to the message methods, and DefaultHandler hands them
 * on to the saved previous window procedure.
 */
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.CommDlg;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Variants;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.WinUtils;
namespace Elrevia.Vcl.Dialogs
{
	[System.ComponentModel.Design.Serialization.RootDesignerSerializerAttribute("", "", false)]
	public abstract partial class TCommonDialog : System.ComponentModel.Component, System.IDisposable, Elrevia.Vcl.Classes.IVclComponent, Elrevia.Vcl.Classes.IPersistentHelper
	{
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		[System.CLSCompliantAttribute(false)]
		public partial class iw : Elrevia.Delphi.ClassReference
		{
			/// <summary>
			/// Records TCommonDialog's type handle; the creation method below reads it to decide
			/// which type to build.
			/// </summary>
			public iw()
			{
				FInstanceTypeHandle = typeof(TCommonDialog).TypeHandle;
			}
			static iw()
			{
				// A single class-reference object is kept in cnt. Forcing TCommonDialog's static
				// constructor also runs Unit's, so unit setup is done before the reference is
				// used.
				cnt = new TCommonDialog.iw();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCommonDialog).TypeHandle);
			}
			public virtual object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
			{
				// Calls the one-argument constructor of the recorded type with AOwner.
				// Activator.CreateInstance throws for an abstract type, so this only succeeds when
				// the handle names a concrete subclass.
				return System.Activator.CreateInstance(System.Type.GetTypeFromHandle(FInstanceTypeHandle), AOwner);
			}
			/// <summary>
			/// Forwards to TComponentHelper.UpdateRegistry with this class reference as the
			/// subject.
			/// </summary>
			protected internal virtual void UpdateRegistry(bool Register, [In] string ClassID, [In] string ProgID)
			{
				Elrevia.Vcl.Classes.TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
			}
		}
		static TCommonDialog()
		{
			// Makes sure Unit's static constructor has run before any TCommonDialog member is
			// used.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
		/// <summary>
		/// Bound to message number 2 by the attribute. The previous window procedure handles the
		/// message first, and only then is OnClose raised through DoClose.
		/// </summary>
		[Elrevia.Delphi.MessageMethodAttribute(2)]
		public virtual void WMDestroy(ref Elrevia.Vcl.Messages.TWMNoParams Message)
		{
			object mes = Message;
			DefaultHandler(ref mes);
			// DefaultHandler takes a ref object, so the message goes out as object and is cast
			// back; a replacement of another type would come back as null.
			Message = mes as Elrevia.Vcl.Messages.TWMNoParams;
			DoClose();
		}
		[Elrevia.Delphi.MessageMethodAttribute(272)]
		public virtual void WMInitDialog(ref Elrevia.Vcl.Messages.TWMInitDialog Message)
		{
			// OnShow fires here, inside the dialog's init message, which DialogHook replays
			// through the thunk. Result 0 follows the Win32 convention that the handler did not
			// set the keyboard focus itself.
			DoShow();
			Message.Result = 0;
		}
		[Elrevia.Delphi.MessageMethodAttribute(130)]
		public virtual void WMNCDestroy(ref Elrevia.Vcl.Messages.TWMNoParams Message)
		{
			// The previous window procedure sees the final message before the handle is dropped.
			object mes = Message;
			DefaultHandler(ref mes);
			Message = mes as Elrevia.Vcl.Messages.TWMNoParams;
			// With FHandle at 0, Handle reads 0 and DefaultHandler stops forwarding to
			// FPrevWndProc.
			FHandle = 0u;
		}
		/// <summary>
		/// Runs as the window procedure behind the thunk, so it catches every exception rather than
		/// letting it reach the native message loop. A RuntimeWrappedException is unwrapped to the
		/// thrown object, which is published as CurrentException while Application.HandleException
		/// runs and cleared afterwards.
		/// </summary>
		internal void SafeWndProc(ref Elrevia.Vcl.Messages.TMessage Message)
		{
			try
			{
				WndProc(ref Message);
			}
			catch (System.Exception exception)
			{
				object obj = exception is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)exception).WrappedException : exception;
				Elrevia.Delphi.Units.System.CurrentException = obj;
				Elrevia.Vcl.Forms.Unit.Application.HandleException(this);
				Elrevia.Delphi.Units.System.CurrentException = null;
			}
		}
		protected internal virtual void DoClose()
		{
			// The handler is read into a local once, so the null check and the call use the same
			// delegate even if the field changes in between.
			TNotifyEvent onClose = FOnClose;
			if (onClose != null)
			{
				onClose.Invoke(this);
			}
		}
		protected internal virtual void DoShow()
		{
			// Same single read as DoClose, for the OnShow handler.
			TNotifyEvent onShow = FOnShow;
			if (onShow != null)
			{
				onShow.Invoke(this);
			}
		}
		protected internal virtual void WndProc(ref Elrevia.Vcl.Messages.TMessage Message)
		{
			// Dispatch takes ref object, so the typed message is passed as object and cast back
			// afterwards.
			object mes = Message;
			Dispatch(ref mes);
			Message = mes as Elrevia.Vcl.Messages.TMessage;
		}
		/// <summary>
		/// Returns true only when the message number equals HelpMsg and HelpContext is non-zero; in
		/// that case help opens for HelpContext. For example, a matching message with HelpContext 0
		/// returns false and opens nothing. The unchecked cast of HelpMsg to int keeps its bits, so
		/// values above int.MaxValue still compare equal to Msg.Msg.
		/// </summary>
		protected internal virtual bool MessageHook(ref Elrevia.Vcl.Messages.TMessage Msg)
		{
			bool Result_ = false;
			if (Msg.Msg == ((int)HelpMsg) && HelpContext != (Elrevia.Vcl.Classes.THelpContext)0)
			{
				Elrevia.Vcl.Forms.Unit.Application.HelpContext(HelpContext);
				Result_ = true;
			}
			return Result_;
		}
		protected internal virtual Elrevia.Delphi.LongBool LaunchDialog(System.IntPtr DialogData)
		{
			// The base shows nothing and returns the default LongBool; concrete dialogs override
			// this to show the real dialog.
			return default(Elrevia.Delphi.LongBool);
		}
		protected internal virtual Elrevia.Delphi.LongBool TaskModalDialog(System.IntPtr DialogData)
		{
			// Saved before the other windows are disabled, so the outer finally can reactivate it.
			uint activeWindow = Elrevia.Vcl.Forms.Unit.Application.ActiveFormHandle;
			object lWindowList = Elrevia.Vcl.Forms.Unit.DisableTaskWindows(0u);
			int lFocusState = Elrevia.Vcl.Forms.Unit.SaveFocusState();
			try
			{
				// Must be created before LaunchDialog, because DialogHook reads Unit_WndProcPtr
				// when the dialog's init message arrives.
				Unit_WndProcPtr = Elrevia.Vcl.WinUtils.Unit.MakeObjectInstance(new Elrevia.Vcl.WinUtils.TWndMethod(SafeWndProc));
				try
				{
					try
					{
						return LaunchDialog(DialogData);
					}
					finally
					{
						// Runs whether LaunchDialog returns or throws, so Handle is 0 once the
						// modal run ends.
						FHandle = 0u;
					}
				}
				finally
				{
					// Freed only after LaunchDialog has returned; nulling the field keeps a freed
					// thunk pointer out of later use.
					Elrevia.Vcl.WinUtils.Unit.FreeObjectInstance(Unit_WndProcPtr);
					Unit_WndProcPtr = null;
				}
			}
			finally
			{
				// The cleanup runs even on exceptions: the windows are re-enabled before the saved
				// window is reactivated and its focus restored, and the default parent is freed
				// last.
				Elrevia.Vcl.Forms.Unit.EnableTaskWindows(lWindowList);
				Elrevia.Vcl.Windows.Unit.SetActiveWindow(activeWindow);
				Elrevia.Vcl.Forms.Unit.RestoreFocusState(lFocusState);
				// FreeAndNil takes a ref object, so the field goes through a local and is written
				// back after the free.
				object parent = Unit_DefaultParent;
				Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref parent);
				Unit_DefaultParent = parent as Elrevia.Vcl.Controls.TWinControl;
			}
		}
		/// <summary>
		/// A static property, so every dialog reads and writes the same Unit_HelpMsg value that
		/// MessageHook compares against.
		/// </summary>
		protected internal static uint HelpMsg
		{
			get
			{
				return Unit_HelpMsg;
			}
			set
			{
				Unit_HelpMsg = value;
			}
		}
		protected internal string Template
		{
			get
			{
				return FTemplate;
			}
			set
			{
				FTemplate = value;
			}
		}
		protected internal int TemplateModule
		{
			[return: Elrevia.Vcl.Windows.HINST]
			get
			{
				return FTemplateModule;
			}
			[param: Elrevia.Vcl.Windows.HINST]
			set
			{
				FTemplateModule = value;
			}
		}
		/// <summary>
		/// Acts only on message 272. It centres the window, records its handle, puts the thunk in
		/// as the window procedure (index -4) and keeps the previous one in FPrevWndProc for
		/// DefaultHandler. It then replays the same message through the thunk so WMInitDialog runs.
		/// It returns 0 for every message.
		/// </summary>
		public uint DialogHook([Elrevia.Vcl.Windows.HWND] uint Wnd, uint Msg, int WParam, int LParam)
		{
			uint Result = 0u;
			if (Msg == 272)
			{
				Unit.CenterWindow(Wnd);
				// FHandle is set before the replay, so DefaultHandler's Handle check passes for
				// messages handled during it.
				FHandle = Wnd;
				FPrevWndProc = Elrevia.Vcl.Windows.Unit.SetWindowLong(Wnd, -4, Unit_WndProcPtr);
				Elrevia.Vcl.Windows.Unit.CallWindowProc(Unit_WndProcPtr, Wnd, Msg, WParam, LParam);
			}
			return Result;
		}
		public TCommonDialog(System.ComponentModel.Component AOwner) : base()
		{
			// Registers the component with AOwner through the helper before the hook and defaults
			// are set.
			Elrevia.Vcl.Classes.TComponentHelper.Create(this, AOwner);
			// Stores DialogHook as the hook that the dialog code will call.
			Unit_CommDlgHookProc = DialogHook;
			Ctl3D = true;
		}
		/// <summary>
		/// The Disposed_ flag makes repeated calls do nothing. The default parent is cast to
		/// TRedirectorWindow, so the cast throws if it holds any other window type; its Owner is
		/// cleared before it is freed.
		/// </summary>
		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				if (Unit_DefaultParent != null)
				{
					((Elrevia.Vcl.Dialogs.TRedirectorWindow)Unit_DefaultParent).Owner = null;
					object parent = Unit_DefaultParent;
					Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref parent);
					Unit_DefaultParent = parent as Elrevia.Vcl.Controls.TWinControl;
				}
				base.Dispose();
				Disposed_ = true;
			}
		}
		/// <summary>
		/// Uses the active form as the parent, falling back to the application window when no form
		/// is active, that is, when the handle is 0.
		/// </summary>
		public virtual bool Execute()
		{
			uint hWindow = Elrevia.Vcl.Forms.Unit.Application.ActiveFormHandle;
			if (hWindow == 0u)
			{
				hWindow = Elrevia.Vcl.Forms.Unit.Application.Handle;
			}
			return Execute(hWindow);
		}
		/// <summary>Shows the dialog owned by window ParentWnd; true when the user accepts it.</summary>
		public abstract bool Execute([Elrevia.Vcl.Windows.HWND] uint ParentWnd);
		/// <summary>
		/// Forwards only while Handle is non-zero, which is between DialogHook and WMNCDestroy or
		/// the end of TaskModalDialog. The previous window procedure's return value is stored in
		/// the unwrapped message's Result.
		/// </summary>
		public virtual void DefaultHandler(ref object Message)
		{
			if (Handle != 0u)
			{
				Elrevia.Vcl.Messages.TMessage lMsg = Elrevia.Vcl.Messages.Unit.UnwrapMessage(Message);
				lMsg.Result = Elrevia.Vcl.Windows.Unit.CallWindowProc(FPrevWndProc, Handle, (uint)lMsg.Msg, lMsg.WParam, lMsg.LParam);
			}
		}
		[System.ComponentModel.BrowsableAttribute(false)]
		public uint Handle
		{
			[return: Elrevia.Vcl.Windows.HWND]
			get
			{
				return FHandle;
			}
		}
		/// <summary>
		/// Only stored here; this class does not read it.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)]
		[System.ComponentModel.DefaultValueAttribute((short)(-1))]
		public bool Ctl3D
		{
			get
			{
				return FCtl3D;
			}
			set
			{
				FCtl3D = value;
			}
		}
		/// <summary>
		/// A value of 0 turns off MessageHook's help handling.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)]
		[System.ComponentModel.DefaultValueAttribute(0)]
		public Elrevia.Vcl.Classes.THelpContext HelpContext
		{
			get
			{
				return FHelpContext;
			}
			set
			{
				FHelpContext = value;
			}
		}
		/// <summary>
		/// Synchronized accessors lock on the instance, as do the event's add and remove.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public Elrevia.Vcl.Classes.TNotifyEvent get_OnClose()
		{
			return FOnClose;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnClose(Elrevia.Vcl.Classes.TNotifyEvent Value)
		{
			FOnClose = Value;
		}
		/// <summary>
		/// Holds a single handler: add replaces any existing one, and remove clears it only when
		/// given the same delegate. For example, adding A and then B leaves only B, and removing A
		/// afterwards leaves B in place.
		/// </summary>
		public event Elrevia.Vcl.Classes.TNotifyEvent OnClose
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				set_OnClose(value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)get_OnClose() == (object)value)
				{
					set_OnClose(null);
				}
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public Elrevia.Vcl.Classes.TNotifyEvent get_OnShow()
		{
			return FOnShow;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnShow(Elrevia.Vcl.Classes.TNotifyEvent Value)
		{
			FOnShow = Value;
		}
		/// <summary>
		/// Same single-handler rule as OnClose: add replaces, and remove clears only a matching
		/// delegate.
		/// </summary>
		public event Elrevia.Vcl.Classes.TNotifyEvent OnShow
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				set_OnShow(value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)get_OnShow() == (object)value)
				{
					set_OnShow(null);
				}
			}
		}
		[return: Elrevia.Vcl.Classes.TComponentName]
		protected internal string GetName()
		{
			return Elrevia.Vcl.Classes.TComponentHelper.GetName(this);
		}
		[System.Runtime.CompilerServices.SpecialName]
		[return: Elrevia.Vcl.Classes.TComponentName]
		public string get_Name()
		{
			return GetName();
		}
		protected internal virtual void SetName([In][Elrevia.Vcl.Classes.TComponentName] string NewName)
		{
			Elrevia.Vcl.Classes.TComponentHelper.SetName(this, NewName);
		}
		/// <summary>
		/// The explicit interface members call the virtual methods, so subclass overrides also
		/// apply to calls made through IVclComponent.
		/// </summary>
		void Elrevia.Vcl.Classes.IVclComponent.SetName(string NewName)
		{
			this.SetName(NewName);
		}
		[System.Runtime.CompilerServices.SpecialName]
		public void set_Name([In][Elrevia.Vcl.Classes.TComponentName] string NewName)
		{
			SetName(NewName);
		}
		/// <summary>
		/// Asks the helper whether Name should be written when the component is stored.
		/// </summary>
		public bool stored_Name()
		{
			return Elrevia.Vcl.Classes.TComponentHelper.stored_Name(this);
		}
		[return: Elrevia.Vcl.Variant]
		protected internal object GetTag()
		{
			return Elrevia.Vcl.Classes.TComponentHelper.GetTag(this);
		}
		[Elrevia.Vcl.Variant]
		[System.ComponentModel.BrowsableAttribute(true)]
		public object Tag
		{
			[return: Elrevia.Vcl.Variant]
			get
			{
				return GetTag();
			}
			[param: Elrevia.Vcl.Variant]
			set
			{
				SetTag(value);
			}
		}
		protected internal void SetTag([Elrevia.Vcl.Variant] object Value)
		{
			Elrevia.Vcl.Classes.TComponentHelper.SetTag(this, Value);
		}
		protected internal void ChangeName([In][Elrevia.Vcl.Classes.TComponentName] string NewName)
		{
			Elrevia.Vcl.Classes.TComponentHelper.ChangeName(this, NewName);
		}
		protected internal virtual void DefineProperties(Elrevia.Vcl.Classes.TFiler Filer)
		{
			Elrevia.Vcl.Classes.TComponentHelper.DefineProperties(this, Filer);
		}
		/// <summary>
		/// Routes IPersistentHelper calls to the virtual DefineProperties so overrides take part in
		/// filing.
		/// </summary>
		void Elrevia.Vcl.Classes.IPersistentHelper.DefineProperties(Elrevia.Vcl.Classes.TFiler Filer)
		{
			this.DefineProperties(Filer);
		}
		protected internal virtual void GetChildren(Elrevia.Vcl.Classes.TGetChildProc Proc, System.ComponentModel.Component Root)
		{
			Elrevia.Vcl.Classes.TComponentHelper.GetChildren(this, Proc, Root);
		}
		void Elrevia.Vcl.Classes.IVclComponent.GetChildren(Elrevia.Vcl.Classes.TGetChildProc Proc, System.ComponentModel.Component Root)
		{
			this.GetChildren(Proc, Root);
		}
		protected internal virtual System.ComponentModel.Component GetChildOwner()
		{
			return Elrevia.Vcl.Classes.TComponentHelper.GetChildOwner(this);
		}
		System.ComponentModel.Component Elrevia.Vcl.Classes.IVclComponent.GetChildOwner()
		{
			return this.GetChildOwner();
		}
		protected internal virtual System.ComponentModel.Component GetChildParent()
		{
			return Elrevia.Vcl.Classes.TComponentHelper.GetChildParent(this);
		}
		System.ComponentModel.Component Elrevia.Vcl.Classes.IVclComponent.GetChildParent()
		{
			return this.GetChildParent();
		}
		protected internal virtual System.MarshalByRefObject GetOwner()
		{
			return Elrevia.Vcl.Classes.TComponentHelper.GetOwner(this);
		}
		System.MarshalByRefObject Elrevia.Vcl.Classes.IPersistentHelper.GetOwner()
		{
			return this.GetOwner();
		}
		protected internal Elrevia.Vcl.Classes.TComponentSite GetSiteObject()
		{
			return Elrevia.Vcl.Classes.TComponentHelper.GetSiteObject(this);
		}
		protected internal void HandleDisposed(object Sender, System.EventArgs Args)
		{
			Elrevia.Vcl.Classes.TComponentHelper.HandleDisposed(this, Sender, Args);
		}
		protected internal virtual void Loaded()
		{
			Elrevia.Vcl.Classes.TComponentHelper.Loaded(this);
		}
		void Elrevia.Vcl.Classes.IVclComponent.Loaded()
		{
			this.Loaded();
		}
		protected internal virtual void Notification(System.ComponentModel.Component AComponent, Elrevia.Vcl.Classes.TOperation Operation)
		{
			Elrevia.Vcl.Classes.TComponentHelper.Notification(this, AComponent, Operation);
		}
		void Elrevia.Vcl.Classes.IVclComponent.Notification(System.ComponentModel.Component AComponent, Elrevia.Vcl.Classes.TOperation Operation)
		{
			this.Notification(AComponent, Operation);
		}
		protected internal virtual void PaletteCreated()
		{
			Elrevia.Vcl.Classes.TComponentHelper.PaletteCreated(this);
		}
		void Elrevia.Vcl.Classes.IVclComponent.PaletteCreated()
		{
			this.PaletteCreated();
		}
		protected internal virtual void ReadState(Elrevia.Vcl.Classes.TReader Reader)
		{
			Elrevia.Vcl.Classes.TComponentHelper.ReadState(this, Reader);
		}
		void Elrevia.Vcl.Classes.IVclComponent.ReadState(Elrevia.Vcl.Classes.TReader Reader)
		{
			this.ReadState(Reader);
		}
		protected internal void SetAncestor(bool Value)
		{
			Elrevia.Vcl.Classes.TComponentHelper.SetAncestor(this, Value);
		}
		/// <summary>
		/// SetChildren defaults to true through the DefaultParameterValue attribute.
		/// </summary>
		protected internal void SetDesigning(bool Value, [System.Runtime.InteropServices.DefaultParameterValue(true)] bool SetChildren)
		{
			Elrevia.Vcl.Classes.TComponentHelper.SetDesigning(this, Value, SetChildren);
		}
		protected internal void SetInline(bool Value)
		{
			Elrevia.Vcl.Classes.TComponentHelper.SetInline(this, Value);
		}
		protected internal void SetDesignInstance(bool Value)
		{
			Elrevia.Vcl.Classes.TComponentHelper.SetDesignInstance(this, Value);
		}
		protected internal virtual void SetChildOrder(System.ComponentModel.Component Child, int Order)
		{
			Elrevia.Vcl.Classes.TComponentHelper.SetChildOrder(this, Child, Order);
		}
		void Elrevia.Vcl.Classes.IVclComponent.SetChildOrder(System.ComponentModel.Component Child, int Order)
		{
			this.SetChildOrder(Child, Order);
		}
		protected internal virtual void Updating()
		{
			Elrevia.Vcl.Classes.TComponentHelper.Updating(this);
		}
		void Elrevia.Vcl.Classes.IVclComponent.Updating()
		{
			this.Updating();
		}
		protected internal virtual void Updated()
		{
			Elrevia.Vcl.Classes.TComponentHelper.Updated(this);
		}
		void Elrevia.Vcl.Classes.IVclComponent.Updated()
		{
			this.Updated();
		}
		protected internal virtual void ValidateRename(System.ComponentModel.Component AComponent, [In] string CurName, [In] string NewName)
		{
			Elrevia.Vcl.Classes.TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
		}
		void Elrevia.Vcl.Classes.IVclComponent.ValidateRename(System.ComponentModel.Component AComponent, string CurName, string NewName)
		{
			this.ValidateRename(AComponent, CurName, NewName);
		}
		protected internal virtual void ValidateContainer(System.ComponentModel.Component AComponent)
		{
			Elrevia.Vcl.Classes.TComponentHelper.ValidateContainer(this, AComponent);
		}
		void Elrevia.Vcl.Classes.IVclComponent.ValidateContainer(System.ComponentModel.Component AComponent)
		{
			this.ValidateContainer(AComponent);
		}
		protected internal virtual void ValidateInsert(System.ComponentModel.Component AComponent)
		{
			Elrevia.Vcl.Classes.TComponentHelper.ValidateInsert(this, AComponent);
		}
		void Elrevia.Vcl.Classes.IVclComponent.ValidateInsert(System.ComponentModel.Component AComponent)
		{
			this.ValidateInsert(AComponent);
		}
		protected internal virtual void WriteState(Elrevia.Vcl.Classes.TWriter Writer)
		{
			Elrevia.Vcl.Classes.TComponentHelper.WriteState(this, Writer);
		}
		void Elrevia.Vcl.Classes.IVclComponent.WriteState(Elrevia.Vcl.Classes.TWriter Writer)
		{
			this.WriteState(Writer);
		}
		public void DestroyComponents()
		{
			Elrevia.Vcl.Classes.TComponentHelper.DestroyComponents(this);
		}
		public void Destroying()
		{
			Elrevia.Vcl.Classes.TComponentHelper.Destroying(this);
		}
		public virtual bool ExecuteAction(Elrevia.Vcl.Classes.TBasicAction Action)
		{
			return Elrevia.Vcl.Classes.TComponentHelper.ExecuteAction(this, Action);
		}
		public System.ComponentModel.Component FindComponent([In] string AName)
		{
			return Elrevia.Vcl.Classes.TComponentHelper.FindComponent(this, AName);
		}
		public void FreeNotification(System.ComponentModel.Component AComponent)
		{
			Elrevia.Vcl.Classes.TComponentHelper.FreeNotification(this, AComponent);
		}
		public void RemoveFreeNotification(System.ComponentModel.Component AComponent)
		{
			Elrevia.Vcl.Classes.TComponentHelper.RemoveFreeNotification(this, AComponent);
		}
		public virtual System.ComponentModel.Component GetParentComponent()
		{
			return Elrevia.Vcl.Classes.TComponentHelper.GetParentComponent(this);
		}
		public virtual string GetNamePath()
		{
			return Elrevia.Vcl.Classes.TComponentHelper.GetNamePath(this);
		}
		public virtual bool HasParent()
		{
			return Elrevia.Vcl.Classes.TComponentHelper.HasParent(this);
		}
		public void InsertComponent(System.ComponentModel.Component AComponent)
		{
			Elrevia.Vcl.Classes.TComponentHelper.InsertComponent(this, AComponent);
		}
		public void RemoveComponent(System.ComponentModel.Component AComponent)
		{
			Elrevia.Vcl.Classes.TComponentHelper.RemoveComponent(this, AComponent);
		}
		public virtual void SetParentComponent(System.ComponentModel.Component Value)
		{
			Elrevia.Vcl.Classes.TComponentHelper.SetParentComponent(this, Value);
		}
		public void SetSubComponent(bool IsSubComponent)
		{
			Elrevia.Vcl.Classes.TComponentHelper.SetSubComponent(this, IsSubComponent);
		}
		public virtual bool UpdateAction(Elrevia.Vcl.Classes.TBasicAction Action)
		{
			return Elrevia.Vcl.Classes.TComponentHelper.UpdateAction(this, Action);
		}
		public bool IsImplementorOf([In] object I)
		{
			return Elrevia.Vcl.Classes.TComponentHelper.IsImplementorOf(this, I);
		}
		public bool ReferenceInterface([In] object I, Elrevia.Vcl.Classes.TOperation Operation)
		{
			return Elrevia.Vcl.Classes.TComponentHelper.ReferenceInterface(this, I, Operation);
		}
		/// <summary>
		/// A static helper that renames any component instance, not only this one.
		/// </summary>
		public static void ChangeComponentName(System.ComponentModel.Component Instance, [In] string NewName)
		{
			Elrevia.Vcl.Classes.TComponentHelper.ChangeComponentName(Instance, NewName);
		}
		public static void SetComponentParent(System.ComponentModel.Component Instance, System.ComponentModel.Component Parent)
		{
			Elrevia.Vcl.Classes.TComponentHelper.SetComponentParent(Instance, Parent);
		}
		/// <summary>
		/// Persistence copying goes through TPersistentHelper instead of TComponentHelper.
		/// </summary>
		protected internal virtual void AssignTo(System.MarshalByRefObject Dest)
		{
			Elrevia.Vcl.Classes.TPersistentHelper.AssignTo(this, Dest);
		}
		void Elrevia.Vcl.Classes.IPersistentHelper.AssignTo(System.MarshalByRefObject Dest)
		{
			this.AssignTo(Dest);
		}
		public virtual void Assign(System.MarshalByRefObject Source)
		{
			Elrevia.Vcl.Classes.TPersistentHelper.Assign(this, Source);
		}
		public virtual Elrevia.Vcl.Classes.IDesignerNotify GetRootDesigner()
		{
			return Elrevia.Vcl.Classes.TPersistentHelper.GetRootDesigner(this);
		}
		/// <summary>
		/// Frees this object through TObjectHelper.Free.
		/// </summary>
		public void Free()
		{
			Elrevia.Delphi.TObjectHelper.Free(this);
		}
		[return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.TClass))]
		public Elrevia.Delphi.ClassReference ClassType()
		{
			return Elrevia.Delphi.TObjectHelper.ClassType(this);
		}
		/// <summary>
		/// The class-level helpers take an iw class reference as Self rather than an instance.
		/// </summary>
		public static string ClassName(iw Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassName(Self);
		}
		public static bool ClassNameIs(iw Self, [In] string Name)
		{
			return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
		}
		[return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.TClass))]
		public static Elrevia.Delphi.ClassReference ClassParent(iw Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassParent(Self);
		}
		public static System.Type ClassInfo(iw Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
		}
		public static bool InheritsFrom(iw Self, Elrevia.Delphi.ClassReference AClass)
		{
			return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
		}
		public static System.Reflection.MemberInfo MethodAddress(iw Self, [In] string AName)
		{
			return Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
		}
		public static string MethodName(iw Self, System.Reflection.MemberInfo ACode)
		{
			return Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
		}
		public object FieldAddress([In] string AName)
		{
			return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
		}
		/// <summary>
		/// The message-method attributes above are what this dispatch, done by TObjectHelper, is
		/// tied to; WndProc is its caller here.
		/// </summary>
		public void Dispatch(ref object Message)
		{
			Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
		}
	}
}
