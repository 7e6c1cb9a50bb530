/*
 * Wraps the native scroll bar control as a VCL-style component that keeps its own position, range,
 * page size, step sizes and kind in fields, and mirrors them into the window whenever a handle
 * exists. The Position, Min and Max setters all go through SetParams, which validates the range,
 * clamps the position, updates the window and raises OnChange. Scroll notifications arrive through
 * CNHScroll and CNVScroll, and HandleScroll turns each one into a new position. It passes that
 * position through the OnScroll handler before storing it. CreateParams and CreateWnd rebuild the
 * window from the stored fields. For right-to-left horizontal bars, positions are mirrored against
 * Max both when written to the window and when read back.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.ComponentModel;
using Elrevia.Vcl;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Menus;
using Elrevia.Delphi;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Consts;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.SysUtils;

namespace Elrevia.Vcl.StdCtrls
{
    public partial class TScrollBar : TWinControl
    {
        [CLSCompliant(false)]
        [ComVisible(false)]
        public partial class pn : TWinControl.ga
        {
            /// <summary>
            /// Factory hook on the nested pn class: it builds a TScrollBar for the given owner, so
            /// code holding only this class object can create the control.
            /// </summary>
            public override Object __n44d8890f883820620ec58307(Component AOwner)
            {
                return new TScrollBar(AOwner);
            }

            /// <summary>
            /// Stores a single pn instance in cuh, then forces TScrollBar's static constructor to
            /// run. That in turn runs the StdCtrls unit initialisation before any instance is
            /// created.
            /// </summary>
            static pn()
            {
                cuh = new pn();
                RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.StdCtrls.TScrollBar).TypeHandle);
            }

            public pn()
            {
                // Records TScrollBar as the type this class object stands for, and links it to
                // TWinControl.ga.cla as its parent entry.
                FInstanceTypeHandle = typeof(Elrevia.Vcl.StdCtrls.TScrollBar).TypeHandle;
                FClassParent = Elrevia.Vcl.Controls.TWinControl.ga.cla;
            }
        }

        /// <summary>
        /// Computes a new position from a scroll notification, starting from the current position
        /// in bsv. Each result is clamped to [bsw, bsx], offered to the Scroll hook, and stored
        /// through SetScrollPosition. Codes not handled in the switch leave the position unchanged,
        /// so OnScroll still fires with the current value.
        /// </summary>
        internal void HandleScroll(ref TWMScroll u)
        {
            int v = bsv;
            int w;
            tagSCROLLINFO x = new tagSCROLLINFO();
            // Line and page steps are multiplied by e, which CreateParams sets to 1 or -1.
            // Example: position 50, SmallChange 1, line down gives 51 when e is 1, but 49 on a
            // right-to-left horizontal bar where e is -1.
            switch ((TScrollCode)u.ScrollCode)
            {
                case TScrollCode.scLineUp:
                    v -= (ushort)bsz * e;
                    break;
                case TScrollCode.scLineDown:
                    v += (ushort)bsz * e;
                    break;
                case TScrollCode.scPageUp:
                    v -= (ushort)bta * e;
                    break;
                case TScrollCode.scPageDown:
                    v += (ushort)bta * e;
                    break;
                case TScrollCode.scPosition:
                case TScrollCode.scTrack:
                    // For thumb drag and release, the position is read back from the window's
                    // track position, since the message itself is not used here.
                    x.cbSize = (uint)Marshal.SizeOf(x.GetType());
                    // SIF_ALL
                    x.fMask = 23u;
                    Elrevia.Vcl.Windows.Unit.GetScrollInfo(Handle, 2, ref x);
                    v = x.nTrackPos;
                    // The window holds mirrored values on right-to-left horizontal bars, so the
                    // track position is flipped back against the Max value in bsx. Example: Max
                    // 100 with a track position of 30 gives 70.
                    if (!NotRightToLeft())
                        v = bsx - v;
                    break;
                case TScrollCode.scTop:
                    v = bsw;
                    break;
                case TScrollCode.scBottom:
                    v = bsx;
                    break;
            }
            // Clamps to the stored range, so stepping past either end stops at Min or Max rather
            // than overshooting.
            if (v < bsw)
                v = bsw;
            if (v > bsx)
                v = bsx;
            w = v;
            // The OnScroll handler receives w by reference and may change it. SetScrollPosition
            // then clamps the final value again through SetParams and fires OnChange only if it
            // differs from bsv.
            Scroll((TScrollCode)u.ScrollCode, ref w);
            SetScrollPosition(w);
        }

        /// <summary>
        /// Returns false only when the control is right-to-left and the kind is not vertical.
        /// Vertical bars are never mirrored.
        /// </summary>
        internal bool NotRightToLeft()
        {
            int u;
            if (IsRightToLeft() && bsu != TScrollBarKind.sbVertical)
                u = 0;
            else
                u = 1;
            return u != 0;
        }

        /// <summary>
        /// Changing the kind needs a new window, because the kind selects style bits in
        /// CreateParams. Setting the same kind again does nothing.
        /// </summary>
        internal void SetScrollKind(TScrollBarKind u)
        {
            if (bsu != u)
            {
                bsu = u;
                // While bit 1 of the component state is clear, width and height are swapped, so a
                // 121 by 17 horizontal bar becomes 17 by 121. When that bit is set, the stored
                // bounds are kept as they are.
                if (((int)TComponentHelper.get_ComponentState(this) & 1) == 0)
                    SetBounds(Left, Top, Height, Width);
                // Rebuilds the window so that CreateParams applies the new kind's style.
                RecreateWnd();
            }
        }

        /// <summary>
        /// Min, Max and Position each change one value and pass the other two stored values to
        /// SetParams, so all three share its validation and its OnChange firing.
        /// </summary>
        internal void SetScrollMax(int u) => SetParams(bsv, bsw, u);

        internal void SetScrollMin(int u) => SetParams(bsv, u, bsx);

        internal void SetScrollPosition(int u) => SetParams(u, bsw, bsx);

        /// <summary>
        /// Sets the thumb's page size. The value is stored in bsy and pushed to the window with a
        /// redraw if a handle exists; otherwise CreateWnd applies it later.
        /// </summary>
        internal void SetScrollPageSize(int u)
        {
            tagSCROLLINFO v = new tagSCROLLINFO();
            // Values equal to the current page size, or greater than Max, are silently ignored.
            // Example: with Max 100, a page size of 150 leaves bsy unchanged.
            if (bsy != u && u <= bsx)
            {
                bsy = u;
                v.cbSize = (uint)Marshal.SizeOf(v.GetType());
                v.nPage = (uint)u;
                // SIF_PAGE
                v.fMask = 2u;
                if (HandleAllocated())
                    Elrevia.Vcl.Windows.Unit.SetScrollInfo(Handle, 2, ref v, (LongBool)(-1));
            }
        }

        /// <summary>
        /// Horizontal and vertical scroll notifications take the same path, because HandleScroll
        /// works on the stored kind and fields, not on the message's direction.
        /// </summary>
        [MessageMethod(48404)]
        public virtual void CNHScroll(ref TWMScroll Message)
        {
            HandleScroll(ref Message);
        }

        [MessageMethod(48405)]
        public virtual void CNVScroll(ref TWMScroll Message)
        {
            HandleScroll(ref Message);
        }

        /// <summary>
        /// Hands the colour request straight to the default window procedure with the message's own
        /// parameters.
        /// </summary>
        [MessageMethod(48439)]
        public virtual void CNCtlColorScrollBar(ref TMessage Message)
        {
            Elrevia.Vcl.Windows.Unit.CallWindowProc(get_DefWndProc(), Handle, (uint)Message.Msg, Message.WParam, Message.LParam);
        }

        [MessageMethod(20)]
        public virtual void WMEraseBkgnd(ref TWMEraseBkgnd Message)
        {
            // DefaultHandler takes the message as a ref object, so it is boxed here and cast back
            // afterwards. Any replacement object set by the handler becomes the caller's message.
            object _obj = Message;
            DefaultHandler(ref _obj);
            Message = _obj as TWMEraseBkgnd;
        }

        /// <summary>
        /// Builds the window class as a subclass of the native scroll bar. It adds the style for
        /// the stored kind, taken from ScrollBarKinds indexed by bsu.
        /// </summary>
        protected internal override void CreateParams(ref TCreateParams Params)
        {
            base.CreateParams(ref Params);
            CreateSubClass(ref Params, "SCROLLBAR");
            // On vertical bars, the alignment bit puts the bar on the right side normally and on
            // the left side under right-to-left alignment.
            Params.Style = Params.Style | Unit.ScrollBarKinds[(int)bsu];
            if (bsu == TScrollBarKind.sbVertical)
                if (!UseRightToLeftAlignment())
                    // SBS_RIGHTALIGN
                    Params.Style = Params.Style | 4u;
                else
                    // SBS_LEFTALIGN
                    Params.Style = Params.Style | 2u;
            // Sets the step sign e used by HandleScroll. Because this runs on each window
            // creation, e follows the direction in effect when the window was last created.
            if (NotRightToLeft())
                e = 1;
            else
                e = (-1);
        }

        /// <summary>
        /// Creates the window and then loads the stored range, page size and position into it.
        /// </summary>
        protected internal override void CreateWnd()
        {
            tagSCROLLINFO u = new tagSCROLLINFO();
            // The bounds are saved before base.CreateWnd and restored after it, so window creation
            // cannot leave the control at a different size or place.
            TRect v = BoundsRect;
            base.CreateWnd();
            BoundsRect = v;
            // Range and page size are set without redraw. Only the final SetScrollPos redraws, so
            // the bar paints once.
            Elrevia.Vcl.Windows.Unit.SetScrollRange(Handle, 2, bsw, bsx, (LongBool)0);
            u.cbSize = (uint)Marshal.SizeOf(u.GetType());
            u.nPage = (uint)bsy;
            // SIF_PAGE
            u.fMask = 2u;
            Elrevia.Vcl.Windows.Unit.SetScrollInfo(Handle, 2, ref u, (LongBool)0);
            // On right-to-left horizontal bars, the window receives Max minus the position.
            // Example: Max 100 and position 20 puts the thumb at 80.
            if (NotRightToLeft())
                Elrevia.Vcl.Windows.Unit.SetScrollPos(Handle, 2, bsv, (LongBool)(-1));
            else
                Elrevia.Vcl.Windows.Unit.SetScrollPos(Handle, 2, bsx - bsv, (LongBool)(-1));
        }

        /// <summary>
        /// Runs the inherited Changed notification first, then the single OnChange handler held in
        /// btb, if any.
        /// </summary>
        protected internal virtual void Change()
        {
            Changed();
            if (btb != null)
                btb(this);
        }

        /// <summary>
        /// Gives the OnScroll handler in btc a chance to alter the proposed position before
        /// HandleScroll stores it. With no handler the value passes through as is.
        /// </summary>
        protected internal virtual void Scroll(TScrollCode ScrollCode, ref int ScrollPos)
        {
            if (btc != null)
                btc(this, ScrollCode, ref ScrollPos);
        }

        /// <summary>
        /// Sets defaults straight into the fields, so construction neither validates through
        /// SetParams nor fires OnChange.
        /// </summary>
        public TScrollBar(Component AOwner) : base(AOwner)
        {
            Width = 121;
            Height = Elrevia.Vcl.Windows.Unit.GetSystemMetrics(3);
            TabStop = true;
            ControlStyle = TControlStyle.csFramed | TControlStyle.csOpaque | TControlStyle.csDoubleClicks;
            bsu = TScrollBarKind.sbHorizontal;
            bsv = 0;
            bsw = 0;
            bsx = 100;
            // Both step sizes start at TScrollBarInc.MinValue.
            bsz = TScrollBarInc.MinValue;
            bta = TScrollBarInc.MinValue;
            // IME input is switched off only under a Far East locale combined with a Win32Platform
            // value of 2.
            if (Elrevia.Vcl.Units.SysUtils.SysLocale.FarEast && Elrevia.Vcl.Units.SysUtils.Win32Platform == 2)
                ImeMode = TImeMode.imDisable;
        }

        /// <summary>
        /// Applies a position and range together and is the one place that validates them. It
        /// throws EInvalidOperation when Max is below Min or below the page size. Example: with
        /// page size 10, SetParams(5, 0, 8) throws. Otherwise it clamps the position, updates the
        /// window if a handle exists, and raises OnChange only when the position changed.
        /// </summary>
        public void SetParams(int APosition, int AMin, int AMax)
        {
            if (AMax < AMin || AMax < bsy)
                throw new EInvalidOperation(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SScrollBarRange"));
            // Out-of-range positions are clamped, not rejected. Example: SetParams(150, 0, 120)
            // stores 120.
            if (APosition < AMin)
                APosition = AMin;
            if (APosition > AMax)
                APosition = AMax;
            if (bsw != AMin || bsx != AMax)
            {
                bsw = AMin;
                bsx = AMax;
                // The range is redrawn here only when the position stays the same. When the
                // position also changes, the SetScrollPos call below does the redraw.
                if (HandleAllocated())
                    Elrevia.Vcl.Windows.Unit.SetScrollRange(Handle, 2, AMin, AMax, (LongBool)(bsv == APosition ? -1 : 0));
            }
            // A range-only change does not raise OnChange, even if the thumb's relative place
            // moves.
            if (bsv != APosition)
            {
                bsv = APosition;
                if (HandleAllocated())
                    if (NotRightToLeft())
                        Elrevia.Vcl.Windows.Unit.SetScrollPos(Handle, 2, bsv, (LongBool)(-1));
                    else
                        Elrevia.Vcl.Windows.Unit.SetScrollPos(Handle, 2, bsx - bsv, (LongBool)(-1));
                // Each position change re-enables the control before OnChange fires.
                Enabled = true;
                Change();
            }
        }

        /// <summary>
        /// The properties below re-expose inherited members with designer attributes and only
        /// forward to the base class.
        /// </summary>
        [BrowsableAttribute(true)]
        [DefaultValueAttribute((short)0)]
        public new TAlign Align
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
        /// get_, set_ and stored_ triples re-expose inherited properties as methods; the stored_
        /// form returns the base class's decision about streaming the value.
        /// </summary>
        public new TAnchors get_Anchors()
        {
            return base.Anchors;
        }

        public new void set_Anchors(TAnchors Value)
        {
            base.Anchors = Value;
        }

        public bool stored_Anchors()
        {
            return base.stored_Anchors();
        }

        public new Elrevia.Vcl.Classes.TBiDiMode get_BiDiMode()
        {
            return base.BiDiMode;
        }

        public new void set_BiDiMode(Elrevia.Vcl.Classes.TBiDiMode Value)
        {
            base.BiDiMode = Value;
        }

        public bool stored_BiDiMode()
        {
            return base.stored_BiDiMode();
        }

        [BrowsableAttribute(true)]
		public new TSizeConstraints Constraints
		{
			get
			{
				return base.Constraints;
			}

			[param: In]
			set
			{
				base.Constraints = value;
			}
		}

        public new bool get_Ctl3D()
        {
            return base.Ctl3D;
        }

        public new void set_Ctl3D(bool Value)
        {
            base.Ctl3D = Value;
        }

        public bool stored_Ctl3D()
        {
            return base.stored_Ctl3D();
        }

        [BrowsableAttribute(true)]
        [DefaultValueAttribute((short)-12)]
        public new TCursor DragCursor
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

        [BrowsableAttribute(true)]
        [DefaultValueAttribute((short)0)]
        public new TDragKind DragKind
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

        [BrowsableAttribute(true)]
        [DefaultValueAttribute((short)0)]
        public new TDragMode DragMode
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

        public new bool get_Enabled()
        {
            return base.Enabled;
        }

        public new void set_Enabled(bool Value)
        {
            base.Enabled = Value;
        }

        public bool stored_Enabled()
        {
            return base.stored_Enabled();
        }

        /// <summary>
        /// Reading Kind returns bsu; writing it goes through SetScrollKind, which may swap the
        /// bounds and recreate the window.
        /// </summary>
        [BrowsableAttribute(true)]
        [DefaultValueAttribute((short)0)]
        public TScrollBarKind Kind
        {
            get
            {
                return bsu;
            }

            set
            {
                SetScrollKind(value);
            }
        }

        /// <summary>
        /// The step sizes are stored without validation or any window update. HandleScroll reads
        /// them on the next line or page scroll.
        /// </summary>
        [BrowsableAttribute(true)]
        [DefaultValueAttribute((short)1)]
        public TScrollBarInc LargeChange
        {
            get
            {
                return bta;
            }

            set
            {
                bta = value;
            }
        }

        /// <summary>
        /// Writing Max goes through SetParams, so it throws when the new value is below Min or
        /// below PageSize.
        /// </summary>
        [BrowsableAttribute(true)]
        [DefaultValueAttribute(100)]
        public int Max
        {
            get
            {
                return bsx;
            }

            set
            {
                SetScrollMax(value);
            }
        }

        /// <summary>
        /// Writing Min goes through SetParams. Example: with Min 0 and Max 100, setting Min to 150
        /// throws, because Max would then be below Min.
        /// </summary>
        [BrowsableAttribute(true)]
        [DefaultValueAttribute(0)]
        public int Min
        {
            get
            {
                return bsw;
            }

            set
            {
                SetScrollMin(value);
            }
        }

        /// <summary>
        /// Writing PageSize goes through SetScrollPageSize, which ignores values larger than Max
        /// instead of throwing.
        /// </summary>
        [BrowsableAttribute(true)]
        public int PageSize
        {
            get
            {
                return bsy;
            }

            set
            {
                SetScrollPageSize(value);
            }
        }

        [BrowsableAttribute(true)]
        [DefaultValueAttribute((short)-1)]
        public new bool ParentBiDiMode
        {
            get
            {
                return base.ParentBiDiMode;
            }

            set
            {
                base.ParentBiDiMode = value;
            }
        }

        [BrowsableAttribute(true)]
        [DefaultValueAttribute((short)-1)]
        public new bool ParentCtl3D
        {
            get
            {
                return base.ParentCtl3D;
            }

            set
            {
                base.ParentCtl3D = value;
            }
        }

        [BrowsableAttribute(true)]
        [DefaultValueAttribute((short)-1)]
        public new bool ParentShowHint
        {
            get
            {
                return base.ParentShowHint;
            }

            set
            {
                base.ParentShowHint = value;
            }
        }

        [BrowsableAttribute(true)]
        public new TPopupMenu PopupMenu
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
        /// Writing Position goes through SetScrollPosition, so the value is clamped to [Min, Max]
        /// and OnChange fires only on a real change.
        /// </summary>
        [BrowsableAttribute(true)]
        [DefaultValueAttribute(0)]
        public int Position
        {
            get
            {
                return bsv;
            }

            set
            {
                SetScrollPosition(value);
            }
        }

        public new bool get_ShowHint()
        {
            return base.ShowHint;
        }

        public new void set_ShowHint(bool Value)
        {
            base.ShowHint = Value;
        }

        public bool stored_ShowHint()
        {
            return base.stored_ShowHint();
        }

        [BrowsableAttribute(true)]
        [DefaultValueAttribute((short)1)]
        public TScrollBarInc SmallChange
        {
            get
            {
                return bsz;
            }

            set
            {
                bsz = value;
            }
        }

        [BrowsableAttribute(true)]
        [DefaultValueAttribute((short)-1)]
        public new TTabOrder TabOrder
        {
            get
            {
                return base.TabOrder;
            }

            set
            {
                base.TabOrder = value;
            }
        }

        [BrowsableAttribute(true)]
        [DefaultValueAttribute((short)-1)]
        public new bool TabStop
        {
            get
            {
                return base.TabStop;
            }

            set
            {
                base.TabStop = value;
            }
        }

        public new bool get_Visible()
        {
            return base.Visible;
        }

        public new void set_Visible(bool Value)
        {
            base.Visible = Value;
        }

        public bool stored_Visible()
        {
            return base.stored_Visible();
        }

        /// <summary>
        /// The Synchronized accessors lock the control instance while they read or write a handler.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TContextPopupEvent get_OnContextPopup()
        {
            return base.get_OnContextPopup();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnContextPopup(TContextPopupEvent Value)
        {
            base.set_OnContextPopup(Value);
        }

        public new event TContextPopupEvent OnContextPopup
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnContextPopup += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnContextPopup -= value;
            }
        }

        /// <summary>
        /// OnChange is backed by the single field btb, which Change invokes.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnChange()
        {
            return btb;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnChange(TNotifyEvent Value)
        {
            btb = Value;
        }

        /// <summary>
        /// Adding a handler replaces any earlier one rather than combining with it, so only the
        /// last handler added is ever called.
        /// </summary>
        public event TNotifyEvent OnChange
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_OnChange(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                // The slot is cleared only when the given delegate is the same reference as the
                // stored one; other values leave it as it is.
                if (ReferenceEquals(get_OnChange(), value))
                    set_OnChange(null);
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TDragDropEvent get_OnDragDrop()
        {
            return base.get_OnDragDrop();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnDragDrop(TDragDropEvent Value)
        {
            base.set_OnDragDrop(Value);
        }

        public new event TDragDropEvent OnDragDrop
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnDragDrop += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnDragDrop -= value;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TDragOverEvent get_OnDragOver()
        {
            return base.get_OnDragOver();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnDragOver(TDragOverEvent Value)
        {
            base.set_OnDragOver(Value);
        }

        public new event TDragOverEvent OnDragOver
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnDragOver += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnDragOver -= value;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TEndDragEvent get_OnEndDock()
        {
            return base.get_OnEndDock();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnEndDock(TEndDragEvent Value)
        {
            base.set_OnEndDock(Value);
        }

        public new event TEndDragEvent OnEndDock
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnEndDock += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnEndDock -= value;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TEndDragEvent get_OnEndDrag()
        {
            return base.get_OnEndDrag();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnEndDrag(TEndDragEvent Value)
        {
            base.set_OnEndDrag(Value);
        }

        public new event TEndDragEvent OnEndDrag
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnEndDrag += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnEndDrag -= value;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TNotifyEvent get_OnEnter()
        {
            return base.get_OnEnter();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnEnter(TNotifyEvent Value)
        {
            base.set_OnEnter(Value);
        }

        public new event TNotifyEvent OnEnter
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnEnter += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnEnter -= value;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TNotifyEvent get_OnExit()
        {
            return base.get_OnExit();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnExit(TNotifyEvent Value)
        {
            base.set_OnExit(Value);
        }

        public new event TNotifyEvent OnExit
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnExit += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnExit -= value;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TKeyEvent get_OnKeyDown()
        {
            return base.get_OnKeyDown();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnKeyDown(TKeyEvent Value)
        {
            base.set_OnKeyDown(Value);
        }

        public new event TKeyEvent OnKeyDown
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnKeyDown += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnKeyDown -= value;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TKeyPressEvent get_OnKeyPress()
        {
            return base.get_OnKeyPress();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnKeyPress(TKeyPressEvent Value)
        {
            base.set_OnKeyPress(Value);
        }

        public new event TKeyPressEvent OnKeyPress
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnKeyPress += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnKeyPress -= value;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TKeyEvent get_OnKeyUp()
        {
            return base.get_OnKeyUp();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnKeyUp(TKeyEvent Value)
        {
            base.set_OnKeyUp(Value);
        }

        public new event TKeyEvent OnKeyUp
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnKeyUp += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnKeyUp -= value;
            }
        }

        /// <summary>
        /// OnScroll is backed by the single field btc, which Scroll invokes with the position by
        /// reference.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TScrollEvent get_OnScroll()
        {
            return btc;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnScroll(TScrollEvent Value)
        {
            btc = Value;
        }

        /// <summary>
        /// Like OnChange, this event holds a single handler: adding replaces it, and removing
        /// clears it only when the delegate matches the stored one exactly.
        /// </summary>
        public event TScrollEvent OnScroll
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_OnScroll(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if (ReferenceEquals(get_OnScroll(), value))
                    set_OnScroll(null);
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TStartDockEvent get_OnStartDock()
        {
            return base.get_OnStartDock();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnStartDock(TStartDockEvent Value)
        {
            base.set_OnStartDock(Value);
        }

        public new event TStartDockEvent OnStartDock
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnStartDock += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnStartDock -= value;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TStartDragEvent get_OnStartDrag()
        {
            return base.get_OnStartDrag();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnStartDrag(TStartDragEvent Value)
        {
            base.set_OnStartDrag(Value);
        }

        public new event TStartDragEvent OnStartDrag
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnStartDrag += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnStartDrag -= value;
            }
        }

        /// <summary>
        /// Forces the StdCtrls unit's static initialisation to run before TScrollBar is first used.
        /// </summary>
        static TScrollBar()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.StdCtrls.Unit).TypeHandle);
        }
    }
}
