/*
 * Implements a configurable task-dialog component. The constructor creates the owned button and
 * radio-button collections, icons and progress bar, and the properties store text, flags and icons
 * in fields. Execute clears the modal result and hands off to DoExecute. The DoOn* methods are the
 * callback side: each checks for an assigned handler, records the triggering state (clicked
 * button, radio button, link, expanded state) in fields that read-only properties expose, and then
 * invokes the handler. Component, persistence and class-reference members forward to shared helper
 * classes, and Dispose frees the owned objects once.
 */
namespace Elrevia.Vcl.Dialogs
{
	using System;
	using System.ComponentModel;
	using System.Reflection;
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;
	[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Dialogs")]
	public partial class TCustomTaskDialog : System.ComponentModel.Component, System.IDisposable, Elrevia.Vcl.IComponentLifecycle, Elrevia.Vcl.IPersistentMembers
	{
		/// <summary>
		/// A different collection is passed to FButtons.Assign rather than stored, so FButtons
		/// stays the object the constructor created and Dispose frees. Passing FButtons itself is
		/// skipped, so it is never assigned onto itself.
		/// </summary>
		internal void SetButtons([In] TTaskDialogButtons Value)
		{
			if (!object.Equals(Value, FButtons))
			{
				FButtons.Assign(Value);
			}
		}

		/// <summary>
		/// Same pattern as SetButtons for the radio-button collection: FRadioButtons keeps its
		/// identity, and self-assignment is skipped.
		/// </summary>
		internal void SetRadioButtons([In] TTaskDialogButtons Value)
		{
			if (!object.Equals(Value, FRadioButtons))
			{
				FRadioButtons.Assign(Value);
			}
		}

		/// <summary>
		/// Keeps FCustomFooterIcon as the icon object the constructor created and Dispose frees. A
		/// different icon is handed to its Assign, and the same icon is ignored.
		/// </summary>
		internal void SetCustomFooterIcon([In] TIcon Value)
		{
			if (!object.Equals(Value, FCustomFooterIcon))
			{
				FCustomFooterIcon.Assign(Value);
			}
		}

		/// <summary>
		/// Same pattern as SetCustomFooterIcon, applied to the main icon.
		/// </summary>
		internal void SetCustomMainIcon([In] TIcon Value)
		{
			if (!object.Equals(Value, FCustomMainIcon))
			{
				FCustomMainIcon.Assign(Value);
			}
		}

		/// <summary>
		/// CanClose is passed by reference so the handler can change it and the caller sees the new
		/// value.
		/// </summary>
		protected virtual void DoOnButtonClicked(int AModalResult, ref bool CanClose)
		{
			if (FOnButtonClicked != null)
			{
				// Records the clicked item before the handler runs, so the handler can read it
				// through Button. The lookup is by modal result, and the as cast yields null when
				// FindButton returns null or an object that is not a TTaskDialogButtonItem.
				// FButton is refreshed only when a handler is assigned.
				FButton = FButtons.FindButton((TModalResult)AModalResult) as TTaskDialogButtonItem;
				FOnButtonClicked(this, (TModalResult)AModalResult, ref CanClose);
			}
		}
    
		/// <summary>
		/// Raises OnDialogConstructed and does nothing when no handler is assigned; the created,
		/// destroyed and navigated notifications below follow the same shape.
		/// </summary>
		protected virtual void DoOnDialogContructed()
		{
			if (FOnDialogConstructed != null)
			{
				FOnDialogConstructed(this);
			}
		}
    
		protected virtual void DoOnDialogCreated()
		{
			if (FOnDialogCreated != null)
			{
				FOnDialogCreated(this);
			}
		}
    
		protected virtual void DoOnDialogDestroyed()
		{
			if (FOnDialogDestroyed != null)
			{
				FOnDialogDestroyed(this);
			}
		}

		/// <summary>
		/// FExpanded is written only inside the handler check, so Expanded tracks toggles only
		/// while OnExpanded is assigned. The handler reads the new state through Expanded.
		/// </summary>
		protected virtual void DoOnExpandButtonClicked(bool Expanded)
		{
			if (FOnExpanded != null)
			{
				FExpanded = Expanded;
				FOnExpanded(this);
			}
		}
    
		/// <summary>
		/// A HelpContext of 0 means no help is requested at all.
		/// </summary>
		protected virtual void DoOnHelp()
		{
			if (FHelpContext != 0)
			{
				// Failures from the application help call are caught and shown in a message box
				// instead of propagating to the caller of DoOnHelp.
				try
				{
					Vcl.Units.Forms.Application.HelpContext((THelpContext)FHelpContext);
				}
				catch (System.Exception E)
				{
					ShowHelpException(E);
				}
			}
		}
    
		/// <summary>
		/// Stores the clicked link before the handler runs so the handler reads it from URL. As
		/// with Expanded, URL is left unchanged when no handler is assigned.
		/// </summary>
		protected virtual void DoOnHyperlinkClicked([In] string AURL)
		{
			if (FOnHyperlinkClicked != null)
			{
				FURL = AURL;
				FOnHyperlinkClicked(this);
			}
		}
    
		protected virtual void DoOnNavigated()
		{
			if (FOnNavigated != null)
			{
				FOnNavigated(this);
			}
		}

		/// <summary>
		/// ButtonID is cast to TModalResult only because FindButton takes that type. RadioButton
		/// becomes null if nothing of type TTaskDialogRadioButtonItem comes back.
		/// </summary>
		protected virtual void DoOnRadioButtonClicked(int ButtonID)
		{
			if (FOnRadioButtonClicked != null)
			{
				FRadioButton = FRadioButtons.FindButton((TModalResult)ButtonID) as TTaskDialogRadioButtonItem;
				FOnRadioButtonClicked(this);
			}
		}
    
		/// <summary>
		/// Reset is by reference so the handler can set it and the caller sees the change;
		/// TickCount is passed through unchanged.
		/// </summary>
		protected virtual void DoOnTimer(uint TickCount, ref bool Reset)
		{
			if (FOnTimer != null)
			{
				FOnTimer(this, TickCount, ref Reset);
			}
		}
		
		/// <summary>
		/// Shows E in a modal message box owned by the dialog handle and titled with the
		/// application title. It uses the OK button and hand icon, plus right-to-left reading when
		/// the application uses it.
		/// </summary>
		protected virtual void ShowHelpException(System.Exception E)
		{
			int Flags = Elrevia.Vcl.Units.Windows.MB_OK | Elrevia.Vcl.Units.Windows.MB_ICONHAND;
			if (Elrevia.Vcl.Units.Forms.Application.UseRightToLeftReading())
			{
				Flags = Flags | Elrevia.Vcl.Units.Windows.MB_RTLREADING;
			}
			string Msg = E.Message;
			// With the standard GetBaseException, which returns the innermost exception of the
			// InnerException chain, E advances at most once and the next pass breaks because E is
			// its own base. Msg takes the innermost message if it is non-empty and otherwise keeps
			// the outer one. For example, an outer "Help failed" wrapping "File not found" gives
			// Msg "File not found".
			while (true)
			{
				System.Exception E1 = E.GetBaseException();
				if (!object.Equals(E1, E))
				{
					E = E1;
					if (string.Compare(E.Message, "") != 0)
					{
						Msg = E.Message;
					}
				}
				else
				{
					break;
				}
			}
			// An empty message is shown as it is. A non-empty one gets a trailing period when its
			// last character's code is above '.', so "File not found" becomes "File not found.",
			// while text ending in '.' or '!' is left unchanged.
			if (string.Compare(Msg, "") != 0)
			{
				if (Msg[(Msg != null) ? (Msg.Length - 1) : 0] > '.')
				{
					Msg = Msg + ".";
				}
			}
			Elrevia.Vcl.Units.Windows.MessageBox(FHandle, Msg, Elrevia.Vcl.Units.Forms.Application.Title, (uint)Flags);
		}

		/// <summary>
		/// Forces the static constructor of Units.Dialogs to run before any TCustomTaskDialog is
		/// used, so that unit's static state is initialized first.
		/// </summary>
		static TCustomTaskDialog()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.Dialogs).TypeHandle);
		}
		
		/// <summary>
		/// TComponentHelper.Create is called with AOwner before any owned object is built. Defaults
		/// are OK and Cancel common buttons with OK as default, cancellation allowed, footer icon
		/// 0, main icon 3 and no window handle. Each of the five objects created here is freed in
		/// Dispose.
		/// </summary>
		public TCustomTaskDialog(System.ComponentModel.Component AOwner) : base()
		{
			TComponentHelper.Create(this, AOwner);
			// The two collections are built the same way and differ only in the item-kind class
			// reference passed to them.
			FButtons = new TTaskDialogButtons(this, TTaskDialogButtonItem.ButtonItemKind.sharedInstance);
			FCommonButtons = TTaskDialogCommonButtons.tcbOk | TTaskDialogCommonButtons.tcbCancel;
			FCustomFooterIcon = new TIcon();
			FCustomMainIcon = new TIcon();
			FDefaultButton = TTaskDialogCommonButton.tcbOk;
			FFlags = TTaskDialogFlags.tfAllowDialogCancellation;
			FFooterIcon = (TTaskDialogIcon)0;
			FHandle = IntPtr.Zero;
			FMainIcon = (TTaskDialogIcon)3;
			FProgressBar = new TTaskDialogProgressBar(this);
			FRadioButtons = new TTaskDialogButtons(this, TTaskDialogRadioButtonItem.RadioButtonItemKind.sharedInstance);
		}

		/// <summary>
		/// The Disposed_ flag makes repeat calls do nothing. The owned collections, icons and
		/// progress bar are freed before base.Dispose, and the flag is set last.
		/// </summary>
		public virtual void Dispose()
		{
			if ((!Disposed_))
			{
				FButtons.Free();
				FCustomFooterIcon.Free();
				FCustomMainIcon.Free();
				// Frees whatever object FProgressBar holds at this point, including one assigned
				// through the ProgressBar setter.
				FProgressBar.Free();
				FRadioButtons.Free();
				base.Dispose();
				Disposed_ = true;
			}
		}
    
		/// <summary>
		/// Clears ModalResult to 0 before DoExecute runs and returns DoExecute's result unchanged.
		/// </summary>
		public virtual bool Execute([THandle] IntPtr ParentWnd)
		{
			FModalResult = (TModalResult)0;
			bool Result = DoExecute(ParentWnd);
			return Result;
		}
		
		/// <summary>
		/// Writable directly, and also overwritten by DoOnButtonClicked whenever a click reaches an
		/// assigned handler.
		/// </summary>
		[Browsable(false)]
		public TTaskDialogButtonItem Button
		{
			get
			{
				TTaskDialogButtonItem Result = FButton;
				return Result;
			}
			set
			{
				FButton = value;
			}
		}
    
		/// <summary>
		/// The setter goes through SetButtons, so the existing FButtons object is kept and the new
		/// value is passed to its Assign.
		/// </summary>
		[Browsable(false)]
		public TTaskDialogButtons Buttons
		{
			get
			{
				TTaskDialogButtons Result = FButtons;
				return Result;
			}
			[param: In]
			set
			{
				SetButtons(value);
			}
		}
    
		[Browsable(false)]
		public string Caption
		{
			get
			{
				string Result = FCaption;
				return Result;
			}
			set
			{
				FCaption = value;
			}
		}
    
		[Browsable(false)]
		public TTaskDialogCommonButtons CommonButtons
		{
			get
			{
				TTaskDialogCommonButtons Result = FCommonButtons;
				return Result;
			}
			set
			{
				FCommonButtons = value;
			}
		}
    
		/// <summary>
		/// The setter goes through SetCustomFooterIcon, so the getter keeps returning the same icon
		/// object after an assignment.
		/// </summary>
		[Browsable(false)]
		public TIcon CustomFooterIcon
		{
			get
			{
				TIcon Result = FCustomFooterIcon;
				return Result;
			}
			[param: In]
			set
			{
				SetCustomFooterIcon(value);
			}
		}
    
		[Browsable(false)]
		public TIcon CustomMainIcon
		{
			get
			{
				TIcon Result = FCustomMainIcon;
				return Result;
			}
			[param: In]
			set
			{
				SetCustomMainIcon(value);
			}
		}
    
		[Browsable(false)]
		public TTaskDialogCommonButton DefaultButton
		{
			get
			{
				TTaskDialogCommonButton Result = FDefaultButton;
				return Result;
			}
			set
			{
				FDefaultButton = value;
			}
		}
    
		[Browsable(false)]
		public string ExpandButtonCaption
		{
			get
			{
				string Result = FExpandButtonCaption;
				return Result;
			}
			set
			{
				FExpandButtonCaption = value;
			}
		}
    
		/// <summary>
		/// Read-only; it is updated only by DoOnExpandButtonClicked while an OnExpanded handler is
		/// assigned.
		/// </summary>
		[Browsable(false)]
		public bool Expanded
		{
			get
			{
				bool Result = FExpanded;
				return Result;
			}
		}

		/// <summary>
		/// Like Flags, FooterIcon, FooterText, MainIcon, Text and Title, this setter goes through
		/// its Set method instead of writing the field directly.
		/// </summary>
		[Browsable(false)]
		public string ExpandedText
		{
			get
			{
				string Result = FExpandedText;
				return Result;
			}
			[param: In]
			set
			{
				SetExpandedText(value);
			}
		}
    
		[Browsable(false)]
		public TTaskDialogFlags Flags
		{
			get
			{
				TTaskDialogFlags Result = FFlags;
				return Result;
			}
			[param: In]
			set
			{
				SetFlags(value);
			}
		}
    
		[Browsable(false)]
		public TTaskDialogIcon FooterIcon
		{
			get
			{
				TTaskDialogIcon Result = FFooterIcon;
				return Result;
			}
			[param: In]
			set
			{
				SetFooterIcon(value);
			}
		}
    
		[Browsable(false)]
		public string FooterText
		{
			get
			{
				string Result = FFooterText;
				return Result;
			}
			[param: In]
			set
			{
				SetFooterText(value);
			}
		}
    
		/// <summary>
		/// Read-only native handle; the constructor sets it to IntPtr.Zero. ShowHelpException uses
		/// it as the owner of its message box.
		/// </summary>
		[THandle]
		[Browsable(false)]
		public IntPtr Handle
		{
			[return: THandle]
			get
			{
				IntPtr Result = FHandle;
				return Result;
			}
		}
    
		/// <summary>
		/// Zero disables DoOnHelp; any other value is passed to Application.HelpContext.
		/// </summary>
		[Browsable(false)]
		public int HelpContext
		{
			get
			{
				int Result = FHelpContext;
				return Result;
			}
			set
			{
				FHelpContext = value;
			}
		}
    
		[Browsable(false)]
		public TTaskDialogIcon MainIcon
		{
			get
			{
				TTaskDialogIcon Result = FMainIcon;
				return Result;
			}
			[param: In]
			set
			{
				SetMainIcon(value);
			}
		}
    
		/// <summary>
		/// Execute resets this to 0 at the start of every run.
		/// </summary>
		[Browsable(false)]
		public TModalResult ModalResult
		{
			get
			{
				TModalResult Result = FModalResult;
				return Result;
			}
			set
			{
				FModalResult = value;
			}
		}
    
		/// <summary>
		/// Unlike Buttons, this setter replaces the reference itself, so Dispose frees the
		/// replacement rather than the constructor's object.
		/// </summary>
		[Browsable(false)]
		public TTaskDialogProgressBar ProgressBar
		{
			get
			{
				TTaskDialogProgressBar Result = FProgressBar;
				return Result;
			}
			set
			{
				FProgressBar = value;
			}
		}
    
		/// <summary>
		/// Read-only; it is set by DoOnRadioButtonClicked only while OnRadioButtonClicked has a
		/// handler.
		/// </summary>
		[Browsable(false)]
		public TTaskDialogRadioButtonItem RadioButton
		{
			get
			{
				TTaskDialogRadioButtonItem Result = FRadioButton;
				return Result;
			}
		}
    
		[Browsable(false)]
		public TTaskDialogButtons RadioButtons
		{
			get
			{
				TTaskDialogButtons Result = FRadioButtons;
				return Result;
			}
			[param: In]
			set
			{
				SetRadioButtons(value);
			}
		}
    
		[Browsable(false)]
		public string Text
		{
			get
			{
				string Result = FText;
				return Result;
			}
			[param: In]
			set
			{
				SetText(value);
			}
		}
    
		[Browsable(false)]
		public string Title
		{
			get
			{
				string Result = FTitle;
				return Result;
			}
			[param: In]
			set
			{
				SetTitle(value);
			}
		}
    
		/// <summary>
		/// Read-only; it holds the last link passed to DoOnHyperlinkClicked while
		/// OnHyperlinkClicked had a handler.
		/// </summary>
		[Browsable(false)]
		public string URL
		{
			get
			{
				string Result = FURL;
				return Result;
			}
		}
    
		[Browsable(false)]
		public string VerificationText
		{
			get
			{
				string Result = FVerificationText;
				return Result;
			}
			set
			{
				FVerificationText = value;
			}
		}

		/// <summary>
		/// Synchronized locks on this instance, so reads and writes of the handler field are
		/// serialized with the event accessors.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TTaskDlgClickEvent get_OnButtonClicked()
		{
			TTaskDlgClickEvent Result = FOnButtonClicked;
			return Result;
		}
    
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnButtonClicked(TTaskDlgClickEvent Value)
		{
			FOnButtonClicked = Value;
		}
    
		/// <summary>
		/// Each event holds a single delegate. Add replaces any previous handler rather than
		/// combining with it, and remove clears the field only when given an equal delegate,
		/// ignoring any other value. Every event below repeats this pattern.
		/// </summary>
		[Browsable(false)]
		public event TTaskDlgClickEvent OnButtonClicked
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnButtonClicked(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				// Delegate equality compares target and method, so an equal but distinct delegate
				// instance also clears the handler.
				if (get_OnButtonClicked() == value) set_OnButtonClicked(null);
			}
		}

		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnDialogConstructed()
		{
			TNotifyEvent Result = FOnDialogConstructed;
			return Result;
		}
    
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnDialogConstructed(TNotifyEvent Value)
		{
			FOnDialogConstructed = Value;
		}
    
		[Browsable(false)]
		public event TNotifyEvent OnDialogConstructed
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnDialogConstructed(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if (get_OnDialogConstructed() == value) set_OnDialogConstructed(null);
			}
		}

		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnDialogCreated()
		{
			TNotifyEvent Result = FOnDialogCreated;
			return Result;
		}
    
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnDialogCreated(TNotifyEvent Value)
		{
			FOnDialogCreated = Value;
		}
    
		[Browsable(false)]
		public event TNotifyEvent OnDialogCreated
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnDialogCreated(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if (get_OnDialogCreated() == value) set_OnDialogCreated(null);
			}
		}

		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnDialogDestroyed()
		{
			TNotifyEvent Result = FOnDialogDestroyed;
			return Result;
		}
    
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnDialogDestroyed(TNotifyEvent Value)
		{
			FOnDialogDestroyed = Value;
		}
    
		[Browsable(false)]
		public event TNotifyEvent OnDialogDestroyed
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnDialogDestroyed(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if (get_OnDialogDestroyed() == value) set_OnDialogDestroyed(null);
			}
		}

		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnExpanded()
		{
			TNotifyEvent Result = FOnExpanded;
			return Result;
		}
    
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnExpanded(TNotifyEvent Value)
		{
			FOnExpanded = Value;
		}
    
		[Browsable(false)]
		public event TNotifyEvent OnExpanded
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnExpanded(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if (get_OnExpanded() == value) set_OnExpanded(null);
			}
		}

		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnHyperlinkClicked()
		{
			TNotifyEvent Result = FOnHyperlinkClicked;
			return Result;
		}
    
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnHyperlinkClicked(TNotifyEvent Value)
		{
			FOnHyperlinkClicked = Value;
		}
    
		[Browsable(false)]
		public event TNotifyEvent OnHyperlinkClicked
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnHyperlinkClicked(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if (get_OnHyperlinkClicked() == value) set_OnHyperlinkClicked(null);
			}
		}

		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnNavigated()
		{
			TNotifyEvent Result = FOnNavigated;
			return Result;
		}
    
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnNavigated(TNotifyEvent Value)
		{
			FOnNavigated = Value;
		}
    
		[Browsable(false)]
		public event TNotifyEvent OnNavigated
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnNavigated(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if (get_OnNavigated() == value) set_OnNavigated(null);
			}
		}
    
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnRadioButtonClicked()
		{
			TNotifyEvent Result = FOnRadioButtonClicked;
			return Result;
		}
    
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnRadioButtonClicked(TNotifyEvent Value)
		{
			FOnRadioButtonClicked = Value;
		}
    
		[Browsable(false)]
		public event TNotifyEvent OnRadioButtonClicked
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnRadioButtonClicked(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if (get_OnRadioButtonClicked() == value) set_OnRadioButtonClicked(null);
			}
		}

		
		/// <summary>
		/// The timer event uses its own delegate type because DoOnTimer passes a tick count and a
		/// by-reference reset flag.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TTaskDlgTimerEvent get_OnTimer()
		{
			TTaskDlgTimerEvent Result = FOnTimer;
			return Result;
		}
    
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnTimer(TTaskDlgTimerEvent Value)
		{
			FOnTimer = Value;
		}
    
		[Browsable(false)]
		public event TTaskDlgTimerEvent OnTimer
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnTimer(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if (get_OnTimer() == value) set_OnTimer(null);
			}
		}

		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnVerificationClicked()
		{
			TNotifyEvent Result = FOnVerificationClicked;
			return Result;
		}
    
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnVerificationClicked(TNotifyEvent Value)
		{
			FOnVerificationClicked = Value;
		}
    
		[Browsable(false)]
		public event TNotifyEvent OnVerificationClicked
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnVerificationClicked(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if (get_OnVerificationClicked() == value) set_OnVerificationClicked(null);
			}
		}
		// Component
		[return: TComponentName]
		protected internal string GetName()
		{
			// From here on, component, persistence and object members forward to TComponentHelper,
			// TPersistentHelper or TObjectHelper, passing this instance.
			return TComponentHelper.GetName(this);
		}

		/// <summary>
		/// get_Name and set_Name hide the inherited members with new and route through GetName and
		/// the virtual SetName, so a subclass override of SetName also applies to set_Name.
		/// </summary>
		[SpecialName]
		[return: TComponentName]
		public new string get_Name()
		{
			string Result = GetName();
			return Result;
		}

		protected internal virtual void SetName([In] [TComponentName] string NewName)
		{
			TComponentHelper.SetName(this, NewName);
		}
    
		/// <summary>
		/// Explicit interface members like this one call the virtual protected method, so code
		/// holding only the interface still reaches subclass overrides.
		/// </summary>
		void Elrevia.Vcl.IComponentLifecycle.SetName(string NewName)
		{
			this.SetName(NewName);
		}

		[SpecialName]
		public new void set_Name([In] [TComponentName] string NewName)
		{
			SetName(NewName);
		}

		public new bool stored_Name()
		{
			return TComponentHelper.stored_Name(this);
		}

		[return: Variant]
		protected internal object GetTag()
		{
			return TComponentHelper.GetTag(this);
		}

		/// <summary>
		/// Hides the inherited Tag with new; both accessors go through GetTag and SetTag, which
		/// read and write through TComponentHelper.
		/// </summary>
		[Variant]
		[Browsable(true)]
		public new object Tag
		{
			[return: Variant]
			get
			{
				object Result = GetTag();
				return Result;
			}
			[param: Variant]
			set
			{
				SetTag(value);
			}
		}

		protected internal new void SetTag([Variant] object Value)
		{
			TComponentHelper.SetTag(this, Value);
		}

		protected internal void ChangeName([In] [TComponentName] string NewName)
		{
			TComponentHelper.ChangeName(this, NewName);
		}

		protected internal virtual void DefineProperties(TFiler Filer)
		{
			TComponentHelper.DefineProperties(this, Filer);
		}
    
		void Elrevia.Vcl.IPersistentMembers.DefineProperties(TFiler Filer)
		{
			this.DefineProperties(Filer);
		}
		
		protected internal virtual void GetChildren(TGetChildProc Proc, System.ComponentModel.Component Root)
		{
			TComponentHelper.GetChildren(this, Proc, Root);
		}
    
		void Elrevia.Vcl.IComponentLifecycle.GetChildren(TGetChildProc Proc, System.ComponentModel.Component Root)
		{
			this.GetChildren(Proc, Root);
		}
				
		protected internal virtual System.ComponentModel.Component GetChildOwner()
		{
			return TComponentHelper.GetChildOwner(this);
		}
    
		System.ComponentModel.Component Elrevia.Vcl.IComponentLifecycle.GetChildOwner()
		{
			System.ComponentModel.Component Result = this.GetChildOwner();
			return Result;
		}

		protected internal virtual System.ComponentModel.Component GetChildParent()
		{
			return TComponentHelper.GetChildParent(this);
		}
    
		System.ComponentModel.Component Elrevia.Vcl.IComponentLifecycle.GetChildParent()
		{
			System.ComponentModel.Component Result = this.GetChildParent();
			return Result;
		}
		
		protected internal virtual System.MarshalByRefObject GetOwner()
		{
			return TComponentHelper.GetOwner(this);
		}
    
		System.MarshalByRefObject Elrevia.Vcl.IPersistentMembers.GetOwner()
		{
			System.MarshalByRefObject Result = this.GetOwner();
			return Result;
		}
				
		protected internal Elrevia.Vcl.TComponentSite GetSiteObject()
		{
			return TComponentHelper.GetSiteObject(this);
		}
		
		protected internal void HandleDisposed(object Sender, System.EventArgs Args)
		{
			TComponentHelper.HandleDisposed(this, Sender, Args);
		}
				
		protected internal virtual void Loaded()
		{
			TComponentHelper.Loaded(this);
		}
    
		void Elrevia.Vcl.IComponentLifecycle.Loaded()
		{
			this.Loaded();
		}

		protected internal virtual void Notification(System.ComponentModel.Component AComponent, TOperation Operation)
		{
			TComponentHelper.Notification(this, AComponent, Operation);
		}
    
		void Elrevia.Vcl.IComponentLifecycle.Notification(System.ComponentModel.Component AComponent, TOperation Operation)
		{
			this.Notification(AComponent, Operation);
		}
		
		protected internal virtual void PaletteCreated()
		{
			TComponentHelper.PaletteCreated(this);
		}
    
		void Elrevia.Vcl.IComponentLifecycle.PaletteCreated()
		{
			this.PaletteCreated();
		}
		
		protected internal virtual void ReadState(TReader Reader)
		{
			TComponentHelper.ReadState(this, Reader);
		}
    
		void Elrevia.Vcl.IComponentLifecycle.ReadState(TReader Reader)
		{
			this.ReadState(Reader);
		}

		protected internal void SetAncestor(bool Value)
		{
			TComponentHelper.SetAncestor(this, Value);
		}
		
		/// <summary>
		/// When SetChildren is omitted it is passed as true.
		/// </summary>
		protected internal void SetDesigning(bool Value, [DefaultParameterValue(true)] bool SetChildren)
		{
			TComponentHelper.SetDesigning(this, Value, SetChildren);
		}
				
		protected internal void SetInline(bool Value)
		{
			TComponentHelper.SetInline(this, Value);
		}
		
		protected internal void SetDesignInstance(bool Value)
		{
			TComponentHelper.SetDesignInstance(this, Value);
		}
		
		protected internal virtual void SetChildOrder(System.ComponentModel.Component Child, int Order)
		{
			TComponentHelper.SetChildOrder(this, Child, Order);
		}
    
		void Elrevia.Vcl.IComponentLifecycle.SetChildOrder(System.ComponentModel.Component Child, int Order)
		{
			this.SetChildOrder(Child, Order);
		}
		
		protected internal virtual void Updating()
		{
			TComponentHelper.Updating(this);
		}
    
		void Elrevia.Vcl.IComponentLifecycle.Updating()
		{
			this.Updating();
		}
		
		protected internal virtual void Updated()
		{
			TComponentHelper.Updated(this);
		}
    
		void Elrevia.Vcl.IComponentLifecycle.Updated()
		{
			this.Updated();
		}
		
		protected internal virtual void ValidateRename(System.ComponentModel.Component AComponent, [In] string CurName, [In] string NewName)
		{
			TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
		}
    
		void Elrevia.Vcl.IComponentLifecycle.ValidateRename(System.ComponentModel.Component AComponent, string CurName, string NewName)
		{
			this.ValidateRename(AComponent, CurName, NewName);
		}
		
		protected internal virtual void ValidateContainer(System.ComponentModel.Component AComponent)
		{
			TComponentHelper.ValidateContainer(this, AComponent);
		}
    
		void Elrevia.Vcl.IComponentLifecycle.ValidateContainer(System.ComponentModel.Component AComponent)
		{
			this.ValidateContainer(AComponent);
		}
		
		protected internal virtual void ValidateInsert(System.ComponentModel.Component AComponent)
		{
			TComponentHelper.ValidateInsert(this, AComponent);
		}
    
		void Elrevia.Vcl.IComponentLifecycle.ValidateInsert(System.ComponentModel.Component AComponent)
		{
			this.ValidateInsert(AComponent);
		}
		
		protected internal virtual void WriteState(TWriter Writer)
		{
			TComponentHelper.WriteState(this, Writer);
		}
    
		void Elrevia.Vcl.IComponentLifecycle.WriteState(TWriter Writer)
		{
			this.WriteState(Writer);
		}
		
		public void DestroyComponents()
		{
			TComponentHelper.DestroyComponents(this);
		}
		
		public void Destroying()
		{
			TComponentHelper.Destroying(this);
		}
		
		public virtual bool ExecuteAction(TBasicAction Action)
		{
			return TComponentHelper.ExecuteAction(this, Action);
		}
		
		public System.ComponentModel.Component FindComponent([In] string AName)
		{
			return TComponentHelper.FindComponent(this, AName);
		}
		
		public void FreeNotification(System.ComponentModel.Component AComponent)
		{
			TComponentHelper.FreeNotification(this, AComponent);
		}
		
		public void RemoveFreeNotification(System.ComponentModel.Component AComponent)
		{
			TComponentHelper.RemoveFreeNotification(this, AComponent);
		}
				
		public TComponentEnumerator GetEnumerator()
		{
			return TComponentHelper.GetEnumerator(this);
		}
		
		public virtual System.ComponentModel.Component GetParentComponent()
		{
			return TComponentHelper.GetParentComponent(this);
		}
		
		public virtual string GetNamePath()
		{
			return TComponentHelper.GetNamePath(this);
		}
		
		public virtual bool HasParent()
		{
			return TComponentHelper.HasParent(this);
		}
		
		public void InsertComponent(System.ComponentModel.Component AComponent)
		{
			TComponentHelper.InsertComponent(this, AComponent);
		}
		
		public void RemoveComponent(System.ComponentModel.Component AComponent)
		{
			TComponentHelper.RemoveComponent(this, AComponent);
		}
		
		public virtual void SetParentComponent(System.ComponentModel.Component Value)
		{
			TComponentHelper.SetParentComponent(this, Value);
		}
		
		public void SetSubComponent(bool IsSubComponent)
		{
			TComponentHelper.SetSubComponent(this, IsSubComponent);
		}
		
		public virtual bool UpdateAction(TBasicAction Action)
		{
			return TComponentHelper.UpdateAction(this, Action);
		}
		
		public bool IsImplementorOf([In] [Elrevia.Delphi.IInterface] object I)
		{
			return TComponentHelper.IsImplementorOf(this, I);
		}
		
		public bool ReferenceInterface([In] [Elrevia.Delphi.IInterface] object I, TOperation Operation)
		{
			return TComponentHelper.ReferenceInterface(this, I, Operation);
		}
		
		/// <summary>
		/// These two static members act on any Component instance passed in, not on this dialog.
		/// </summary>
		public static void ChangeComponentName(System.ComponentModel.Component Instance, [In] string NewName)
		{
			TComponentHelper.ChangeComponentName(Instance, NewName);
		}
		
		public static void SetComponentParent(System.ComponentModel.Component Instance, System.ComponentModel.Component Parent)
		{
			TComponentHelper.SetComponentParent(Instance, Parent);
		}
		// Persistent
		protected internal virtual void AssignTo(System.MarshalByRefObject Dest)
		{
			// AssignTo and Assign forward to TPersistentHelper; the explicit
			// IPersistentMembers.AssignTo routes back here, so overrides apply.
			TPersistentHelper.AssignTo(this, Dest);
		}
    
		void Elrevia.Vcl.IPersistentMembers.AssignTo(System.MarshalByRefObject Dest)
		{
			this.AssignTo(Dest);
		}
    
		public virtual void Assign(System.MarshalByRefObject Source)
		{
			TPersistentHelper.Assign(this, Source);
		}

		public virtual Vcl.IDesignerNotify GetRootDesigner()
		{
			return Vcl.TPersistentHelper.GetRootDesigner(this);
		}
		
		/// <summary>
		/// Dispose calls Free on each owned object, and this is the same entry point for the dialog
		/// itself.
		/// </summary>
		public void Free()
		{
			Elrevia.Delphi.TObjectHelper.Free(this);
		}
		
		[return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.ClassFactoryBase))]
		public Elrevia.Delphi.ClassFactoryBase ClassType()
		{
			return Elrevia.Delphi.TObjectHelper.ClassType(this);
		}
		
		/// <summary>
		/// These static methods receive the class-reference object as Self and forward it to
		/// TObjectHelper, so they need no TCustomTaskDialog instance.
		/// </summary>
		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static string ClassName(TCustomTaskDialog.TaskDialogClass Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassName(Self);
		}
		
		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static bool ClassNameIs(TCustomTaskDialog.TaskDialogClass Self, [In] string Name)
		{
			return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
		}
		
		[Elrevia.Delphi.TMethodAttribute(4u)]
		[return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.ClassFactoryBase))]
		public static Elrevia.Delphi.ClassFactoryBase ClassParent(TCustomTaskDialog.TaskDialogClass Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassParent(Self);
		}
		
		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static System.Type ClassInfo(TCustomTaskDialog.TaskDialogClass Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
		}
		
		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static bool InheritsFrom(TCustomTaskDialog.TaskDialogClass Self, Elrevia.Delphi.ClassFactoryBase AClass)
		{
			return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
		}
		
		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static MemberInfo MethodAddress(TCustomTaskDialog.TaskDialogClass Self, [In] string AName)
		{
			return Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
		}
		
		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static string MethodName(TCustomTaskDialog.TaskDialogClass Self, MemberInfo ACode)
		{
			return Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
		}
		
		public object FieldAddress([In] string AName)
		{
			return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
		}
		
		public void Dispatch(ref object Message)
		{
			Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
		}

		/// <summary>
		/// Class-reference object for TCustomTaskDialog. Its constructor records the instance type,
		/// CreateInstance builds a dialog for a given owner, and sharedInstance is created once
		/// during the class's static initialization.
		/// </summary>
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public class TaskDialogClass : Elrevia.Delphi.ClassFactoryBase
		{
			static TaskDialogClass()
			{
				// Runs TCustomTaskDialog's static constructor first, which in turn runs the
				// Units.Dialogs one, so touching the class reference initializes both.
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCustomTaskDialog).TypeHandle);
			}
			
			public TaskDialogClass() : base()
			{
				// Records the type this class reference stands for.
				FInstanceTypeHandle = typeof(TCustomTaskDialog).TypeHandle;
			}
			
			/// <summary>
			/// Hides the base CreateInstance with new and builds the dialog through the public
			/// constructor with AOwner, returning it typed as object.
			/// </summary>
			new public virtual object CreateInstance(System.ComponentModel.Component AOwner)
			{
				object Result = new TCustomTaskDialog(AOwner);
				return Result;
			}
      
			protected internal virtual void UpdateRegistry(bool Register, [In] string ClassID, [In] string ProgID)
			{
				// Forwards the registry update, with the class reference itself as the subject, to
				// TComponentHelper.
				TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
			}
		
			// Static Fields
			public static readonly TCustomTaskDialog.TaskDialogClass sharedInstance = new TCustomTaskDialog.TaskDialogClass();
		}
	}
}
