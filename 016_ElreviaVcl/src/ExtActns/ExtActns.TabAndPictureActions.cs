/*
 * Actions that move a tab control or page control to the previous or next tab, and an action that
 * opens a picture dialog. TTabAction keeps the target control, the Wrap and SkipHiddenTabs
 * settings, and the before, after and validate handlers. SelectNextTab raises BeforeTabChange,
 * moves the index, then raises AfterTabChange. UpdateTarget recomputes FValidTab, and each
 * subclass reads that flag right after calling the base UpdateTarget to set Enabled, so that call
 * must come first. TNextTab also swaps its caption to LastTabCaption on the last tab and raises
 * OnFinish when executed there. TOpenPicture returns a picture-dialog class to its common-dialog
 * base and exposes the dialog with that type.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Vcl.ActnList;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.ComCtrls;


namespace Elrevia.Vcl.ExtActns
{
	#region TTabAction

	public class TTabAction : TCustomAction
	{
		/// <summary>
		/// Bit mask tested against the component state in the constructor; the action starts
		/// enabled only when this bit is set.
		/// </summary>
		private const int ComponentStateDesigning = 16;

		/// <summary>
		/// Each of the three handler fields holds a single delegate, because the event add
		/// accessors below replace the stored value instead of combining.
		/// </summary>
		internal TNotifyEvent FAfterTabChange;

		internal TNotifyEvent FBeforeTabChange;

		/// <summary>
		/// Result of the last UpdateTarget: an assigned, enabled control with at least one page or
		/// tab, not vetoed by OnValidateTab. Subclasses read it after calling base.UpdateTarget.
		/// </summary>
		internal bool FValidTab;

		/// <summary>
		/// Passed to SelectNextPage only for page controls; plain tab controls step by index and
		/// ignore it. The constructor sets it to true.
		/// </summary>
		internal bool FSkipHiddenTabs;

		internal bool FWrap;

		/// <summary>
		/// Cleared by Notification when the control is removed, so every use of it has to allow for
		/// null.
		/// </summary>
		internal TCustomTabControl FTabControl;

		internal TValidateTabEvent FOnValidateTab;

		/// <summary>
		/// Works with the FreeNotification call in the TabControl setter: when the watched control
		/// is removed, the reference is dropped so the action does not keep pointing at a freed
		/// control.
		/// </summary>
		protected override void Notification(Component AComponent, TOperation Operation)
		{
			base.Notification(AComponent, Operation);
			if (Operation == TOperation.opRemove && object.Equals(AComponent, FTabControl))
				FTabControl = null;
		}

		/// <summary>
		/// Both handlers fire even when no control is assigned; only the index change is skipped.
		/// Example with Wrap on and a page control of 3 pages: active index 2 going forward becomes
		/// 0, and active index 0 going back becomes 2.
		/// </summary>
		protected internal void SelectNextTab(bool GoForward = true)
		{
			if (FBeforeTabChange != null)
				FBeforeTabChange(this);
			// Page controls are moved by ActivePageIndex and PageCount; other tab controls are
			// moved by TabIndex and Tabs.Count.
			if (FTabControl is TPageControl)
			{
				TPageControl pageControl = FTabControl as TPageControl;
				// The wrap cases are checked first. Without Wrap, or away from the ends,
				// SelectNextPage does the move and applies the hidden-tab rule.
				if (Wrap && GoForward && pageControl.ActivePageIndex == pageControl.PageCount - 1)
					pageControl.ActivePageIndex = 0;
				else if (Wrap && !GoForward && pageControl.ActivePageIndex == 0)
					pageControl.ActivePageIndex = pageControl.PageCount - 1;
				else
					pageControl.SelectNextPage(GoForward, FSkipHiddenTabs);
			}
			else if (FTabControl != null)
			{
				TCustomTabControl tabControl = FTabControl;
				if (Wrap && GoForward && tabControl.TabIndex == tabControl.Tabs.Count - 1)
					tabControl.TabIndex = 0;
				else if (Wrap && !GoForward && tabControl.TabIndex == 0)
					tabControl.TabIndex = tabControl.Tabs.Count - 1;
				else
					tabControl.TabIndex = tabControl.TabIndex + TabStep.ByDirection[GoForward ? 1 : 0];
			}
			if (FAfterTabChange != null)
				FAfterTabChange(this);
		}

		public TTabAction(Component AOwner) : base(AOwner)
		{
			// With this off, the action stays usable without an OnExecute handler, since the
			// subclasses' ExecuteTarget does the work.
			DisableIfNoHandler = false;
			// At run time the action starts disabled until UpdateTarget enables it.
			Enabled = ((int)TComponentHelper.get_ComponentState(this) & ComponentStateDesigning) != 0;
			FSkipHiddenTabs = true;
		}

		/// <summary>
		/// The Target argument is ignored. The action serves whatever target it is asked about as
		/// long as its own control is assigned, and it always acts on that control.
		/// </summary>
		public override bool HandlesTarget(object Target)
		{
			return FTabControl != null;
		}

		/// <summary>
		/// Example: an enabled page control with 0 pages gives false. The OnValidateTab handler is
		/// called only when the flag is already true, so it can veto the action but never enable
		/// it.
		/// </summary>
		public override void UpdateTarget(object Target)
		{
			if (FTabControl is TPageControl)
				FValidTab = FTabControl != null && FTabControl.Enabled && (FTabControl as TPageControl).PageCount > 0;
			else
				FValidTab = FTabControl != null && FTabControl.Enabled && FTabControl.Tabs.Count > 0;
			// FValidTab is passed by ref, so the handler writes its verdict straight into the
			// field.
			if (FValidTab && FOnValidateTab != null)
				FOnValidateTab(this, FTabControl, ref FValidTab);
		}

		[Browsable(false)]
		public bool SkipHiddenTabs
		{
			get { return FSkipHiddenTabs; }
			set { FSkipHiddenTabs = value; }
		}

		[Browsable(false)]
		public TCustomTabControl TabControl
		{
			get { return FTabControl; }
			set
			{
				// Registering for free notification lets Notification clear this field when the
				// control is destroyed.
				FTabControl = value;
				if (value != null)
					value.FreeNotification(this);
			}
		}

		[Browsable(false)]
		public bool Wrap
		{
			get { return FWrap; }
			set { FWrap = value; }
		}

		/// <summary>
		/// Synchronized locks on the instance, so these accessors and the event accessors below are
		/// serialized per action.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_BeforeTabChange()
		{
			return FBeforeTabChange;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_BeforeTabChange(TNotifyEvent Value)
		{
			FBeforeTabChange = Value;
		}

		/// <summary>
		/// Adding a handler replaces the current one. Removing clears it only when the given
		/// delegate is the same instance as the stored one, because the comparison is by reference.
		/// </summary>
		[Browsable(false)]
		public event TNotifyEvent BeforeTabChange
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_BeforeTabChange(value);
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)get_BeforeTabChange() == (object)value)
					set_BeforeTabChange(null);
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_AfterTabChange()
		{
			return FAfterTabChange;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_AfterTabChange(TNotifyEvent Value)
		{
			FAfterTabChange = Value;
		}

		[Browsable(false)]
		public event TNotifyEvent AfterTabChange
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_AfterTabChange(value);
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)get_AfterTabChange() == (object)value)
					set_AfterTabChange(null);
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TValidateTabEvent get_OnValidateTab()
		{
			return FOnValidateTab;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnValidateTab(TValidateTabEvent Value)
		{
			FOnValidateTab = Value;
		}

		[Browsable(false)]
		public event TValidateTabEvent OnValidateTab
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnValidateTab(value);
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)get_OnValidateTab() == (object)value)
					set_OnValidateTab(null);
			}
		}
	}

	#endregion TTabAction
	#region TPreviousTab

	public partial class TPreviousTab : TTabAction
	{
		public TPreviousTab(Component AOwner) : base(AOwner)
		{
		}

		/// <summary>
		/// Moves backward, wrapping from the first tab to the last one when Wrap is set.
		/// </summary>
		public override void ExecuteTarget(System.Object Target)
		{
			this.SelectNextTab(false);
		}

		public override void UpdateTarget(System.Object Target)
		{
			// Refreshes FValidTab before it is read below.
			base.UpdateTarget(Target);
			// If the tab is not valid, the action is disabled. Without Wrap the action is
			// enabled only when the active index is above 0, so on the first tab it greys out.
			if (FValidTab)
			{
				if (FWrap)
					Enabled = true;
				else if (FTabControl is TPageControl)
					Enabled = (FTabControl as TPageControl).ActivePageIndex > 0;
				else
					Enabled = FTabControl.TabIndex > 0;
			}
			else
				Enabled = false;
		}

		/// <summary>
		/// The members below re-declare inherited ones with Browsable(true) so they show in the
		/// designer. Each one only forwards to the base member, and the events forward through the
		/// base add and remove accessors.
		/// </summary>
		[Browsable(true)]
		public new TCustomTabControl TabControl
		{
			get { return base.TabControl; }
			set { base.TabControl = value; }
		}

		[Browsable(true)]
		public new string Caption
		{
			get { return base.Caption; }
			[param: In]
			set { base.Caption = value; }
		}

		[DefaultValue((short)(-1))]
		[Browsable(true)]
		public new bool Enabled
		{
			get { return base.Enabled; }
			set { base.Enabled = value; }
		}

		[Browsable(true)]
		[DefaultValue(0)]
		public new THelpContext HelpContext
		{
			get { return base.HelpContext; }
			set { base.HelpContext = value; }
		}

		[Browsable(true)]
		public new string HelpKeyword
		{
			get { return base.HelpKeyword; }
			[param: In]
			set { base.HelpKeyword = value; }
		}

		[Browsable(true)]
		[DefaultValue((short)0)]
		public new THelpType HelpType
		{
			get { return base.HelpType; }
			set { base.HelpType = value; }
		}

		[Browsable(true)]
		public new string Hint
		{
			get { return base.Hint; }
			[param: In]
			set { base.Hint = value; }
		}

		[Browsable(true)]
		[Elrevia.Vcl.ImgList.TImageIndex]
		[DefaultValue(-1)]
		public new int ImageIndex
		{
			[return: Elrevia.Vcl.ImgList.TImageIndex]
			get { return base.ImageIndex; }
			[param: Elrevia.Vcl.ImgList.TImageIndex]
			set { base.ImageIndex = value; }
		}

		[DefaultValue((short)0)]
		[Browsable(true)]
		public new TShortCut ShortCut
		{
			get { return base.ShortCut; }
			set { base.ShortCut = value; }
		}

		[Browsable(true)]
		[DefaultValue((short)(-1))]
		public new bool SkipHiddenTabs
		{
			get { return base.SkipHiddenTabs; }
			set { base.SkipHiddenTabs = value; }
		}

		[DefaultValue((short)(-1))]
		[Browsable(true)]
		public new bool Visible
		{
			get { return base.Visible; }
			set { base.Visible = value; }
		}

		[Browsable(true)]
		[DefaultValue((short)0)]
		public new bool Wrap
		{
			get { return base.Wrap; }
			set { base.Wrap = value; }
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TNotifyEvent get_AfterTabChange()
		{
			return base.get_AfterTabChange();
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_AfterTabChange(TNotifyEvent Value)
		{
			base.set_AfterTabChange(Value);
		}

		public new event TNotifyEvent AfterTabChange
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.AfterTabChange += value;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.AfterTabChange -= value;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TNotifyEvent get_BeforeTabChange()
		{
			return base.get_BeforeTabChange();
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_BeforeTabChange(TNotifyEvent Value)
		{
			base.set_BeforeTabChange(Value);
		}

		public new event TNotifyEvent BeforeTabChange
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.BeforeTabChange += value;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.BeforeTabChange -= value;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new THintEvent get_OnHint()
		{
			return base.get_OnHint();
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnHint(THintEvent Value)
		{
			base.set_OnHint(Value);
		}

		public new event THintEvent OnHint
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnHint += value;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnHint -= value;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnUpdate()
		{
			return base.get_OnUpdate();
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnUpdate(TNotifyEvent Value)
		{
			base.set_OnUpdate(Value);
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TValidateTabEvent get_OnValidateTab()
		{
			return base.get_OnValidateTab();
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnValidateTab(TValidateTabEvent Value)
		{
			base.set_OnValidateTab(Value);
		}

		public new event TValidateTabEvent OnValidateTab
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnValidateTab += value;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnValidateTab -= value;
			}
		}
	}

	#endregion TPreviousTab
	#region TNextTab

	public partial class TNextTab : TTabAction
	{
		/// <summary>
		/// Holds the caption that was replaced by LastTabCaption on the last tab, so it can be
		/// restored after leaving that tab. An empty value means there is nothing to restore.
		/// </summary>
		internal System.String FOldCaption;

		/// <summary>
		/// A null or empty value makes the action disable itself on the last tab (when Wrap is
		/// off). A non-empty value turns it into a finish button with this caption.
		/// </summary>
		internal System.String FLastTabCaption;

		internal TNotifyEvent FOnFinish;

		public TNextTab(Component AOwner) : base(AOwner)
		{
		}

		public override void ExecuteTarget(System.Object Target)
		{
			// Example: 4 pages, active index 3, Wrap off, LastTabCaption "Finish". CanGoForward is
			// false, so the tab does not change and OnFinish fires. With Wrap on, the action goes
			// to index 0 instead.
			if (CanGoForward(this) || FWrap)
			{
				this.SelectNextTab(true);
			}
			else
			{
				string lastCaption = FLastTabCaption;
				// OnFinish fires only when a last-tab caption is set, which matches UpdateTarget
				// keeping the action enabled on the last tab only in that case.
				if ((lastCaption?.Length ?? 0) > 0 && FOnFinish != null)
					FOnFinish(this);
			}
		}

		public override void UpdateTarget(System.Object Target)
		{
			base.UpdateTarget(Target);
			string lastCaption = FLastTabCaption;
			// On the last tab with Wrap off and no last-tab caption, the action disables itself.
			// In every other case Enabled follows FValidTab.
			if (!FWrap && FValidTab && (lastCaption?.Length ?? 0) == 0 && IsOnLastTab(this))
				Enabled = false;
			else
				Enabled = FValidTab;

			// This block runs only when Enabled is true, which implies FValidTab is true and the
			// control is assigned, so IsOnLastTab can dereference it here.
			if (Enabled)
			{
				if (!FWrap && IsOnLastTab(this))
				{
					// The check stops the swap from repeating on later updates. Repeating it would
					// overwrite FOldCaption with LastTabCaption and lose the original caption.
					if (Elrevia.Delphi.Units.System.CompareStr(Caption, FLastTabCaption) != 0)
					{
						FOldCaption = Caption;
						Caption = FLastTabCaption;
					}
				}
				else
				{
					string oldCaption = FOldCaption;
					// The caption is restored only if a swap happened earlier. Clearing
					// FOldCaption afterwards makes this a one-time step until the next visit to
					// the last tab.
					if ((oldCaption?.Length ?? 0) > 0 && Elrevia.Vcl.Units.SysUtils.WideCompareText(Caption, FOldCaption) != 0)
					{
						Caption = FOldCaption;
						FOldCaption = "";
					}
				}
			}
		}

		[Browsable(true)]
		public string LastTabCaption
		{
			get { return FLastTabCaption; }
			set { FLastTabCaption = value; }
		}

		[Browsable(true)]
		public new TCustomTabControl TabControl
		{
			get { return base.TabControl; }
			set { base.TabControl = value; }
		}

		[Browsable(true)]
		public new string Caption
		{
			get { return base.Caption; }
			[param: In]
			set { base.Caption = value; }
		}

		[DefaultValue((short)(-1))]
		[Browsable(true)]
		public new bool Enabled
		{
			get { return base.Enabled; }
			set { base.Enabled = value; }
		}

		[DefaultValue(0)]
		[Browsable(true)]
		public new THelpContext HelpContext
		{
			get { return base.HelpContext; }
			set { base.HelpContext = value; }
		}

		[Browsable(true)]
		public new string HelpKeyword
		{
			get { return base.HelpKeyword; }
			[param: In]
			set { base.HelpKeyword = value; }
		}

		[DefaultValue((short)0)]
		[Browsable(true)]
		public new THelpType HelpType
		{
			get { return base.HelpType; }
			set { base.HelpType = value; }
		}

		[Browsable(true)]
		public new string Hint
		{
			get { return base.Hint; }
			[param: In]
			set { base.Hint = value; }
		}

		[Browsable(true)]
		[Elrevia.Vcl.ImgList.TImageIndex]
		[DefaultValue(-1)]
		public new int ImageIndex
		{
			[return: Elrevia.Vcl.ImgList.TImageIndex]
			get { return base.ImageIndex; }
			[param: Elrevia.Vcl.ImgList.TImageIndex]
			set { base.ImageIndex = value; }
		}

		[DefaultValue((short)0)]
		[Browsable(true)]
		public new TShortCut ShortCut
		{
			get { return base.ShortCut; }
			set { base.ShortCut = value; }
		}

		[DefaultValue((short)(-1))]
		[Browsable(true)]
		public new bool SkipHiddenTabs
		{
			get { return base.SkipHiddenTabs; }
			set { base.SkipHiddenTabs = value; }
		}

		[Browsable(true)]
		[DefaultValue((short)(-1))]
		public new bool Visible
		{
			get { return base.Visible; }
			set { base.Visible = value; }
		}

		[Browsable(true)]
		[DefaultValue((short)0)]
		public new bool Wrap
		{
			get { return base.Wrap; }
			set { base.Wrap = value; }
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TNotifyEvent get_AfterTabChange()
		{
			return base.get_AfterTabChange();
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_AfterTabChange(TNotifyEvent Value)
		{
			base.set_AfterTabChange(Value);
		}

		public new event TNotifyEvent AfterTabChange
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.AfterTabChange += value;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.AfterTabChange -= value;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TNotifyEvent get_BeforeTabChange()
		{
			return base.get_BeforeTabChange();
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_BeforeTabChange(TNotifyEvent Value)
		{
			base.set_BeforeTabChange(Value);
		}

		public new event TNotifyEvent BeforeTabChange
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.BeforeTabChange += value;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.BeforeTabChange -= value;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnFinish()
		{
			return FOnFinish;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnFinish(TNotifyEvent Value)
		{
			FOnFinish = Value;
		}

		/// <summary>
		/// Same single-handler pattern as the base events: adding replaces the handler, and
		/// removing clears it only for the same delegate instance.
		/// </summary>
		public event TNotifyEvent OnFinish
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnFinish(value);
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)get_OnFinish() == (object)value)
					set_OnFinish(null);
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new THintEvent get_OnHint()
		{
			return base.get_OnHint();
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnHint(THintEvent Value)
		{
			base.set_OnHint(Value);
		}

		public new event THintEvent OnHint
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnHint += value;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnHint -= value;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnUpdate()
		{
			return base.get_OnUpdate();
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnUpdate(TNotifyEvent Value)
		{
			base.set_OnUpdate(Value);
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TValidateTabEvent get_OnValidateTab()
		{
			return base.get_OnValidateTab();
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnValidateTab(TValidateTabEvent Value)
		{
			base.set_OnValidateTab(Value);
		}

		public new event TValidateTabEvent OnValidateTab
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnValidateTab += value;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnValidateTab -= value;
			}
		}

		/// <summary>
		/// True while the active index is below the last index. With 5 tabs, index 3 gives true and
		/// index 4 gives false. The tab-control branch dereferences FTabControl, so it needs an
		/// assigned control.
		/// </summary>
		private static System.Boolean CanGoForward([In] TNextTab action)
		{
			if (action.FTabControl is TPageControl)
			{
				TPageControl pageControl = action.FTabControl as TPageControl;
				return pageControl.ActivePageIndex < pageControl.PageCount - 1;
			}
			else
			{
				TCustomTabControl tabControl = action.FTabControl;
				return tabControl.TabIndex < tabControl.Tabs.Count - 1;
			}
		}

		/// <summary>
		/// Equality with the last index. It is called from UpdateTarget only after FValidTab is
		/// true, so the control is assigned and has at least one page or tab at that point.
		/// </summary>
		private static System.Boolean IsOnLastTab([In] TNextTab action)
		{
			if (action.FTabControl is TPageControl)
			{
				TPageControl pageControl = action.FTabControl as TPageControl;
				return pageControl.ActivePageIndex == pageControl.PageCount - 1;
			}
			else
			{
				TCustomTabControl tabControl = action.FTabControl;
				return tabControl.TabIndex == tabControl.Tabs.Count - 1;
			}
		}
	}
	#endregion TNextTab
	#region TOpenPicture

	public partial class TOpenPicture : Elrevia.Vcl.StdActns.TCommonDialogAction
	{
		public TOpenPicture(Component AOwner) : base(AOwner)
		{
		}

		/// <summary>
		/// Returns null when FDialog is not set or is not a TOpenPictureDialog, because of the as
		/// cast.
		/// </summary>
		internal Elrevia.Vcl.ExtDlgs.TOpenPictureDialog GetPictureDialog()
		{
			return FDialog as Elrevia.Vcl.ExtDlgs.TOpenPictureDialog;
		}

		/// <summary>
		/// Override returning the dialog class; the value comes from TOpenPictureDialog, which is
		/// the type GetPictureDialog casts FDialog to.
		/// </summary>
		[return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Vcl.StdActns.TCommonDialogClass))]
		protected internal override Elrevia.Vcl.Dialogs.TCommonDialog.iw GetDialogClass()
		{
			return Elrevia.Vcl.ExtDlgs.TOpenPictureDialog.si.cxa;
		}

		/// <summary>
		/// Describes the dialog that pops up when this component is executed.
		/// </summary>
		[Browsable(true)]
		public Elrevia.Vcl.ExtDlgs.TOpenPictureDialog Dialog
		{
			get
			{
				return this.GetPictureDialog();
			}
		}

		/// <summary>
		/// As in the tab actions, these re-declarations publish inherited members with
		/// Browsable(true) and only forward to the base.
		/// </summary>
		[Browsable(true)]
		public new string Caption
		{
			get { return base.Caption; }
			[param: In]
			set { base.Caption = value; }
		}

		[Browsable(true)]
		[DefaultValue((short)(-1))]
		public new bool Enabled
		{
			get { return base.Enabled; }
			set { base.Enabled = value; }
		}

		[DefaultValue(0)]
		[Browsable(true)]
		public new THelpContext HelpContext
		{
			get { return base.HelpContext; }
			set { base.HelpContext = value; }
		}

		[Browsable(true)]
		public new string HelpKeyword
		{
			get { return base.HelpKeyword; }
			[param: In]
			set { base.HelpKeyword = value; }
		}

		[DefaultValue((short)0)]
		[Browsable(true)]
		public new THelpType HelpType
		{
			get { return base.HelpType; }
			set { base.HelpType = value; }
		}

		[Browsable(true)]
		public new string Hint
		{
			get { return base.Hint; }
			[param: In]
			set { base.Hint = value; }
		}

		[Elrevia.Vcl.ImgList.TImageIndex]
		[DefaultValue(-1)]
		[Browsable(true)]
		public new int ImageIndex
		{
			[return: Elrevia.Vcl.ImgList.TImageIndex]
			get { return base.ImageIndex; }
			[param: Elrevia.Vcl.ImgList.TImageIndex]
			set { base.ImageIndex = value; }
		}

		[DefaultValue((short)0)]
		[Browsable(true)]
		public new TShortCut ShortCut
		{
			get { return base.ShortCut; }
			set { base.ShortCut = value; }
		}

		/// <summary>
		/// Not marked Browsable, unlike its neighbours. stored_SecondaryShortCuts below passes the
		/// base class's decision on whether to store this list.
		/// </summary>
		public new TShortCutList SecondaryShortCuts
		{
			get { return base.SecondaryShortCuts; }
			[param: In]
			set { base.SecondaryShortCuts = value; }
		}

		public new bool stored_SecondaryShortCuts()
		{
			return base.stored_SecondaryShortCuts();
		}

		[Browsable(true)]
		[DefaultValue((short)(-1))]
		public new bool Visible
		{
			get { return base.Visible; }
			set { base.Visible = value; }
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new THintEvent get_OnHint()
		{
			return base.get_OnHint();
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnHint(THintEvent Value)
		{
			base.set_OnHint(Value);
		}

		public new event THintEvent OnHint
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnHint += value;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnHint -= value;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnUpdate()
		{
			return base.get_OnUpdate();
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnUpdate(TNotifyEvent Value)
		{
			base.set_OnUpdate(Value);
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TNotifyEvent get_OnAccept()
		{
			return base.get_OnAccept();
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnAccept(TNotifyEvent Value)
		{
			base.set_OnAccept(Value);
		}

		public new event TNotifyEvent OnAccept
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnAccept += value;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnAccept -= value;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TNotifyEvent get_OnCancel()
		{
			return base.get_OnCancel();
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnCancel(TNotifyEvent Value)
		{
			base.set_OnCancel(Value);
		}

		public new event TNotifyEvent OnCancel
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnCancel += value;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnCancel -= value;
			}
		}
	}
	#endregion TOpenPicture
}
