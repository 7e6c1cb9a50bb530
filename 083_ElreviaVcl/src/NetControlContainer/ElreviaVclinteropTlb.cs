/*
 * Hosts a Windows Forms control inside a VCL windowed control by making the WinForms window a
 * child of the container's own window and keeping the two in step. Assigning Control detaches any
 * previous control, sizes the container to the new one, copies its Enabled and Visible state,
 * hooks the window procedure of the control and every nested child, subscribes to its move, size,
 * enabled and visible events, and then reparents it. Changes flow both ways: container resizes and
 * enabled or visible changes are pushed to the control, and the control's own events are pulled
 * back. Three flags stop each pair of directions from echoing. Hooked messages are re-sent to the
 * container, so the container's message methods see them. TNetControl builds on this by creating
 * an activator in Init and taking the hosted control from it once the activator reports it is
 * loaded.
 */
namespace Elrevia.Vcl.NetControlContainer
{
	using Elrevia.Delphi;
	using Elrevia.Vcl.Classes;
	using Elrevia.Vcl.Controls;
	using Elrevia.Vcl.Graphics;
	using Elrevia.Vcl.Menus;
	using Elrevia.Vcl.Messages;
	using Elrevia.Vcl.Windows;
	using System;
	using System.ComponentModel;
	using System.Runtime.InteropServices;

	public partial class TNetControlContainer : TWinControl
	{
		/// <summary>
		/// The hosted control, or null when nothing is attached; only SetControl replaces it, and
		/// the other members check it for null before touching it.
		/// </summary>
		internal System.Windows.Forms.Control FControl;
		
		/// <summary>
		/// One hook per hooked window: the hosted control first, then its descendants in
		/// depth-first order. HookWndProc appends to it, UnhookWndProc empties it, and the
		/// constructor starts it as an empty array rather than null.
		/// </summary>
		internal TWndProcHook[] FHooks;
		
		/// <summary>
		/// Set while this code is itself moving or sizing either window, so the Resize or
		/// SizeChanged/LocationChanged callback that follows returns early instead of pushing the
		/// bounds back again.
		/// </summary>
		internal bool FUpdatingBounds;
		
		/// <summary>
		/// Set while Enabled is copied in one direction, so the change handler for the other
		/// direction does not write the value back.
		/// </summary>
		internal bool FUpdatingEnabled;
		
		/// <summary>
		/// Set while Visible is copied in one direction, so the change handler for the other
		/// direction does not write the value back.
		/// </summary>
		internal bool FUpdatingVisible;
		
		/// <summary>
		/// The WinForms window must exist before it can be reparented, so it is created on demand.
		/// Its native window is then made a child of the container window and invalidated so it
		/// repaints in its new parent. Called from SetControl, and again from CreateWnd because a
		/// recreated container window has a new handle.
		/// </summary>
		internal void AttachControl()
		{
			if (!this.FControl.IsHandleCreated) this.FControl.CreateControl();
			// The control's handle is narrowed to the unsigned 32-bit form the windowing unit
			// takes.
			Elrevia.Vcl.Windows.Unit.SetParent(((uint) (Int64) FControl.Handle), base.Handle);
			FControl.Invalidate();
		}
		
		/// <summary>
		/// Receives every message caught by a hook in FHooks and does nothing once the container is
		/// being destroyed. Otherwise the message is re-sent through Perform to this container, so
		/// the container's own message methods also run for messages aimed at the hosted control or
		/// its children.
		/// </summary>
		protected internal void MessageHandler(ref TMessage Msg, ref bool Handled)
		{
			if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDestroying) == 0)
			{
				if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0)
				{
					// In the designer the listed message numbers are flagged as handled through
					// the ref parameter; the flag does not stop them from being forwarded to the
					// container below.
					if ((Msg.Msg == 514) || ((Msg.Msg == 513) || ((Msg.Msg == 515) || ((Msg.Msg == 516) || ((Msg.Msg == 517) || ((Msg.Msg == 257) || (Msg.Msg == 256))))))) Handled = true;
				}
				base.Perform(((uint) Msg.Msg), Msg.WParam, Msg.LParam);
			}
		}
		
		protected internal virtual System.Windows.Forms.Control GetControl()
		{
			return FControl;
		}
		
		/// <summary>
		/// Assigning the control that is already set does nothing. A non-null control replaces the
		/// current one in full: old events and hooks are removed, and the new control is sized,
		/// synchronised, hooked and reparented. Assigning null only detaches events and hooks
		/// before clearing the field, and Dispose relies on this path.
		/// </summary>
		protected internal virtual void SetControl(System.Windows.Forms.Control AControl)
		{
			if (!object.Equals(FControl, AControl))
			{
				if (AControl != null)
				{
					if ((object) FControl != null)
					{
						this.UnhookNetEvents(FControl);
						this.UnhookWndProc();
					}
					FControl = AControl;
					// Keeps the container's Resize from pushing its size onto the control while
					// both sizes are set here; the new control's events are not subscribed yet, so
					// they cannot react either.
					FUpdatingBounds = true;
					// The container takes the control's size only when both width and height are
					// positive, and it keeps its Left and Top. For example, a 200x80 control makes
					// the container 200x80 at its current position, while a control with zero
					// height leaves the container's size unchanged.
					if ((AControl.Width > 0) && (AControl.Height > 0)) SetBounds(base.Left, base.Top, AControl.Width, AControl.Height);
					// The control keeps its size but moves to the container's top-left, because it
					// will sit inside the container's client area.
					AControl.SetBounds(0, 0, AControl.Width, AControl.Height);
					FUpdatingBounds = false;
					Elrevia.Vcl.Windows.Unit.SendMessage(base.Handle, 5u, 0, 0);
					// Copied after FControl is assigned, so any push back through CMEnabledChanged
					// or CMVisibleChanged writes the value the control already has.
					base.Enabled = AControl.Enabled;
					base.Visible = AControl.Visible;
					// Hooks are installed after the sizing and state copying, so those steps never
					// reach MessageHandler; events are subscribed next, and reparenting comes
					// last.
					this.HookWndProc(AControl);
					this.HookNetEvents(AControl);
					this.AttachControl();
				}
				else
				{
					// FControl is non-null here, because the outer check already rules out the
					// case where both values are null.
					this.UnhookNetEvents(FControl);
					this.UnhookWndProc();
					FControl = AControl;
				}
			}
		}
		
		/// <summary>
		/// Empty hook called at the end of the base constructor, before any derived constructor
		/// body runs; TNetControl overrides it to create its activator.
		/// </summary>
		protected internal virtual void Init()
		{
		}

		/// <summary>
		/// Hooks the given control's window and, recursively, the window of each child it holds,
		/// appending one hook per window. Reading Handle makes WinForms create the window if it
		/// does not exist yet. For example, a panel holding a button and a group box that holds a
		/// check box adds four hooks, in the order panel, button, group box, check box.
		/// </summary>
		protected internal void HookWndProc(System.Windows.Forms.Control AControl)
		{
			int stop;
			int start;
			int num3;
			TWndProcHook hook = new TWndProcHook();
			hook.set_OnMessage(new TMessageEvent(this.MessageHandler));
			hook.Hook(((uint) (Int64) AControl.Handle));
			// The array grows by one and the existing hooks are copied across, so hooks from
			// earlier calls keep their places; a null array counts as length zero.
			int length = (this.FHooks != null) ? this.FHooks.Length : 0;
			TWndProcHook[] ary = this.FHooks;
			int newSize = length + 1;
			System.Array src = ary;
			int num4 = newSize;
			if (newSize < 0)
			{
				num4 = 0;
			}
			TWndProcHook[] destinationArray = new TWndProcHook[num4];
			TWndProcHook[] hookArray4 = destinationArray;
			if ((newSize > 0) && (src != null))
			{
				int num5;
				if ((num5 = src.Length) > newSize) num5 = newSize;
				if (num5 > 0) System.Array.Copy(src, hookArray4, num5);
			}
			this.FHooks = destinationArray;
			this.FHooks[length] = hook;
			// Only the children present at this moment are hooked; the loop visits indices 0 to
			// Count - 1.
			if (AControl.HasChildren)
			{
				stop = AControl.Controls.Count - 1;
				start = 0;
				if (stop >= start)
				{
					num3 = stop + 1;
					do
					{
						this.HookWndProc(AControl.Controls[start]);
						start++;
					}
					while (start != num3);
				}
			}
		}
		
		/// <summary>
		/// Unhooks and frees every hook from last to first, so descendants are released before the
		/// controls that contain them, then leaves FHooks as an empty array. When there are no
		/// hooks, the loop is skipped.
		/// </summary>
		protected internal void UnhookWndProc()
		{
			int stop;
			TWndProcHook hook;
			TWndProcHook[] hookArray = this.FHooks;
			stop = ((hookArray != null) ? hookArray.Length : 0) - 1;
			if (stop >= 0)
			{
				do
				{
					hook = this.FHooks[stop];
					hook.Unhook();
					hook.Free();
					stop--;
				}
				while (stop != -1);
			}
			// The copy step transfers no elements, so FHooks always ends up as a new empty array.
			TWndProcHook[] src = new TWndProcHook[0];
			TWndProcHook[] hookArray3 = this.FHooks;
			System.Array destinationArray = src;
			if (hookArray3 != null)
			{
				int num3;
				if ((num3 = hookArray3.Length) > 0) num3 = 0;
				if (num3 > 0) System.Array.Copy(hookArray3, destinationArray, num3);
			}
			this.FHooks = src;
		}
		
		/// <summary>
		/// Location and size changes both go to WFCResize. Subscribing the same control twice would
		/// call each handler twice, so SetControl always unhooks the previous control before
		/// hooking a new one.
		/// </summary>
		protected internal virtual void HookNetEvents(System.Windows.Forms.Control AControl)
		{
			AControl.LocationChanged += WFCResize;
			AControl.SizeChanged += WFCResize;
			AControl.EnabledChanged += WFCEnabledChanged;
			AControl.VisibleChanged += WFCVisibleChanged;
		}
		
		/// <summary>
		/// Removing a handler that was never added does nothing in .NET, so this can run on a
		/// control whose events were not subscribed.
		/// </summary>
		protected internal virtual void UnhookNetEvents(System.Windows.Forms.Control AControl)
		{
			AControl.LocationChanged -= WFCResize;
			AControl.SizeChanged -= WFCResize;
			AControl.EnabledChanged -= WFCEnabledChanged;
			AControl.VisibleChanged -= WFCVisibleChanged;
		}
		
		/// <summary>
		/// Pushes the container's new size onto the control at (0,0). The flag makes the
		/// SizeChanged event this raises return early in WFCResize, and it turns this method into a
		/// no-op while SetControl or WFCResize is sizing the windows.
		/// </summary>
		protected override void Resize()
		{
			base.Resize();
			if ((object) this.FControl != null && FUpdatingBounds == false)
			{
				FUpdatingBounds = true;
				try
				{
					this.FControl.SetBounds(0, 0, base.Width, base.Height);
				}
				finally
				{
					FUpdatingBounds = false;
				}
			}
		}
		
		/// <summary>
		/// With no control, the container scales itself through the base method. With a control,
		/// only the control is scaled by M/D as a float, the base method is skipped, and the
		/// container follows the control's new bounds through WFCResize. When M equals D nothing
		/// happens. For example, M=144 and D=96 give 1.5, while M=1 and D=0 give infinity and an
		/// OverflowException.
		/// </summary>
		protected override void ChangeScale(int M, int D)
		{
			double num;
			float f;
			if ((object) this.FControl == null)
			{
				base.ChangeScale(M, D);
			}
			else if (M != D)
			{
				num = (double) M / (double) D;
				if (double.IsNaN(num) || double.IsInfinity(num)) throw new OverflowException();
				f = (float) num;
				if (float.IsNaN(f) || float.IsInfinity(f)) throw new OverflowException();
				FControl.Scale(f);
			}
		}
		
		/// <summary>
		/// Recreating the container window gives it a new handle, so a present control is
		/// reparented onto it once the base has built the window.
		/// </summary>
		protected override void CreateWnd()
		{
			base.CreateWnd();
			if ((object) this.FControl != null) this.AttachControl();
		}
		
		/// <summary>
		/// Returns an empty string when no control is attached.
		/// </summary>
		protected internal string GetControlText()
		{
			string result = "";
			if ((object) this.FControl != null) result = this.FControl.Text;
			return result;
		}
		
		/// <summary>
		/// Ignored when no control is attached, and the value is not kept for a later control.
		/// </summary>
		protected internal void SetControlText([In] string Value)
		{
			if ((object) this.FControl != null) this.FControl.Text = Value;
		}

		/// <summary>
		/// Runs when the control moves or resizes itself. The container shifts by the control's
		/// offset and takes its size, then the control goes back to (0,0) and fills the container.
		/// For example, a container at (10,20) whose control moved to (5,3) with size 120x40 ends
		/// at (15,23) sized 120x40, and the control ends at (0,0) sized 120x40.
		/// </summary>
		protected internal void WFCResize(object Sender, System.EventArgs AArgs)
		{
			if ((object) this.FControl != null && FUpdatingBounds == false)
			{
				FUpdatingBounds = true;
				try
				{
					SetBounds(base.Left + this.FControl.Left, base.Top + this.FControl.Top, this.FControl.Width, this.FControl.Height);
					this.FControl.SetBounds(0, 0, base.Width, base.Height);
				}
				finally
				{
					FUpdatingBounds = false;
				}
			}
		}
		
		/// <summary>
		/// Pulls the control's Enabled state into the container; the flag stops CMEnabledChanged
		/// from writing the value back to the control during this assignment.
		/// </summary>
		protected internal void WFCEnabledChanged(object Sender, System.EventArgs AArgs)
		{
			if ((object) this.FControl != null && FUpdatingEnabled == false)
			{
				FUpdatingEnabled = true;
				try
				{
					base.Enabled = this.FControl.Enabled;
				}
				finally
				{
					FUpdatingEnabled = false;
				}
			}
		}
		
		/// <summary>
		/// Pulls the control's Visible state into the container; the flag stops CMVisibleChanged
		/// from writing the value back to the control during this assignment.
		/// </summary>
		protected internal void WFCVisibleChanged(object Sender, System.EventArgs AArgs)
		{
			if ((object) this.FControl != null && FUpdatingVisible == false)
			{
				FUpdatingVisible = true;
				try
				{
					base.Visible = this.FControl.Visible;
				}
				finally
				{
					FUpdatingVisible = false;
				}
			}
		}
		
		/// <summary>
		/// Starts FHooks as an empty array, lets the container accept child controls, and calls the
		/// virtual Init last, so an override runs before any derived constructor body.
		/// </summary>
		public TNetControlContainer(System.ComponentModel.Component AOwner) : base(AOwner)
		{
			TNetControlContainer instance = this;
			TWndProcHook[] src = new TWndProcHook[0];
			TWndProcHook[] hookArray = instance.FHooks;
			System.Array destinationArray = src;
			if (hookArray != null)
			{
				int num;
				if ((num = hookArray.Length) > 0) num = 0;
				if (num > 0) System.Array.Copy(hookArray, destinationArray, num);
			}
			instance.FHooks = src;
			base.ControlStyle |= TControlStyle.csAcceptsControls;
			this.Init();
		}
		
		/// <summary>
		/// Parent is assigned only after the base construction and Init have finished.
		/// </summary>
		public TNetControlContainer(System.ComponentModel.Component AOwner, TWinControl AParent) : this(AOwner)
		{
			this.Parent = AParent;
		}
		
		/// <summary>
		/// One control serves as both owner and parent; it is passed to the owner constructor as a
		/// Component.
		/// </summary>
		public TNetControlContainer(TWinControl AOwnerAndParent) : this(AOwnerAndParent as System.ComponentModel.Component)
		{
			this.Parent = AOwnerAndParent;
		}
		
		/// <summary>
		/// Assigning null through Control runs SetControl's detach path, which removes the event
		/// handlers and frees the hooks before the base dispose. Disposed_ makes any later call do
		/// nothing.
		/// </summary>
		public override void Dispose()
		{
			if (!Disposed_)
			{
				Control = null;
				base.Dispose();
				Disposed_ = true;
			}
		}
		
		/// <summary>
		/// Pushes the container's Enabled state to the control unless the change came from
		/// WFCEnabledChanged; the base handler runs in every case.
		/// </summary>
		[MessageMethod(45068)]
		public virtual void CMEnabledChanged(ref TMessage Message)
		{
			if ((object) this.FControl != null && FUpdatingEnabled == false)
			{
				FUpdatingEnabled = true;
				try
				{
					FControl.Enabled = base.Enabled;
				}
				finally
				{
					FUpdatingEnabled = false;
				}
			}
			base.CMEnabledChanged(ref Message);
		}

		/// <summary>
		/// Pushes the container's Visible state to the control unless the change came from
		/// WFCVisibleChanged; the base handler runs in every case.
		/// </summary>
		[MessageMethod(45067)]
		public virtual void CMVisibleChanged(ref TMessage Message)
		{
			if ((object) this.FControl != null && FUpdatingVisible == false)
			{
				FUpdatingVisible = true;
				try
				{
					FControl.Visible = base.Visible;
				}
				finally
				{
					FUpdatingVisible = false;
				}
			}
			base.CMVisibleChanged(ref Message);
		}
		
		/// <summary>
		/// When the message carries a nonzero device context and a control is attached, the control
		/// draws into that context. A WinForms message with code 791, the context as wParam and 22
		/// as lParam is handed straight to the control's WindowTarget. Otherwise the base painting
		/// runs.
		/// </summary>
		[MessageMethod(0xF)]
		public virtual void WMPaint(ref TWMPaint Message)
		{
			if ((Message.DC != 0) && (object) FControl != null)
			{
				System.Windows.Forms.Message m = System.Windows.Forms.Message.Create(FControl.Handle, 791, (IntPtr) ((int) Message.DC), (IntPtr) 22);
				FControl.WindowTarget.OnMessage(ref m);
			}
			else base.WMPaint(ref Message);
		}
		
		/// <summary>
		/// Hidden from the property browser; reads and writes go through the virtual GetControl and
		/// SetControl.
		/// </summary>
		[Browsable(false)]
		public System.Windows.Forms.Control Control
		{
			get
			{
				return this.GetControl();
			}
			set
			{
				this.SetControl(value);
			}
		}
		
		/// <summary>
		/// Reads and writes the hosted control's Text; while no control is attached, reads give an
		/// empty string and writes are dropped.
		/// </summary>
		[Browsable(true)]
		public string ControlText
		{
			get
			{
				return this.GetControlText();
			}
			[param: In]
			set
			{
				this.SetControlText(value);
			}
		}
		
		/// <summary>
		/// Republishes the inherited property as browsable. DefaultValue tells the designer which
		/// value counts as unchanged and is therefore not serialised; the same holds for the
		/// similar properties below.
		/// </summary>
		[Browsable(true)]
		[DefaultValueAttribute((short) 0)]
		public TAlign Align
		{
			get
			{
				return base.Align;
			}
			set
			{
				base.Align = value;
			}
		}
		
		/// <summary>
		/// These get_, set_ and stored_ methods forward straight to the inherited Anchors members;
		/// stored_Anchors returns the base result unchanged.
		/// </summary>
		public TAnchors get_Anchors()
		{
			return base.Anchors;
		}
		
		public void set_Anchors(TAnchors Value)
		{
			base.Anchors = Value;
		}
		
		public bool stored_Anchors()
		{
			return base.stored_Anchors();
		}

		[DefaultValueAttribute((short) 0)]
		[Browsable(true)]
		public TDragKind DragKind
		{
			get
			{
				return base.DragKind;
			}
			set
			{
				base.DragKind = value;
			}
		}
		
		[DefaultValueAttribute((short) (-12))]
		[Browsable(true)]
		public TCursor DragCursor
		{
			get
			{
				return base.DragCursor;
			}
			set
			{
				base.DragCursor = value;
			}
		}
		
		[DefaultValueAttribute((short) 0)]
		[Browsable(true)]
		public TDragMode DragMode
		{
			get
			{
				return base.DragMode;
			}
			set
			{
				base.DragMode = value;
			}
		}
		
		[Browsable(true)]
		public TPopupMenu PopupMenu
		{
			get
			{
				return base.PopupMenu;
			}
			set
			{
				base.PopupMenu = value;
			}
		}
		
		/// <summary>
		/// These get_, set_ and stored_ methods forward straight to the inherited Visible members,
		/// so CMVisibleChanged still reacts to writes made through them.
		/// </summary>
		public bool get_Visible()
		{
			return base.Visible;
		}
		
		public void set_Visible(bool Value)
		{
			base.Visible = Value;
		}
		
		public bool stored_Visible()
		{
			return base.stored_Visible();
		}
		
		/// <summary>
		/// MethodImplOptions.Synchronized makes each of these event accessors hold a lock on this
		/// instance for the duration of the call. Apart from that, every get_ and set_ pair below
		/// only forwards to the inherited event property or accessor.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TAlignInsertBeforeEvent get_OnAlignInsertBefore()
		{
			return base.OnAlignInsertBefore;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnAlignInsertBefore(TAlignInsertBeforeEvent Value)
		{
			base.OnAlignInsertBefore = Value;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TAlignPositionEvent get_OnAlignPosition()
		{
			return base.OnAlignPosition;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnAlignPosition(TAlignPositionEvent Value)
		{
			base.OnAlignPosition = Value;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TDockDropEvent get_OnDockDrop()
		{
			return base.OnDockDrop;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnDockDrop(TDockDropEvent Value)
		{
			base.OnDockDrop = Value;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TDockOverEvent get_OnDockOver()
		{
			return base.OnDockOver;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnDockOver(TDockOverEvent Value)
		{
			base.OnDockOver = Value;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnEnter()
		{
			return base.get_OnEnter();
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnEnter(TNotifyEvent Value)
		{
			base.set_OnEnter(Value);
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnExit()
		{
			return base.get_OnExit();
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnExit(TNotifyEvent Value)
		{
			base.set_OnExit(Value);
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TGetSiteInfoEvent get_OnGetSiteInfo()
		{
			return base.OnGetSiteInfo;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnGetSiteInfo(TGetSiteInfoEvent Value)
		{
			base.OnGetSiteInfo = Value;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TKeyEvent get_OnKeyDown()
		{
			return base.get_OnKeyDown();
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnKeyDown(TKeyEvent Value)
		{
			base.set_OnKeyDown(Value);
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TKeyPressEvent get_OnKeyPress()
		{
			return base.get_OnKeyPress();
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnKeyPress(TKeyPressEvent Value)
		{
			base.set_OnKeyPress(Value);
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TKeyEvent get_OnKeyUp()
		{
			return base.get_OnKeyUp();
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnKeyUp(TKeyEvent Value)
		{
			base.set_OnKeyUp(Value);
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TUnDockEvent get_OnUnDock()
		{
			return base.OnUnDock;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnUnDock(TUnDockEvent Value)
		{
			base.OnUnDock = Value;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TCanResizeEvent get_OnCanResize()
		{
			return base.OnCanResize;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnCanResize(TCanResizeEvent Value)
		{
			base.OnCanResize = Value;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnClick()
		{
			return base.get_OnClick();
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnClick(TNotifyEvent Value)
		{
			base.set_OnClick(Value);
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public bool stored_OnClick()
		{
			return base.stored_OnClick();
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TConstrainedResizeEvent get_OnConstrainedResize()
		{
			return base.OnConstrainedResize;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnConstrainedResize(TConstrainedResizeEvent Value)
		{
			base.OnConstrainedResize = Value;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TContextPopupEvent get_OnContextPopup()
		{
			return base.get_OnContextPopup();
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnContextPopup(TContextPopupEvent Value)
		{
			base.set_OnContextPopup(Value);
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnDblClick()
		{
			return base.get_OnDblClick();
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnDblClick(TNotifyEvent Value)
		{
			base.set_OnDblClick(Value);
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TDragDropEvent get_OnDragDrop()
		{
			return base.get_OnDragDrop();
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnDragDrop(TDragDropEvent Value)
		{
			base.set_OnDragDrop(Value);
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TDragOverEvent get_OnDragOver()
		{
			return base.get_OnDragOver();
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnDragOver(TDragOverEvent Value)
		{
			base.set_OnDragOver(Value);
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TEndDragEvent get_OnEndDock()
		{
			return base.get_OnEndDock();
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnEndDock(TEndDragEvent Value)
		{
			base.set_OnEndDock(Value);
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TEndDragEvent get_OnEndDrag()
		{
			return base.get_OnEndDrag();
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnEndDrag(TEndDragEvent Value)
		{
			base.set_OnEndDrag(Value);
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TMouseEvent get_OnMouseDown()
		{
			return base.get_OnMouseDown();
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnMouseDown(TMouseEvent Value)
		{
			base.set_OnMouseDown(Value);
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TMouseMoveEvent get_OnMouseMove()
		{
			return base.get_OnMouseMove();
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnMouseMove(TMouseMoveEvent Value)
		{
			base.set_OnMouseMove(Value);
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TMouseEvent get_OnMouseUp()
		{
			return base.get_OnMouseUp();
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnMouseUp(TMouseEvent Value)
		{
			base.set_OnMouseUp(Value);
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TMouseWheelEvent get_OnMouseWheel()
		{
			return base.OnMouseWheel;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnMouseWheel(TMouseWheelEvent Value)
		{
			base.OnMouseWheel = Value;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TMouseWheelUpDownEvent get_OnMouseWheelDown()
		{
			return base.OnMouseWheelDown;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnMouseWheelDown(TMouseWheelUpDownEvent Value)
		{
			base.OnMouseWheelDown = Value;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TMouseWheelUpDownEvent get_OnMouseWheelUp()
		{
			return base.OnMouseWheelUp;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnMouseWheelUp(TMouseWheelUpDownEvent Value)
		{
			base.OnMouseWheelUp = Value;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnResize()
		{
			return base.OnResize;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnResize(TNotifyEvent Value)
		{
			base.OnResize = Value;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TStartDockEvent get_OnStartDock()
		{
			return base.get_OnStartDock();
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnStartDock(TStartDockEvent Value)
		{
			base.set_OnStartDock(Value);
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TStartDragEvent get_OnStartDrag()
		{
			return base.get_OnStartDrag();
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnStartDrag(TStartDragEvent Value)
		{
			base.set_OnStartDrag(Value);
		}
		
		/// <summary>
		/// The bevel and border properties are forwarded unchanged; [param: In] on a setter only
		/// marks the value parameter's marshalling direction and does not alter the assignment.
		/// </summary>
		[Browsable(true)]
		[DefaultValueAttribute((short) 15)]
		public TBevelEdges BevelEdges
		{
			get
			{
				return base.BevelEdges;
			}
			[param: In]
			set
			{
				base.BevelEdges = value;
			}
		}
		
		[DefaultValueAttribute((short) 2)]
		[Browsable(true)]
		public TBevelCut BevelInner
		{
			get
			{
				return base.BevelInner;
			}
			[param: In]
			set
			{
				base.BevelInner = value;
			}
		}
		
		[DefaultValueAttribute((short) 1)]
		[Browsable(true)]
		public TBevelCut BevelOuter
		{
			get
			{
				return base.BevelOuter;
			}
			[param: In]
			set
			{
				base.BevelOuter = value;
			}
		}
		
		[Browsable(true)]
		[DefaultValueAttribute((short) 0)]
		public TBevelKind BevelKind
		{
			get
			{
				return base.BevelKind;
			}
			[param: In]
			set
			{
				base.BevelKind = value;
			}
		}
		
		[Browsable(true)]
		[DefaultValueAttribute((int) 1)]
		public TBevelWidth BevelWidth
		{
			get
			{
				return base.BevelWidth;
			}
			[param: In]
			set
			{
				base.BevelWidth = value;
			}
		}
		
		[DefaultValueAttribute((int) 0)]
		[Browsable(true)]
		public TBorderWidth BorderWidth
		{
			get
			{
				return base.BorderWidth;
			}
			set
			{
				base.BorderWidth = value;
			}
		}
		
		/// <summary>
		/// Forces the type initializer of Elrevia.Vcl.Units.NetControlContainer to run before this
		/// class is first used.
		/// </summary>
		static TNetControlContainer()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.NetControlContainer).TypeHandle
				);
		}
	}
}

namespace Elrevia.Vcl.NetControl
{
	using Elrevia.Delphi.System;
	using Elrevia.Vcl.Classes;
	using Elrevia.Vcl.Controls;
	using Elrevia.Vcl.Graphics;
	using Elrevia.Vcl.Menus;
	using Elrevia.Vcl.NetControlContainer;
	using Elrevia.Vcl.Windows;
	using System.ComponentModel;

	public partial class TNetControl : TNetControlContainer
	{
		/// <summary>
		/// Created in Init during base construction, so it exists before any TNetControl
		/// constructor body runs; callers read it through Activator.
		/// </summary>
		internal TNetControlActivator FActivator;
		
		/// <summary>
		/// Handles the activator's OnActivate event and does not read the ai argument. The
		/// activator's control is assigned through Control, which runs the full SetControl
		/// sequence, and a null result clears any current control. In the designer, an attached
		/// control with null or empty Text gets the component's Name as its text, which then shows
		/// through ControlText.
		/// </summary>
		internal void DoAfterLoaded(object ai)
		{
			Control = FActivator.Control;
			if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0) if (Control != null && string.IsNullOrEmpty(Control.Text)) Control.Text = base.Name;
		}
		
		/// <summary>
		/// Runs from the TNetControlContainer constructor, so the activator is wired to
		/// DoAfterLoaded before any owner-and-parent constructor assigns Parent.
		/// </summary>
		protected internal override void Init()
		{
			FActivator = new TNetControlActivator(this);
			FActivator.set_OnActivate(new TNotifyEvent(this.DoAfterLoaded));
		}
		
		/// <summary>
		/// None of the three constructors adds a step of its own; the activator comes from Init
		/// during base construction.
		/// </summary>
		public TNetControl(System.ComponentModel.Component AOwner) 
			: base(AOwner)
	{
	}
		
		public TNetControl(System.ComponentModel.Component AOwner, TWinControl AParent) : base(AOwner, AParent)
		{
		}
		
		public TNetControl(TWinControl AOwnerAndParent) : base(AOwnerAndParent)
		{
		}
		
		/// <summary>
		/// Hidden from the property browser and read-only.
		/// </summary>
		[Browsable(false)]
		public TNetControlActivator Activator
		{
			get
			{
				return FActivator;
			}
		}
		
		/// <summary>
		/// Forces the type initializer of Elrevia.Vcl.Units.NetControl to run before this class is
		/// first used.
		/// </summary>
		static TNetControl()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.NetControl).TypeHandle
				);
		}
	}
}
