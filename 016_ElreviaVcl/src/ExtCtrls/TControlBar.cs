/*
 * Republishes members of TCustomControlBar on a concrete control bar class, adding no behavior of
 * its own. Plain properties pass values straight through to the base. Anchors, Color, Enabled,
 * ShowHint and Visible instead use explicit get_/set_ methods plus stored_ methods that return the
 * base's answer. Each event has a get_/set_ pair that reads or replaces the base handler and
 * add/remove accessors that combine handlers on the base, and all of these are Synchronized. The
 * nested lm class holds one shared instance in cqj, records TControlBar's type handle, and creates
 * new TControlBar objects for a given owner.
 */
namespace Elrevia.Vcl.ExtCtrls
{
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Elrevia.Vcl;
    using Elrevia.Vcl.Classes;
    using Elrevia.Vcl.Controls;
    using Elrevia.Vcl.Graphics;
    using Elrevia.Vcl.Menus;

    public partial class TControlBar : TCustomControlBar
    {
        /// <summary>
        /// Runs once, before TControlBar is first used. lm's static constructor can also trigger
        /// it. Either way, Unit's static setup finishes before any bar is constructed.
        /// </summary>
        static TControlBar()
        {
            // RunClassConstructor runs Unit's type initializer only if it has not run yet, so
            // reaching this line again through lm's static constructor does not repeat that setup.
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }

        /// <summary>
        /// Passes the owner straight to the base and sets nothing itself, so every initial value
        /// comes from TCustomControlBar. lm's creation method reaches the class through this
        /// constructor.
        /// </summary>
        public TControlBar(Component AOwner) : base(AOwner)
        {
        }

        /// <summary>
        /// Browsable(false) hides Canvas from a property grid. With only a getter, callers receive
        /// the base canvas object and cannot replace it through this class.
        /// </summary>
        [Browsable(false)]
        public TCanvas Canvas
        {
            get
            {
                return base.Canvas;
            }
        }

        /// <summary>
        /// DefaultValue only tells designers and serializers which value counts as unchanged. It
        /// does not assign Align; the value a new bar starts with is whatever the base sets.
        /// </summary>
        [DefaultValue((short) 0), Browsable(true)]
        public TAlign Align
        {
            get
            {
                return base.Align;
            }
            // The setter hands the value to the base unchecked, so any range check or relayout on
            // change happens in TCustomControlBar.
            set
            {
                base.Align = value;
            }
        }

        /// <summary>
        /// Anchors is exposed as a SpecialName method pair rather than a C# property. Both methods
        /// read and write the base Anchors property with nothing in between.
        /// </summary>
        [SpecialName]
        public TAnchors get_Anchors()
        {
            return base.Anchors;
        }

        [SpecialName]
        public void set_Anchors(TAnchors Value)
        {
            base.Anchors = Value;
        }

        /// <summary>
        /// Returns the base's stored_Anchors result unchanged. Color, Enabled, ShowHint and Visible
        /// follow the same get_/set_/stored_ pattern.
        /// </summary>
        public bool stored_Anchors()
        {
            return base.stored_Anchors();
        }

        /// <summary>
        /// AutoDock and the properties that follow forward both ways to the base. Changing one here
        /// has exactly the effect of changing it on TCustomControlBar.
        /// </summary>
        [Browsable(true), DefaultValue((short) -1)]
        public bool AutoDock
        {
            get
            {
                return base.AutoDock;
            }
            set
            {
                base.AutoDock = value;
            }
        }

        /// <summary>
        /// AutoDrag adds no logic of its own; reads and writes land on the base member.
        /// </summary>
        [Browsable(true), DefaultValue((short) -1)]
        public bool AutoDrag
        {
            get
            {
                return base.AutoDrag;
            }
            set
            {
                base.AutoDrag = value;
            }
        }

        /// <summary>
        /// AutoSize is forwarded like its neighbours. Any resizing caused by switching it on is
        /// done by the base setter.
        /// </summary>
        [DefaultValue((short) 0), Browsable(true)]
        public bool AutoSize
        {
            get
            {
                return base.AutoSize;
            }
            set
            {
                base.AutoSize = value;
            }
        }

        /// <summary>
        /// The five bevel properties, starting here, differ from the surrounding ones only in that
        /// their setters mark the value parameter with In.
        /// </summary>
        [Browsable(true), DefaultValue((short) 15)]
        public TBevelEdges BevelEdges
        {
            get
            {
                return base.BevelEdges;
            }
            // In on the setter's value parameter matters only for interop marshaling. Managed
            // callers assign the value exactly as they would through an unmarked setter.
            [param: In]
            set
            {
                base.BevelEdges = value;
            }
        }

        /// <summary>
        /// BevelInner and BevelOuter share the TBevelCut type but are separate base members, so
        /// setting one leaves the other as it was.
        /// </summary>
        [DefaultValue((short) 2), Browsable(true)]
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

        [DefaultValue((short) 1), Browsable(true)]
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

        /// <summary>
        /// BevelKind is forwarded unchanged. How it combines with BevelInner, BevelOuter and
        /// BevelEdges is decided in the base drawing code.
        /// </summary>
        [Browsable(true), DefaultValue((short) 1)]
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

        /// <summary>
        /// This DefaultValue uses an int literal, while the enum and bool defaults use short
        /// literals. The attribute keeps the value boxed as the literal's type.
        /// </summary>
        [Browsable(true), DefaultValue(1)]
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

        /// <summary>
        /// Unlike the bevel setters, BorderWidth's setter has no In marker. The assignment still
        /// goes straight to the base.
        /// </summary>
        [Browsable(true), DefaultValue(0)]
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
        /// Color is read through a method pair instead of a property; get_Color returns the base
        /// value as is.
        /// </summary>
        [SpecialName]
        public TColor get_Color()
        {
            return base.Color;
        }

        /// <summary>
        /// Writing Color here is the same as writing base.Color, so any interaction with
        /// ParentColor is handled by the base.
        /// </summary>
        [SpecialName]
        public void set_Color(TColor Value)
        {
            base.Color = Value;
        }

        /// <summary>
        /// Returns the base's stored_Color result unchanged.
        /// </summary>
        public bool stored_Color()
        {
            return base.stored_Color();
        }

        /// <summary>
        /// There is no DefaultValue here, unlike the scalar properties around it. Getter and setter
        /// pass the TSizeConstraints reference to and from the base.
        /// </summary>
        [Browsable(true)]
        public TSizeConstraints Constraints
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

        /// <summary>
        /// DockSite is forwarded both ways. Whether the bar accepts docked controls depends
        /// entirely on the base's handling of this flag.
        /// </summary>
        [Browsable(true), DefaultValue((short) -1)]
        public bool DockSite
        {
            get
            {
                return base.DockSite;
            }
            set
            {
                base.DockSite = value;
            }
        }

        /// <summary>
        /// DragCursor, DragKind and DragMode, from here on, are plain pass-throughs of the base
        /// drag settings.
        /// </summary>
        [Browsable(true), DefaultValue((short) -12)]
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

        [Browsable(true), DefaultValue((short) 0)]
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

        [DefaultValue((short) 0), Browsable(true)]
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

        /// <summary>
        /// Enabled follows the same explicit get_/set_/stored_ pattern as Anchors and Color; each
        /// call forwards to base.Enabled.
        /// </summary>
        [SpecialName]
        public bool get_Enabled()
        {
            return base.Enabled;
        }

        [SpecialName]
        public void set_Enabled(bool Value)
        {
            base.Enabled = Value;
        }

        /// <summary>
        /// Returns the base's stored_Enabled result unchanged.
        /// </summary>
        public bool stored_Enabled()
        {
            return base.stored_Enabled();
        }

        /// <summary>
        /// ParentBackground and the ParentColor, ParentCtl3D, ParentFont and ParentShowHint
        /// properties after it each forward one flag to the base.
        /// </summary>
        [Browsable(true), DefaultValue((short) -1)]
        public bool ParentBackground
        {
            get
            {
                return base.ParentBackground;
            }
            set
            {
                base.ParentBackground = value;
            }
        }

        [DefaultValue((short) -1), Browsable(true)]
        public bool ParentColor
        {
            get
            {
                return base.ParentColor;
            }
            set
            {
                base.ParentColor = value;
            }
        }

        [Browsable(true), DefaultValue((short) -1)]
        public bool ParentCtl3D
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

        [DefaultValue((short) -1), Browsable(true)]
        public bool ParentFont
        {
            get
            {
                return base.ParentFont;
            }
            set
            {
                base.ParentFont = value;
            }
        }

        [Browsable(true), DefaultValue((short) -1)]
        public bool ParentShowHint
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

        /// <summary>
        /// Picture passes a TPicture reference through with an In-marked setter, in the same way as
        /// Constraints.
        /// </summary>
        [Browsable(true)]
        public TPicture Picture
        {
            get
            {
                return base.Picture;
            }
            [param: In]
            set
            {
                base.Picture = value;
            }
        }

        /// <summary>
        /// PopupMenu has no DefaultValue, so a designer has no stored default to compare against.
        /// The menu reference goes straight to the base.
        /// </summary>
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
        /// RowSize and RowSnap, the two row settings, are forwarded unchanged. Any snapping of
        /// bands to rows uses the base's values.
        /// </summary>
        [DefaultValue(0x1a), Browsable(true)]
        public TRowSize RowSize
        {
            get
            {
                return base.RowSize;
            }
            set
            {
                base.RowSize = value;
            }
        }

        [Browsable(true), DefaultValue((short) -1)]
        public bool RowSnap
        {
            get
            {
                return base.RowSnap;
            }
            set
            {
                base.RowSnap = value;
            }
        }

        /// <summary>
        /// ShowHint uses the explicit method pair. Its interaction with ParentShowHint lives in the
        /// base.
        /// </summary>
        [SpecialName]
        public bool get_ShowHint()
        {
            return base.ShowHint;
        }

        [SpecialName]
        public void set_ShowHint(bool Value)
        {
            base.ShowHint = Value;
        }

        /// <summary>
        /// Returns the base's stored_ShowHint result unchanged.
        /// </summary>
        public bool stored_ShowHint()
        {
            return base.stored_ShowHint();
        }

        /// <summary>
        /// TabOrder and TabStop forward to the base without validation.
        /// </summary>
        [Browsable(true), DefaultValue((short) -1)]
        public TTabOrder TabOrder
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

        [Browsable(true), DefaultValue((short) 0)]
        public bool TabStop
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

        /// <summary>
        /// Visible is exposed through get_/set_ methods. Setting it here is identical to setting
        /// base.Visible.
        /// </summary>
        [SpecialName]
        public bool get_Visible()
        {
            return base.Visible;
        }

        [SpecialName]
        public void set_Visible(bool Value)
        {
            base.Visible = Value;
        }

        /// <summary>
        /// Returns the base's stored_Visible result unchanged.
        /// </summary>
        public bool stored_Visible()
        {
            return base.stored_Visible();
        }

        /// <summary>
        /// Synchronized on an instance method locks the TControlBar instance for the call. This
        /// getter, its setter and the event's add and remove accessors therefore cannot overlap on
        /// one bar. The lock does not cover base code that reads the handler.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TAlignInsertBeforeEvent get_OnAlignInsertBefore()
        {
            return base.OnAlignInsertBefore;
        }

        /// <summary>
        /// Assigning replaces the whole handler the base holds, including handlers attached earlier
        /// through the add accessor below.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnAlignInsertBefore(TAlignInsertBeforeEvent Value)
        {
            base.OnAlignInsertBefore = Value;
        }

        /// <summary>
        /// The base member can be both read and assigned, so += reads it, combines, and writes
        /// back. For example, with A set, adding B stores A+B, and removing A then leaves B. The
        /// lock keeps two adds on one bar from losing a handler.
        /// </summary>
        public event TAlignInsertBeforeEvent OnAlignInsertBefore
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnAlignInsertBefore += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnAlignInsertBefore -= value;
            }
        }

        /// <summary>
        /// Same locking and replace-on-set behavior as OnAlignInsertBefore, for the OnAlignPosition
        /// handler.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TAlignPositionEvent get_OnAlignPosition()
        {
            return base.OnAlignPosition;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnAlignPosition(TAlignPositionEvent Value)
        {
            base.OnAlignPosition = Value;
        }

        /// <summary>
        /// Add and remove perform the same read-combine-write on base.OnAlignPosition.
        /// </summary>
        public event TAlignPositionEvent OnAlignPosition
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnAlignPosition += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnAlignPosition -= value;
            }
        }

        /// <summary>
        /// This getter calls base.get_OnBandDrag() rather than a property, so the base exposes this
        /// handler through explicit methods. The add and remove accessors below still use
        /// base.OnBandDrag.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TBandDragEvent get_OnBandDrag()
        {
            return base.get_OnBandDrag();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnBandDrag(TBandDragEvent Value)
        {
            base.set_OnBandDrag(Value);
        }

        /// <summary>
        /// Band events from here to OnEndBandMove all follow this shape: method-based get/set plus
        /// add/remove on the base member, each under the instance lock.
        /// </summary>
        public event TBandDragEvent OnBandDrag
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnBandDrag += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnBandDrag -= value;
            }
        }

        /// <summary>
        /// Returns whatever TBandInfoEvent handler the base currently holds.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TBandInfoEvent get_OnBandInfo()
        {
            return base.get_OnBandInfo();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnBandInfo(TBandInfoEvent Value)
        {
            base.set_OnBandInfo(Value);
        }

        public event TBandInfoEvent OnBandInfo
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnBandInfo += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnBandInfo -= value;
            }
        }

        /// <summary>
        /// OnBandMove, OnBeginBandMove and OnEndBandMove are forwarded separately, so a handler
        /// attached to one is not seen by the others.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TBandMoveEvent get_OnBandMove()
        {
            return base.get_OnBandMove();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnBandMove(TBandMoveEvent Value)
        {
            base.set_OnBandMove(Value);
        }

        public event TBandMoveEvent OnBandMove
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnBandMove += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnBandMove -= value;
            }
        }

        /// <summary>
        /// OnBandPaint is forwarded like the other band events; drawing still happens in the base.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TBandPaintEvent get_OnBandPaint()
        {
            return base.get_OnBandPaint();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnBandPaint(TBandPaintEvent Value)
        {
            base.set_OnBandPaint(Value);
        }

        public event TBandPaintEvent OnBandPaint
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnBandPaint += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnBandPaint -= value;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TBeginBandMoveEvent get_OnBeginBandMove()
        {
            return base.get_OnBeginBandMove();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnBeginBandMove(TBeginBandMoveEvent Value)
        {
            base.set_OnBeginBandMove(Value);
        }

        public event TBeginBandMoveEvent OnBeginBandMove
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnBeginBandMove += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnBeginBandMove -= value;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TEndBandMoveEvent get_OnEndBandMove()
        {
            return base.get_OnEndBandMove();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnEndBandMove(TEndBandMoveEvent Value)
        {
            base.set_OnEndBandMove(Value);
        }

        public event TEndBandMoveEvent OnEndBandMove
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnEndBandMove += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnEndBandMove -= value;
            }
        }

        /// <summary>
        /// The event type is fully qualified, so it binds to Elrevia.Vcl.Controls.TCanResizeEvent
        /// whatever other namespaces are imported.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public Elrevia.Vcl.Controls.TCanResizeEvent get_OnCanResize()
        {
            return base.OnCanResize;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnCanResize(Elrevia.Vcl.Controls.TCanResizeEvent Value)
        {
            base.OnCanResize = Value;
        }

        /// <summary>
        /// Add and remove read, combine and write back base.OnCanResize under the instance lock.
        /// </summary>
        public event Elrevia.Vcl.Controls.TCanResizeEvent OnCanResize
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnCanResize += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnCanResize -= value;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnClick()
        {
            return base.get_OnClick();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnClick(TNotifyEvent Value)
        {
            base.set_OnClick(Value);
        }

        /// <summary>
        /// Only OnClick has a stored_ method among the events, and it is Synchronized like the
        /// accessors. It returns the base's answer.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool stored_OnClick()
        {
            return base.stored_OnClick();
        }

        /// <summary>
        /// Handlers attached here go into the same base slot that set_OnClick replaces, so a later
        /// set_OnClick discards them.
        /// </summary>
        public event TNotifyEvent OnClick
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnClick += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnClick -= value;
            }
        }

        /// <summary>
        /// OnConstrainedResize uses property-style access on the base, like OnCanResize.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TConstrainedResizeEvent get_OnConstrainedResize()
        {
            return base.OnConstrainedResize;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnConstrainedResize(TConstrainedResizeEvent Value)
        {
            base.OnConstrainedResize = Value;
        }

        public event TConstrainedResizeEvent OnConstrainedResize
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnConstrainedResize += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnConstrainedResize -= value;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TContextPopupEvent get_OnContextPopup()
        {
            return base.get_OnContextPopup();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnContextPopup(TContextPopupEvent Value)
        {
            base.set_OnContextPopup(Value);
        }

        public event TContextPopupEvent OnContextPopup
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
        /// OnDockDrop and OnDockOver, which follow, use the base's assignable members directly.
        /// Their add and remove are read-combine-write steps.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TDockDropEvent get_OnDockDrop()
        {
            return base.OnDockDrop;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnDockDrop(TDockDropEvent Value)
        {
            base.OnDockDrop = Value;
        }

        public event TDockDropEvent OnDockDrop
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnDockDrop += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnDockDrop -= value;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TDockOverEvent get_OnDockOver()
        {
            return base.OnDockOver;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnDockOver(TDockOverEvent Value)
        {
            base.OnDockOver = Value;
        }

        public event TDockOverEvent OnDockOver
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnDockOver += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnDockOver -= value;
            }
        }

        /// <summary>
        /// OnDblClick and OnClick use the same TNotifyEvent type but separate base slots.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnDblClick()
        {
            return base.get_OnDblClick();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnDblClick(TNotifyEvent Value)
        {
            base.set_OnDblClick(Value);
        }

        public event TNotifyEvent OnDblClick
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnDblClick += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnDblClick -= value;
            }
        }

        /// <summary>
        /// OnDragDrop and OnDragOver are forwarded through base methods for get and set.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TDragDropEvent get_OnDragDrop()
        {
            return base.get_OnDragDrop();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnDragDrop(TDragDropEvent Value)
        {
            base.set_OnDragDrop(Value);
        }

        public event TDragDropEvent OnDragDrop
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
        public TDragOverEvent get_OnDragOver()
        {
            return base.get_OnDragOver();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnDragOver(TDragOverEvent Value)
        {
            base.set_OnDragOver(Value);
        }

        public event TDragOverEvent OnDragOver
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

        /// <summary>
        /// OnEndDock and OnEndDrag, the two end events, share the TEndDragEvent type but map to
        /// different base members.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TEndDragEvent get_OnEndDock()
        {
            return base.get_OnEndDock();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnEndDock(TEndDragEvent Value)
        {
            base.set_OnEndDock(Value);
        }

        public event TEndDragEvent OnEndDock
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
        public TEndDragEvent get_OnEndDrag()
        {
            return base.get_OnEndDrag();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnEndDrag(TEndDragEvent Value)
        {
            base.set_OnEndDrag(Value);
        }

        public event TEndDragEvent OnEndDrag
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

        /// <summary>
        /// OnEnter and OnExit, which follows, forward focus notifications to separate base
        /// handlers.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnEnter()
        {
            return base.get_OnEnter();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnEnter(TNotifyEvent Value)
        {
            base.set_OnEnter(Value);
        }

        public event TNotifyEvent OnEnter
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
        public TNotifyEvent get_OnExit()
        {
            return base.get_OnExit();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnExit(TNotifyEvent Value)
        {
            base.set_OnExit(Value);
        }

        public event TNotifyEvent OnExit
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

        /// <summary>
        /// OnGetSiteInfo is read and assigned as a base member, so its add and remove use the
        /// read-combine-write path.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TGetSiteInfoEvent get_OnGetSiteInfo()
        {
            return base.OnGetSiteInfo;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnGetSiteInfo(TGetSiteInfoEvent Value)
        {
            base.OnGetSiteInfo = Value;
        }

        public event TGetSiteInfoEvent OnGetSiteInfo
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnGetSiteInfo += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnGetSiteInfo -= value;
            }
        }

        /// <summary>
        /// OnMouseDown and OnMouseUp share TMouseEvent. OnMouseMove uses its own TMouseMoveEvent
        /// type.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TMouseEvent get_OnMouseDown()
        {
            return base.get_OnMouseDown();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnMouseDown(TMouseEvent Value)
        {
            base.set_OnMouseDown(Value);
        }

        public event TMouseEvent OnMouseDown
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnMouseDown += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnMouseDown -= value;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TMouseMoveEvent get_OnMouseMove()
        {
            return base.get_OnMouseMove();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnMouseMove(TMouseMoveEvent Value)
        {
            base.set_OnMouseMove(Value);
        }

        public event TMouseMoveEvent OnMouseMove
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnMouseMove += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnMouseMove -= value;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TMouseEvent get_OnMouseUp()
        {
            return base.get_OnMouseUp();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnMouseUp(TMouseEvent Value)
        {
            base.set_OnMouseUp(Value);
        }

        public event TMouseEvent OnMouseUp
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnMouseUp += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnMouseUp -= value;
            }
        }

        /// <summary>
        /// OnPaint is forwarded through base methods. Replacing it via set_OnPaint drops handlers
        /// added with +=.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnPaint()
        {
            return base.get_OnPaint();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnPaint(TNotifyEvent Value)
        {
            base.set_OnPaint(Value);
        }

        public event TNotifyEvent OnPaint
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnPaint += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnPaint -= value;
            }
        }

        /// <summary>
        /// OnResize is an assignable base member, like OnCanResize and OnConstrainedResize.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnResize()
        {
            return base.OnResize;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnResize(TNotifyEvent Value)
        {
            base.OnResize = Value;
        }

        public event TNotifyEvent OnResize
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnResize += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnResize -= value;
            }
        }

        /// <summary>
        /// OnStartDock and OnStartDrag, the two start events, are forwarded through base get_/set_
        /// methods.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TStartDockEvent get_OnStartDock()
        {
            return base.get_OnStartDock();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnStartDock(TStartDockEvent Value)
        {
            base.set_OnStartDock(Value);
        }

        public event TStartDockEvent OnStartDock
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
        public TStartDragEvent get_OnStartDrag()
        {
            return base.get_OnStartDrag();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnStartDrag(TStartDragEvent Value)
        {
            base.set_OnStartDrag(Value);
        }

        public event TStartDragEvent OnStartDrag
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
        /// OnUnDock is read and assigned directly on the base; the lock covers only these
        /// accessors.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TUnDockEvent get_OnUnDock()
        {
            return base.OnUnDock;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnUnDock(TUnDockEvent Value)
        {
            base.OnUnDock = Value;
        }

        public event TUnDockEvent OnUnDock
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnUnDock += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnUnDock -= value;
            }
        }

        [ComVisible(false), CLSCompliant(false)]
        public partial class lm : TCustomControlBar.ll
        {
            /// <summary>
            /// Runs once for lm. It stores a new lm in cqj first, then forces TControlBar's type
            /// initializer, which in turn forces Unit's.
            /// </summary>
            static lm()
            {
                // The lm instance constructor runs during this assignment, so FClassParent takes
                // TCustomControlBar.ll.cqi as it is at that moment. Accessing that static field
                // makes the runtime initialize ll first.
                cqj = new TControlBar.lm();
                // After this line, cqj is set and TControlBar and Unit have both been initialized,
                // in that order.
                RuntimeHelpers.RunClassConstructor(typeof(TControlBar).TypeHandle);
            }

            /// <summary>
            /// Sets FInstanceTypeHandle to TControlBar's type handle and FClassParent to ll.cqi, so
            /// this object describes TControlBar and refers to the base's object.
            /// </summary>
            public lm()
            {
                this.FInstanceTypeHandle = typeof(TControlBar).TypeHandle;
                this.FClassParent = TCustomControlBar.ll.cqi;
            }

            /// <summary>
            /// Each call builds a new TControlBar with the given owner and returns it as object.
            /// Code holding only an lm can therefore create bars without naming the class. The
            /// owner is passed on unchecked.
            /// </summary>
            public override object __n44d8890f883820620ec58307(Component AOwner)
            {
                return new TControlBar(AOwner);
            }
        }
    }
}
