using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.ImgList;
using Elrevia.Vcl.ComStrs;
using Elrevia.Vcl.CommCtrl;
using Elrevia.Vcl.Themes;

namespace Elrevia.Vcl.ComCtrls
{
	/// <summary>
	/// TTabSheet represents an individual page of a TPageControl. It acts as a parent for other controls.
	/// </summary>
	public class TTabSheet : TWinControl
	{
        const int DesigningState = 2;

        internal TPageControl FPageControl;
        internal int ImageIndex_;
        internal bool FTabVisibleSet;
        internal bool FTabVisible;
        internal bool Highlight_;

        #region Event singulars
        /// <summary>
        /// Private singular for persistent access to OnHide
        /// </summary>
        [NonSerialized]
        Elrevia.Vcl.Classes.TNotifyEvent FrmOnHide = null;
        /// <summary>
        /// Private singular for persistent access to OnShow
        /// </summary>
        [NonSerialized]
        Elrevia.Vcl.Classes.TNotifyEvent FrmOnShow = null;
        #endregion

        static TTabSheet() { RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle); }

        #region classr 'nl'
        /// <summary>
        /// Provides dynamic TypeInfo access to type TTabSheet
        /// </summary>
        [CLSCompliant(false)]
        #pragma warning disable 1591
        [ComVisible(false)]
        public class nl : TWinControl.ga {
#pragma warning restore 1591
            /// <summary>
            /// nl is the static prototype instance for TTabSheet.nl
            /// </summary>
            static public nl csh = new TTabSheet.nl();

            /// <summary>
            /// Constructor for TTabSheet.nl
            /// </summary>
            public nl ()  {
                    FInstanceTypeHandle = typeof(TTabSheet).TypeHandle;
                    FClassParent = TWinControl.ga.cla;
                }

            static nl () { System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TTabSheet).TypeHandle); }
            /// <summary>
            /// Emulates Delphi virtual constructor TTabSheet.Create
            /// </summary>
            public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner) { return new TTabSheet(AOwner); }

           }
        #endregion



		internal int GetPageIndex_()
		{
            if( FPageControl != null )
			    return FPageControl.bhj.IndexOf(this);
			else
			    return -1;
		}

		/// <summary>
		/// Counts only the earlier pages whose tab is shown, so the result is the position among
		/// visible tabs, not among all pages. With pages 0..3 where page 1 is hidden, page 3 gets
		/// tab index 2. A page whose own tab is hidden gets -1.
		/// </summary>
		internal int GetTabIndex_()
		{
			int Result, I, Last;
			Result = 0;
			if( !FTabVisible )
			{
				Result -= 1;
			}
			else
			{
				// The loop walks pages before this one only; when this page is first, Last is -1
				// and the loop does not run, giving 0.
				Last = get_PageIndex() - 1;
				for( I = 0; I <=Last; I ++ )
				if( ((TTabSheet)(FPageControl.bhj[I])).FTabVisible )
					Result += 1;
			}
			return Result;
		}

		/// <summary>
		/// Reads PageControl.Handle, so at run time this needs an owning page control.
		/// </summary>
		internal void SetHighlighted(bool Value)
		{
			// The highlight message is sent only outside design time, yet the stored flag below is
			// always updated, so the value still persists and applies when loaded at run time. The
			// message needs a tab index, which is -1 for a hidden tab.
			if( ((int)TComponentHelper.get_ComponentState(this) & DesigningState) == 0) Elrevia.Vcl.Windows.Unit.SendMessage(PageControl.Handle,Elrevia.Vcl.CommCtrl.Unit.TCM_HIGHLIGHTITEM,TabIndex,Elrevia.Vcl.Windows.Unit.MakeLong(ushort.Parse(Value?"1":"0"),0));
			Highlight_ = Value;
		}

		internal void SetImageIndex([Elrevia.Vcl.ImgList.TImageIndex] int Value)
		{
			// Setting the same index again does nothing; the owner is told to refresh the tab only
			// when the tab is shown, since a hidden page has no tab to redraw.
			if( ImageIndex_ != Value )
			{
				ImageIndex_ = Value;
				if( FTabVisible )
                    FPageControl.UpdateTab(this);
			}
		}

		internal void SetPageControl(TPageControl Value)
		{
            // Order matters here: the page leaves the old owner's page list before the parent
            // changes, and joins the new owner's list only after it is parented there. Assigning
            // the current owner again does nothing.
            if (!object.Equals(FPageControl, Value))
            {
                if (FPageControl != null)
                    FPageControl.RemovePage(this);
                Parent = Value;
                if (Value != null)
                    Value.InsertPage(this);
            }
		}

		internal void SetPageIndex_(int Value)
		{
			int Old;
            if( FPageControl != null )
            {
			  // Only the upper bound is checked; the error message reports the highest valid
			  // index, Count - 1. Without an owner the call is ignored.
			  if( Value >= FPageControl.bhj.Count )
				  throw EListError.CreateFmt(EListError.MetaEListError.Instance,Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.ComStrs.Unit), "Elrevia.Vcl.ComStrs:sPageIndexError"),new object[]{(int)(Value),(int)(FPageControl.bhj.Count - 1)});
              // The tab index is read before the move because moving the page changes how many
              // visible tabs come before it. The owner is told about the change only when the page
              // had a visible tab, as Old is -1 otherwise.
              Old = TabIndex;
			  FPageControl.bhj.Move(get_PageIndex(),Value);
			  if( Old >= 0) FPageControl.MoveTab(Old,TabIndex);
            }
		}

		/// <summary>
		/// Both branches call into FPageControl, so this must only run when the visibility flag
		/// actually changes; UpdateTabVisible makes sure an owner exists before it asks for true.
		/// </summary>
		internal void SetTabVisible_(bool Value)
		{
			if( FTabVisible != Value )
			if( Value )
			{
				FTabVisible = true;
				FPageControl.InsertTab(this);
			}
			else
			{
				// The old tab index has to be taken while the tab is still counted as visible;
				// once FTabVisible is false, TabIndex returns -1.
				int OldIndex;
				OldIndex = TabIndex;
				FTabVisible = false;
				FPageControl.DeleteTab(this,OldIndex);
			}
		}

		/// <summary>
		/// FTabVisibleSet holds what the user asked for, while FTabVisible holds whether the tab is
		/// really shown; the two differ when there is no owning page control.
		/// </summary>
		internal void TabVisibleChanged(bool Value)
		{
			if( FTabVisibleSet != Value )
			{
				FTabVisibleSet = Value;
				UpdateTabVisible();
			}
		}

		internal void UpdateTabVisible()
		{
			bool value;
            // A tab can be shown only when the page has an owner and the user asked for it.
            // Leaving an owner therefore hides the tab, and the requested setting comes back into
            // effect once an owner is set.
            if (FPageControl == null || !FTabVisibleSet) value = false; else value = true;
            SetTabVisible_(value);
		}


        /// <summary>
        /// Handles the non-client paint message. With themes on and a border, the border strip is
        /// filled with the themed tab body background and the default frame is not drawn. Without
        /// themes or border, the base handler paints it.
        /// </summary>
        [MessageMethod(133)]
        public virtual void WMNCPaint(ref TWMNCPaint Message)
		{
			var LThemeServices = Elrevia.Vcl.Themes.Unit.ThemeServices();
			if( LThemeServices.ThemesEnabled && (uint)(BorderWidth) > (ulong)0 )
			{
				var C = Elrevia.Vcl.Windows.Unit.GetWindowDC(Handle);
				try
				{
					TRect R;
					// The client rectangle is shifted by the border width into window coordinates,
					// then cut out of the clip region so only the border strip is painted.
					R = ClientRect;
					Elrevia.Vcl.Types.Unit.OffsetRect(ref R,(int)(uint)(BorderWidth),(int)(uint)(BorderWidth));
					Elrevia.Vcl.Windows.Unit.ExcludeClipRect(C,R.Left,R.Top,R.Right,R.Bottom);
					// The origin is moved back by the border width so the background drawn for the
					// client area lines up with the strip around it.
					Elrevia.Vcl.Windows.Unit.SetWindowOrgEx(C,-(int)(uint)(BorderWidth),-(int)(uint)(BorderWidth),IntPtr.Zero);
					TThemedElementDetails LElementDetails = LThemeServices.GetElementDetails(TThemedTab.ttBody);
					LThemeServices.DrawParentBackground(Handle, C, LElementDetails, false);
				}
				finally
				{
					// The window DC is released in finally so it is given back even when drawing
					// throws.
					Elrevia.Vcl.Windows.Unit.ReleaseDC(Handle,C);
				}
				Message.Result = 0;
			}
			else base.WMNCPaint(ref Message);
		}
        /// <summary>
        /// Handles print-client requests by drawing the parent's themed background into the
        /// supplied DC, so the page blends with the tab control when printed or composited.
        /// </summary>
        [MessageMethod(792)]
	    public virtual void WMPrintClient(ref TWMPrint Message)
		{
			var LThemeServices = Elrevia.Vcl.Themes.Unit.ThemeServices();
			if( LThemeServices.ThemesEnabled )
			{
				LThemeServices.DrawParentBackground(Handle, Message.DC, IntPtr.Zero, false);
				Message.Result = 1;
			}
			else base.WMPrintClient(ref Message);
		}
		/// <summary>
		/// Processes notifications when the text of the associated tab changes.
		/// </summary>
		[MessageMethod(45074)]
		public virtual void CMTextChanged(ref TMessage Message)
		{
			// Only a visible tab has a caption on screen to update.
			if( FTabVisible ) FPageControl.UpdateTab(this);
		}
		/// <summary>
		/// Called when the tab sheet is shown or hidden.
		/// </summary>
		[MessageMethod(45081)]
		public virtual void CMShowingChanged(ref TMessage Message)
		{
			// The base handler runs first so Showing already holds the new state when the events
			// fire.
			base.CMShowingChanged(ref Message);
			if( Showing )
			try
			{
				DoShow();
			}
			catch( Exception e )
			{
				// An exception from an OnShow or OnHide handler is passed to the application's
				// exception handler and does not propagate, so the showing change itself still
				// completes. A wrapped non-CLS exception is unwrapped first.
				object s = (e is System.Runtime.CompilerServices.RuntimeWrappedException ? (object)((System.Runtime.CompilerServices.RuntimeWrappedException)e).WrappedException : (object)(e));
                Elrevia.Delphi.Units.System.CurrentException = s;
				Elrevia.Vcl.Forms.Unit.Application.HandleException(this);
                // The shared exception slot is cleared again after handling so it does not hold on
                // to the object.
                Elrevia.Delphi.Units.System.CurrentException = null;
			}
			else
			if( !Showing )
				try
				{
					DoHide();
				}
				catch( Exception e )
				{
					object s = (e is System.Runtime.CompilerServices.RuntimeWrappedException ? (object)((System.Runtime.CompilerServices.RuntimeWrappedException)e).WrappedException : (object)(e));
					Elrevia.Delphi.Units.System.CurrentException = s;
					Elrevia.Vcl.Forms.Unit.Application.HandleException(this);
					Elrevia.Delphi.Units.System.CurrentException = null;
				}
		}


		/// <summary>
		/// Triggers the OnHide method
		/// </summary>
		protected internal virtual void DoHide()
		{
			if( FrmOnHide != null ) FrmOnHide(this);
		}
		/// <summary>
		/// Triggers the OnShow method
		/// </summary>
		protected internal virtual void DoShow()
		{
			if( FrmOnShow != null ) FrmOnShow(this);
		}
        /// <summary>
        /// After loading from a stream, a page whose stream parent is a page control attaches to
        /// it, which registers the page in its list.
        /// </summary>
        protected internal override void ReadState(TReader Reader)
        {
            base.ReadState(Reader);
            if (Reader.Parent is TPageControl)
                PageControl = Reader.Parent as TPageControl;
        }

		/// <summary>
		/// Creates a tab sheet and associates it with the TPageControl that owns it.
		/// </summary>
		public TTabSheet(System.ComponentModel.Component AOwner) : base(AOwner)
		{
			Align = Elrevia.Vcl.Controls.TAlign.alClient;
            // Adds fixed style flags to the inherited ones, keeping the base flags.
            ControlStyle = (Elrevia.Vcl.Controls.TControlStyle)((uint)ControlStyle | 263169u);
			// New pages start hidden; the owning control decides which page is shown. TabVisible
			// defaults to true even though no owner exists yet.
			Visible = false;
			FTabVisibleSet = true;
			Highlight_ = false;
		}

        /// <summary>
        /// Teardown runs once. If this page is active, the owner's active page is cleared first so
        /// it never points at a disposed page, and then the page leaves the owner's list.
        /// </summary>
        public override void Dispose()
        {
            if (!Disposed_)
            {
                if (FPageControl != null)
                {
                    if (object.Equals(FPageControl.bhk, this))
                        FPageControl.bhk = null;
                    FPageControl.RemovePage(this);
                }
                base.Dispose();
                // The flag is set after base disposal, so a second call returns at once.
                Disposed_ = true;
            }
        }
        [Browsable(false)]
        public TPageControl PageControl { get { return FPageControl; } set { SetPageControl(value); } }
        [Browsable(false)]
        public int TabIndex { get { return GetTabIndex_(); } }

		/// <summary>
		/// Specifies the width of the border around the client area of a tab sheet, in pixels.
		/// </summary>
		[Browsable(true)]
        [DefaultValue(0)]
		public Elrevia.Vcl.Controls.TBorderWidth BorderWidth
		{
			get { return base.BorderWidth; }
			set { base.BorderWidth= value; }
        }
        /// <summary>
        /// Shadow for Caption property
        /// </summary>
        [return: Elrevia.Vcl.Controls.TCaption]
        public string get_Caption() { return base.Caption; }

        /// <summary>
        /// Shadow for Caption property
        /// </summary>
        public void set_Caption([Elrevia.Vcl.Controls.TCaption]string Value) { base.Caption = Value; }

        /// <summary>
        /// Test to see if the store status of Caption is true or false
        /// </summary>
        public bool stored_Caption() { return base.stored_Caption(); }

        /// <summary>
        /// Specifies whether or not the control responds to drag-and-drop commands.
        /// </summary>
        [Browsable(true)]
        [DefaultValue((short)0)]
        public Elrevia.Vcl.Controls.TDragMode DragMode
        {
            get { return base.DragMode; }
            set { base.DragMode= value; }
        }
        /// <summary>
        /// Shadow for Enabled property
        /// </summary>
        public bool get_Enabled() { return base.Enabled; }

        /// <summary>
        /// Shadow for Enabled property
        /// </summary>
        public void set_Enabled(bool Value) { base.Enabled = Value; }


        /// <summary>
        /// Test to see if the store status of Enabled is true or false
        /// </summary>
        public bool stored_Enabled() { return base.stored_Enabled(); }

        /// <summary>
        /// Shadow for Font property
        /// </summary>
        public TFont get_Font() { return base.Font; }

        /// <summary>
        /// Shadow for Font property
        /// </summary>
        public void set_Font(TFont Value) { base.Font = Value; }


        /// <summary>
        /// Test to see if the store status of Font is true or false
        /// </summary>
        public bool stored_Font() { return base.stored_Font(); }

        /// <summary>
        /// Shadow for Height property
        /// </summary>
        public int get_Height() { return base.Height; }

        /// <summary>
        /// Shadow for Height property
        /// </summary>
        public void set_Height(int Value) { base.Height = Value; }

        /// <summary>
        /// Default value of Height test
        /// </summary>
        public bool stored_Height() { return false; }

        /// <summary>
        /// Specifies whether the page's tab is highlighted.
        /// </summary>
        [Browsable(true)]
        [DefaultValue((short)0)]
        public bool Highlighted
        {
            get { return Highlight_; }
            set { SetHighlighted(value); }
        }
        /// <summary>
        /// Specifies the index of an image in a tab sheet's associated image list that is displayed for the tab control.
        /// </summary>
        [DefaultValue(0)]
        [Browsable(true)]
        [Elrevia.Vcl.ImgList.TImageIndex]
        public int ImageIndex
        {
            [return: Elrevia.Vcl.ImgList.TImageIndex]
            get { return ImageIndex_; }
            [param: Elrevia.Vcl.ImgList.TImageIndex]
            set { SetImageIndex(value); }
        }
        /// <summary>
        /// Shadow for Left property
        /// </summary>
        public int get_Left() { return base.Left; }

        /// <summary>
        /// Shadow for Left property
        /// </summary>
        public void set_Left(int Value) { base.Left = Value; }

        /// <summary>
        /// Default value of Left test
        /// </summary>
        public bool stored_Left() { return false; }

        /// <summary>
        /// Sets the maximum and minimum values the parent control can be adjusted to.
        /// </summary>
        [Browsable(true)]

        public Elrevia.Vcl.Controls.TSizeConstraints  Constraints
        {
            get { return base.Constraints; }
            set { base.Constraints= value; }
        }
        /// <summary>
        /// Property shadow for PageIndex
        /// </summary>
        public int get_PageIndex() { return GetPageIndex_(); }

        /// <summary>
        /// Property shadow for PageIndex
        /// </summary>
        public void set_PageIndex(int Value) { SetPageIndex_(Value); }

        /// <summary>
        /// Default value for PageIndex
        /// </summary>
        public bool stored_PageIndex() { return false; }

        /// <summary>
        /// Specifies whether the tab sheet's font uses the parent control's.
        /// </summary>
        [DefaultValue((short)(-1))]
        [Browsable(true)]
        public bool ParentFont
        {
            get { return base.ParentFont; }
            set { base.ParentFont= value; }
        }
        /// <summary>
        /// Specifies whether a component uses either its parent control's strings for hints or uses its own strings.
        /// </summary>
        [Browsable(true)]
        [DefaultValue((short)(-1))]
        public bool ParentShowHint
        {
            get { return base.ParentShowHint; }
            set { base.ParentShowHint= value; }
        }
        /// <summary>
        /// Specifies the pop-up menu for the tab sheet.
        /// </summary>
        [Browsable(true)]
        public Elrevia.Vcl.Menus.TPopupMenu  PopupMenu
        {
            get { return base.PopupMenu; }
            set { base.PopupMenu= value; }
        }
        /// <summary>
        /// Shadow for ShowHint property
        /// </summary>
        public bool get_ShowHint() { return base.ShowHint; }

        /// <summary>
        /// Shadow for ShowHint property
        /// </summary>
        public void set_ShowHint(bool Value) { base.ShowHint = Value; }


        /// <summary>
        /// Test to see if the store status of ShowHint is true or false
        /// </summary>
        public bool stored_ShowHint() { return base.stored_ShowHint(); }

        /// <summary>
        /// Specifies whether a tab is displayed on its page control.
        /// </summary>
        [Browsable(true)]
        [DefaultValue((short)(-1))]
        public bool TabVisible
        {
            // Returns the requested visibility, not whether the tab is currently shown.
            get { return FTabVisibleSet; }
            set { TabVisibleChanged(value); }
        }
        /// <summary>
        /// Shadow for Top property
        /// </summary>
        public int get_Top() { return base.Top; }

        /// <summary>
        /// Shadow for Top property
        /// </summary>
        public void set_Top(int Value) { base.Top = Value; }

        /// <summary>
        /// Default value of Top test
        /// </summary>
        public bool stored_Top() { return false; }

        /// <summary>
        /// Shadow for Visible property
        /// </summary>
        public bool get_Visible() { return base.Visible; }

        /// <summary>
        /// Shadow for Visible property
        /// </summary>
        public void set_Visible(bool Value) { base.Visible = Value; }

        /// <summary>
        /// Default value of Visible test
        /// </summary>
        public bool stored_Visible() { return false; }

        /// <summary>
        /// Shadow for Width property
        /// </summary>
        public int get_Width() { return base.Width; }

        /// <summary>
        /// Shadow for Width property
        /// </summary>
        public void set_Width(int Value) { base.Width = Value; }

        /// <summary>
        /// Default value of Width test
        /// </summary>
        public bool stored_Width() { return false; }
        #region Event accessors for events declared in ancestor classes made public.
        [MethodImpl(MethodImplOptions.Synchronized)]
        public Elrevia.Vcl.Controls.TContextPopupEvent get_OnContextPopup() { return base.get_OnContextPopup(); }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnContextPopup(Elrevia.Vcl.Controls.TContextPopupEvent Value) { base.set_OnContextPopup(Value); }

        /// <summary>
        /// OnContextPopup
        /// </summary>
        new public event Elrevia.Vcl.Controls.TContextPopupEvent OnContextPopup {
            [MethodImpl(MethodImplOptions.Synchronized)] add { base.OnContextPopup += value; }
            [MethodImpl(MethodImplOptions.Synchronized)] remove { base.OnContextPopup -= value; }
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public Elrevia.Vcl.Controls.TDragDropEvent get_OnDragDrop() { return base.get_OnDragDrop(); }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnDragDrop(Elrevia.Vcl.Controls.TDragDropEvent Value) { base.set_OnDragDrop(Value); }

        /// <summary>
        /// OnDragDrop
        /// </summary>
        new public event Elrevia.Vcl.Controls.TDragDropEvent OnDragDrop {
            [MethodImpl(MethodImplOptions.Synchronized)] add { base.OnDragDrop += value; }
            [MethodImpl(MethodImplOptions.Synchronized)] remove { base.OnDragDrop -= value; }
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public Elrevia.Vcl.Controls.TDragOverEvent get_OnDragOver() { return base.get_OnDragOver(); }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnDragOver(Elrevia.Vcl.Controls.TDragOverEvent Value) { base.set_OnDragOver(Value); }

        /// <summary>
        /// OnDragOver
        /// </summary>
        new public event Elrevia.Vcl.Controls.TDragOverEvent OnDragOver {
            [MethodImpl(MethodImplOptions.Synchronized)] add { base.OnDragOver += value; }
            [MethodImpl(MethodImplOptions.Synchronized)] remove { base.OnDragOver -= value; }
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public Elrevia.Vcl.Controls.TEndDragEvent get_OnEndDrag() { return base.get_OnEndDrag(); }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnEndDrag(Elrevia.Vcl.Controls.TEndDragEvent Value) { base.set_OnEndDrag(Value); }

        /// <summary>
        /// OnEndDrag
        /// </summary>
        new public event Elrevia.Vcl.Controls.TEndDragEvent OnEndDrag {
            [MethodImpl(MethodImplOptions.Synchronized)] add { base.OnEndDrag += value; }
            [MethodImpl(MethodImplOptions.Synchronized)] remove { base.OnEndDrag -= value; }
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public Elrevia.Vcl.Classes.TNotifyEvent get_OnEnter() { return base.get_OnEnter(); }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnEnter(Elrevia.Vcl.Classes.TNotifyEvent Value) { base.set_OnEnter(Value); }

        /// <summary>
        /// OnEnter
        /// </summary>
        new public event Elrevia.Vcl.Classes.TNotifyEvent OnEnter {
            [MethodImpl(MethodImplOptions.Synchronized)] add { base.OnEnter += value; }
            [MethodImpl(MethodImplOptions.Synchronized)] remove { base.OnEnter -= value; }
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public Elrevia.Vcl.Classes.TNotifyEvent get_OnExit() { return base.get_OnExit(); }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnExit(Elrevia.Vcl.Classes.TNotifyEvent Value) { base.set_OnExit(Value); }

        /// <summary>
        /// OnExit
        /// </summary>
        new public event Elrevia.Vcl.Classes.TNotifyEvent OnExit {
            [MethodImpl(MethodImplOptions.Synchronized)] add { base.OnExit += value; }
            [MethodImpl(MethodImplOptions.Synchronized)] remove { base.OnExit -= value; }
        }
        /// <summary>
        /// OnHide
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public Elrevia.Vcl.Classes.TNotifyEvent get_OnHide() { return FrmOnHide; }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnHide(Elrevia.Vcl.Classes.TNotifyEvent Value) { FrmOnHide = Value; }

        /// <summary>
        /// OnHide
        /// </summary>
        new public event Elrevia.Vcl.Classes.TNotifyEvent OnHide {
            // Add replaces any earlier handler rather than combining them, so only one OnHide
            // handler is held at a time.
            [MethodImpl(MethodImplOptions.Synchronized)] add { set_OnHide( value ); }
            // Remove clears the handler only when it is the same one currently set; any other
            // value leaves it unchanged.
            [MethodImpl(MethodImplOptions.Synchronized)] remove { if( get_OnHide() == value ) set_OnHide( null ); }
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public Elrevia.Vcl.Controls.TMouseEvent get_OnMouseDown() { return base.get_OnMouseDown(); }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnMouseDown(Elrevia.Vcl.Controls.TMouseEvent Value) { base.set_OnMouseDown(Value); }

        /// <summary>
        /// OnMouseDown
        /// </summary>
        new public event Elrevia.Vcl.Controls.TMouseEvent OnMouseDown {
            [MethodImpl(MethodImplOptions.Synchronized)] add { base.OnMouseDown += value; }
            [MethodImpl(MethodImplOptions.Synchronized)] remove { base.OnMouseDown -= value; }
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public Elrevia.Vcl.Controls.TMouseMoveEvent get_OnMouseMove() { return base.get_OnMouseMove(); }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnMouseMove(Elrevia.Vcl.Controls.TMouseMoveEvent Value) { base.set_OnMouseMove(Value); }

        /// <summary>
        /// OnMouseMove
        /// </summary>
        new public event Elrevia.Vcl.Controls.TMouseMoveEvent OnMouseMove {
            [MethodImpl(MethodImplOptions.Synchronized)] add { base.OnMouseMove += value; }
            [MethodImpl(MethodImplOptions.Synchronized)] remove { base.OnMouseMove -= value; }
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public Elrevia.Vcl.Controls.TMouseEvent get_OnMouseUp() { return base.get_OnMouseUp(); }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnMouseUp(Elrevia.Vcl.Controls.TMouseEvent Value) { base.set_OnMouseUp(Value); }

        /// <summary>
        /// OnMouseUp
        /// </summary>
        new public event Elrevia.Vcl.Controls.TMouseEvent OnMouseUp {
            [MethodImpl(MethodImplOptions.Synchronized)] add { base.OnMouseUp += value; }
            [MethodImpl(MethodImplOptions.Synchronized)] remove { base.OnMouseUp -= value; }
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public Elrevia.Vcl.Classes.TNotifyEvent get_OnResize() { return base.OnResize; }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnResize(Elrevia.Vcl.Classes.TNotifyEvent Value) { base.OnResize = Value; }

        /// <summary>
        /// OnResize
        /// </summary>
        new public event Elrevia.Vcl.Classes.TNotifyEvent OnResize {
            [MethodImpl(MethodImplOptions.Synchronized)] add { base.OnResize += value; }
            [MethodImpl(MethodImplOptions.Synchronized)] remove { base.OnResize -= value; }
        }
        /// <summary>
        /// OnShow
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public Elrevia.Vcl.Classes.TNotifyEvent get_OnShow() { return FrmOnShow; }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnShow(Elrevia.Vcl.Classes.TNotifyEvent Value) { FrmOnShow = Value; }

        /// <summary>
        /// OnShow
        /// </summary>
        new public event Elrevia.Vcl.Classes.TNotifyEvent OnShow {
            // As with OnHide, adding replaces the single stored OnShow handler.
            [MethodImpl(MethodImplOptions.Synchronized)] add { set_OnShow( value ); }
            [MethodImpl(MethodImplOptions.Synchronized)] remove { if( get_OnShow() == value ) set_OnShow( null ); }
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public Elrevia.Vcl.Controls.TStartDragEvent get_OnStartDrag() { return base.get_OnStartDrag(); }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnStartDrag(Elrevia.Vcl.Controls.TStartDragEvent Value) { base.set_OnStartDrag(Value); }

        /// <summary>
        /// OnStartDrag
        /// </summary>
        new public event Elrevia.Vcl.Controls.TStartDragEvent OnStartDrag {
            [MethodImpl(MethodImplOptions.Synchronized)] add { base.OnStartDrag += value; }
            [MethodImpl(MethodImplOptions.Synchronized)] remove { base.OnStartDrag -= value; }
        }
        #endregion
    }
}
