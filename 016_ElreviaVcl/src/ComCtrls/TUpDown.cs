/*
 * Publishes the up-down as a ready-to-use component by redeclaring TCustomUpDown's protected
 * members and several inherited control members as public. It adds Browsable and DefaultValue
 * attributes for designers and serialisers. Each property, stored_ method and event accessor
 * forwards straight to the base, so window recreation, range messages and change vetoes all stay
 * in TCustomUpDown. The nested ClassInfoClass registers TUpDown's metadata with TCustomUpDown's
 * entry as its parent.
 */
namespace Elrevia.Vcl.ComCtrls
{
    using System;
    using Elrevia.Delphi;
    using Elrevia.Vcl.CommCtrl;
    using Elrevia.Vcl.ComStrs;
    using Elrevia.Vcl.Classes;
    using Elrevia.Vcl.Controls;
    using Elrevia.Vcl.Forms;
    using Elrevia.Vcl.ImgList;
    using Elrevia.Vcl.Menus;
    using Elrevia.Vcl.Messages;
    using Elrevia.Vcl.Registry;
    using Elrevia.Vcl.RTLConsts;
    using Elrevia.Vcl.StdCtrls;
    using Elrevia.Vcl.SysUtils;
    using Elrevia.Vcl.Types;
    using Elrevia.Vcl.Variants;
    using Elrevia.Vcl.Windows;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.ComponentModel;
    using Elrevia.Vcl;
    
    public partial class TUpDown : TCustomUpDown
    {
        /// <summary>
        /// Changing the side recreates the window through the base setter, detaching and then
        /// reattaching any associate.
        /// </summary>
        [DefaultValue((short)1)]
        [Browsable(true)]
        new public TUDAlignButton AlignButton
        {
            get
            {
                return base.AlignButton;
            }
            set
            {
                base.AlignButton = value;
            }
        }
        /// <summary>
        /// stored_Anchors below returns the base's decision on whether Anchors should be stored.
        /// </summary>
        public TAnchors Anchors
        {
            get
            {
                return base.Anchors;
            }
            set
            {
                base.Anchors = value;
            }
        }
        new public bool stored_Anchors()
        {
            return base.stored_Anchors();
        } // stored_Anchors
        /// <summary>
        /// Assigning throws when another up-down on the same parent already uses the control.
        /// Unsuitable controls are dropped without an error, leaving Associate null: those with a
        /// different parent, up-downs, tree and list views, and DB edits and memos matched by class
        /// name.
        /// </summary>
        [Browsable(true)]
        new public TWinControl Associate
        {
            get
            {
                return base.Associate;
            }
            set
            {
                base.Associate = value;
            }
        }
        /// <summary>
        /// Setting it recreates the window, since arrow-key handling is a creation style bit.
        /// </summary>
        [DefaultValue((short)(-1))]
        [Browsable(true)]
        new public bool ArrowKeys
        {
            get
            {
                return base.ArrowKeys;
            }
            set
            {
                base.ArrowKeys = value;
            }
        }
        /// <summary>
        /// Enabled, Hint, ShowHint and Visible are public wrappers, each paired with a stored_
        /// method that returns the base's answer.
        /// </summary>
        public bool Enabled
        {
            get
            {
                return base.Enabled;
            }
            set
            {
                base.Enabled = value;
            }
        }
        new public bool stored_Enabled()
        {
            return base.stored_Enabled();
        } // stored_Enabled
        public string Hint
        {
            get
            {
                return base.Hint;
            }
            set
            {
                base.Hint = value;
            }
        }
        new public bool stored_Hint()
        {
            return base.stored_Hint();
        } // stored_Hint
        /// <summary>
        /// The attribute default of 0 matches the constructor's FMin; setting a new value resends
        /// the full range to an existing window.
        /// </summary>
        [DefaultValue((short)0)]
        [Browsable(true)]
        new public short Min
        {
            get
            {
                return base.Min;
            }
            set
            {
                base.Min = value;
            }
        }
        /// <summary>
        /// The default of 100 matches FMax from the constructor; the base setter ignores an
        /// unchanged value.
        /// </summary>
        [DefaultValue((short)100)]
        [Browsable(true)]
        new public short Max
        {
            get
            {
                return base.Max;
            }
            set
            {
                base.Max = value;
            }
        }
        /// <summary>
        /// Step per press; the base setter rewrites only the increment of the control's first
        /// acceleration entry.
        /// </summary>
        [DefaultValue(1)]
        [Browsable(true)]
        new public int Increment
        {
            get
            {
                return base.Increment;
            }
            set
            {
                base.Increment = value;
            }
        }
        /// <summary>
        /// Forwards the base control's size constraints unchanged.
        /// </summary>
        [Browsable(true)]
        new public TSizeConstraints Constraints
        {
            get
            {
                return base.Constraints;
            }
            set
            {
                base.Constraints = value;
            }
        }
        /// <summary>
        /// Setting it swaps Width and Height unless the component is loading or updating, then
        /// recreates the window.
        /// </summary>
        [DefaultValue((short)1)]
        [Browsable(true)]
        new public TUDOrientation Orientation
        {
            get
            {
                return base.Orientation;
            }
            set
            {
                base.Orientation = value;
            }
        }
        [DefaultValue((short)(-1))]
        [Browsable(true)]
        new public bool ParentShowHint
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
        [Browsable(true)]
        new public TPopupMenu PopupMenu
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
        /// Reads query the live window when a handle exists. Writes outside design time can be
        /// refused by OnChanging or OnChangingEx, which keeps the old value. At design time a write
        /// also updates an edit associate's text.
        /// </summary>
        [DefaultValue((short)0)]
        [Browsable(true)]
        new public short Position
        {
            get
            {
                return base.Position;
            }
            set
            {
                base.Position = value;
            }
        }
        public bool ShowHint
        {
            get
            {
                return base.ShowHint;
            }
            set
            {
                base.ShowHint = value;
            }
        }
        new public bool stored_ShowHint()
        {
            return base.stored_ShowHint();
        } // stored_ShowHint
        [DefaultValue((short)(-1))]
        [Browsable(true)]
        new public TTabOrder TabOrder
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
        /// <summary>
        /// Forwards to the base; the DefaultValue attribute only describes the default to designers
        /// and does not set it.
        /// </summary>
        [DefaultValue((short)0)]
        [Browsable(true)]
        new public bool TabStop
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
        /// When false, the base adds style bit 128 at creation; changing it recreates the window.
        /// </summary>
        [DefaultValue((short)(-1))]
        [Browsable(true)]
        new public bool Thousands
        {
            get
            {
                return base.Thousands;
            }
            set
            {
                base.Thousands = value;
            }
        }
        public bool Visible
        {
            get
            {
                return base.Visible;
            }
            set
            {
                base.Visible = value;
            }
        }
        new public bool stored_Visible()
        {
            return base.stored_Visible();
        } // stored_Visible
        /// <summary>
        /// Turning wrapping on sets style bit 1 at creation; any change recreates the window.
        /// </summary>
        [DefaultValue((short)0)]
        [Browsable(true)]
        new public bool Wrap
        {
            get
            {
                return base.Wrap;
            }
            set
            {
                base.Wrap = value;
            }
        }
        /// <summary>
        /// Synchronized wrappers around the base accessors, which hold one handler field.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TUDChangingEvent get_OnChanging()
        {
            return base.get_OnChanging();
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnChanging(TUDChangingEvent Value)
        {
            base.set_OnChanging(Value);
        }
        /// <summary>
        /// += on the base event replaces the stored handler instead of adding a second one, and -=
        /// clears it only for the same delegate instance, so only the last subscriber is called.
        /// </summary>
        public new event TUDChangingEvent OnChanging
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnChanging += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnChanging -= value;
            }
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TUDChangingEventEx get_OnChangingEx()
        {
            return base.get_OnChangingEx();
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnChangingEx(TUDChangingEventEx Value)
        {
            base.set_OnChangingEx(Value);
        }
        /// <summary>
        /// Its handler runs after OnChanging and receives that verdict, the proposed value and the
        /// direction; its own answer is the one returned.
        /// </summary>
        public new event TUDChangingEventEx OnChangingEx
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnChangingEx += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnChangingEx -= value;
            }
        }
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
        /// <summary>
        /// Forwards to the inherited context popup event, so that event's combining rules are the
        /// base's.
        /// </summary>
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
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TUDClickEvent get_OnClick()
        {
            return base.get_OnClick();
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnClick(TUDClickEvent Value)
        {
            base.set_OnClick(Value);
        }
        /// <summary>
        /// Raised by the scroll handlers with btNext or btPrev only when the reported position
        /// differs from the cached one. It follows the same single-handler rule as OnChanging.
        /// </summary>
        public new event TUDClickEvent OnClick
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
        /// The focus and mouse events from here on are plain forwards to the inherited events.
        /// </summary>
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
        public new TMouseEvent get_OnMouseDown()
        {
            return base.get_OnMouseDown();
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnMouseDown(TMouseEvent Value)
        {
            base.set_OnMouseDown(Value);
        }
        public new event TMouseEvent OnMouseDown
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
        public new TMouseMoveEvent get_OnMouseMove()
        {
            return base.get_OnMouseMove();
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnMouseMove(TMouseMoveEvent Value)
        {
            base.set_OnMouseMove(Value);
        }
        public new event TMouseMoveEvent OnMouseMove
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
        public new TMouseEvent get_OnMouseUp()
        {
            return base.get_OnMouseUp();
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnMouseUp(TMouseEvent Value)
        {
            base.set_OnMouseUp(Value);
        }
        public new event TMouseEvent OnMouseUp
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
        /// Ensures the Unit class's static initialisation has run before TUpDown is used.
        /// </summary>
        static TUpDown()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
        
        /// <summary>
        /// All defaults come from the base constructor.
        /// </summary>
        public TUpDown(Component AOwner) : base(AOwner)
        {
        }
        
        [CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public new partial class ClassInfoClass : TCustomUpDown.ClassInfoClass
        {
            /// <summary>
            /// Shared metadata entry for TUpDown, created once by the static constructor.
            /// </summary>
            public static ClassInfoClass UpDownClassInfo;
            /// <summary>
            /// Points the entry at TUpDown and links it to TCustomUpDown's shared entry as its
            /// parent.
            /// </summary>
            public ClassInfoClass() : base()
            {
                FInstanceTypeHandle = typeof(TUpDown).TypeHandle;
                FClassParent = TCustomUpDown.ClassInfoClass.CustomUpDownClassInfo;
            } // ClassInfoClass
            
            /// <summary>
            /// Building the entry also runs TUpDown's static constructor, which in turn runs
            /// Unit's.
            /// </summary>
            static ClassInfoClass()
            {
                UpDownClassInfo = new ClassInfoClass();
                RuntimeHelpers.RunClassConstructor(typeof(TUpDown).TypeHandle);
            }
            
            /// <summary>
            /// Creates a TUpDown rather than a TCustomUpDown, so this metadata yields the published
            /// class.
            /// </summary>
            public override object __n44d8890f883820620ec58307(Component AOwner)
            {
                return new TUpDown(AOwner);
            }
        }
    }
}
