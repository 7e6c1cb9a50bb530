/*
 * Re-declares members of TCustomComboBoxEx with `new`, adding designer attributes, and registers a
 * nested helper type, xe, that can build instances. Each re-declared property, get_/set_ pair,
 * stored_ test and event forwards straight to the base member of the same name, so the class adds
 * no state or logic of its own. The static constructor makes the ComCtrls unit's static setup run
 * before this class is used. xe records TComboBoxEx's type handle, links to a parent entry and
 * creates new controls for a given owner. The handler accessors and event accessors lock on the
 * control instance while they forward.
 */
namespace Elrevia.Vcl
{
    using global::System.Diagnostics;
    using global::System.Runtime.CompilerServices;
    using global::Elrevia.Delphi;
    using global::Elrevia.Delphi.System;
    using global::Elrevia.Vcl;
    using global::System;
    using global::System.Runtime.InteropServices;
    using global::System.Drawing;
    using global::System.Windows.Forms;
    using Console = global::System.Console;
    using Currency = global::Elrevia.Delphi.Currency;
    using IStream = global::Elrevia.Vcl.ComObj.IStream;
    using TSystem_TObject = global::Elrevia.Delphi.ClassReference;
    using TSystem_TClass = global::Elrevia.Delphi.ClassReference;

    /// <summary>
    /// The unit-name attribute attaches the ComCtrls unit string to the class; the static
    /// constructor below runs the class constructor of the matching ComCtrls unit type.
    /// </summary>
    [global::Elrevia.Delphi.TUnitNameAttribute(@"Elrevia.Vcl.ComCtrls")]
    public class TComboBoxEx : TCustomComboBoxEx
    {
        /// <summary>
        /// Browsable and DefaultValue only inform designers and serializers; they do not set the
        /// starting value, which comes from the base. DefaultValue records a value, and a
        /// serializer can skip the property while it equals that value.
        /// </summary>
        [global::System.ComponentModel.DefaultValue((short)(0))]
        [global::System.ComponentModel.Browsable(true)]
        public new TAlign Align
        {
            get
            {
                // The default assignment is overwritten at once; the getter reads the base on
                // every call and caches nothing.
                TAlign result = default(TAlign);
                result = base.Align;
                return result;
            }

            // The setter passes the value to the base unchanged and makes no check of its own, so
            // any limit on Align is enforced only by the base.
            set { base.Align = value; }
        }

        /// <summary>
        /// AutoCompleteOptions carries a DefaultValue of 2. A designer compares the current value
        /// with that number to decide whether to write it out; it is not applied at construction.
        /// </summary>
        [global::System.ComponentModel.Browsable(true)]
        [global::System.ComponentModel.DefaultValue((short)(2))]
        public new TAutoCompleteOptions AutoCompleteOptions
        {
            get
            {
                TAutoCompleteOptions result = default(TAutoCompleteOptions);
                result = base.AutoCompleteOptions;
                return result;
            }

            // The In marshaling attribute on the value parameter affects interop calls only.
            // Managed callers see the same plain forwarding as the setters that lack it.
            [param: In]
            set { base.AutoCompleteOptions = value; }
        }

        /// <summary>
        /// ItemsEx is exposed as a get_/set_ method pair carrying the special-name flag, as
        /// property accessors do, rather than as a property. Both methods go to the base ItemsEx
        /// property.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialNameAttribute]
        public new TComboExItems get_ItemsEx()
        {
            TComboExItems result = default(TComboExItems);
            // The getter hands back whatever object the base property returns; this wrapper
            // neither creates nor replaces the collection.
            result = base.ItemsEx;
            return result;
        }

        [global::System.Runtime.CompilerServices.SpecialNameAttribute]
        public new void set_ItemsEx([In] TComboExItems Value)
        {
            // What happens to the collection passed in, whether it is kept or its contents taken
            // over, is decided by the base setter alone.
            base.ItemsEx = Value;
        }

        /// <summary>
        /// Returns the base stored_ItemsEx answer as it is. Each stored_ method in this class pairs
        /// with the get_/set_ methods of the same name and follows this pattern.
        /// </summary>
        public new bool stored_ItemsEx()
        {
            bool result = default(bool);
            result = base.stored_ItemsEx();
            return result;
        }

        /// <summary>
        /// Style and StyleEx both record a DefaultValue of 0, but they are independent properties
        /// with separate base members, so setting one never touches the other here.
        /// </summary>
        [global::System.ComponentModel.DefaultValue((short)(0))]
        [global::System.ComponentModel.Browsable(true)]
        public new TComboBoxExStyle Style
        {
            get
            {
                TComboBoxExStyle result = default(TComboBoxExStyle);
                result = base.Style;
                return result;
            }

            set { base.Style = value; }
        }

        [global::System.ComponentModel.Browsable(true)]
        [global::System.ComponentModel.DefaultValue((short)(0))]
        public new TComboBoxExStyles StyleEx
        {
            get
            {
                TComboBoxExStyles result = default(TComboBoxExStyles);
                result = base.StyleEx;
                return result;
            }

            // As with AutoCompleteOptions, the In attribute on this setter changes nothing for
            // managed callers.
            [param: In]
            set { base.StyleEx = value; }
        }

        /// <summary>
        /// Action has Browsable but no DefaultValue, so a designer has no recorded baseline and
        /// must fall back on other means to decide whether to persist it.
        /// </summary>
        [global::System.ComponentModel.Browsable(true)]
        public new TBasicAction Action
        {
            get
            {
                TBasicAction result = default(TBasicAction);
                // The action reference comes straight from the base; a null result means the base
                // holds no action.
                result = base.Action;
                return result;
            }

            set { base.Action = value; }
        }

        /// <summary>
        /// Anchors uses the get_/set_/stored_ method form like ItemsEx; all three methods go to the
        /// base Anchors members.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialNameAttribute]
        public new TAnchors get_Anchors()
        {
            TAnchors result = default(TAnchors);
            result = base.Anchors;
            return result;
        }

        [global::System.Runtime.CompilerServices.SpecialNameAttribute]
        public new void set_Anchors(TAnchors Value)
        {
            // The anchor set is assigned to the base as given, with no merging against the current
            // anchors.
            base.Anchors = Value;
        }

        /// <summary>
        /// This wrapper adds no condition to the storage decision for Anchors; the answer is the
        /// base's.
        /// </summary>
        public new bool stored_Anchors()
        {
            bool result = default(bool);
            result = base.stored_Anchors();
            return result;
        }

        /// <summary>
        /// BiDiMode is exposed through methods, while ParentBiDiMode further down is a property;
        /// both forward independently to the base.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialNameAttribute]
        public new TBiDiMode get_BiDiMode()
        {
            TBiDiMode result = default(TBiDiMode);
            result = base.BiDiMode;
            return result;
        }

        [global::System.Runtime.CompilerServices.SpecialNameAttribute]
        public new void set_BiDiMode(TBiDiMode Value)
        {
            // The setter hands the mode to the base. Any effect on ParentBiDiMode comes from the
            // base, since this class keeps no link between the two.
            base.BiDiMode = Value;
        }

        public new bool stored_BiDiMode()
        {
            bool result = default(bool);
            result = base.stored_BiDiMode();
            return result;
        }

        /// <summary>
        /// Color, Ctl3D, DoubleBuffered, Enabled, Font, ShowHint and Visible repeat the
        /// get_/set_/stored_ method form shown for Anchors.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialNameAttribute]
        public new TColor get_Color()
        {
            TColor result = default(TColor);
            result = base.Color;
            return result;
        }

        [global::System.Runtime.CompilerServices.SpecialNameAttribute]
        public new void set_Color(TColor Value)
        {
            // The colour value is forwarded unchanged; whether ParentColor changes as a result is
            // up to the base.
            base.Color = Value;
        }

        public new bool stored_Color()
        {
            bool result = default(bool);
            result = base.stored_Color();
            return result;
        }

        /// <summary>
        /// Constraints is object-valued. The getter returns the base's object, so changes made
        /// through that reference act on the base's constraints directly.
        /// </summary>
        [global::System.ComponentModel.Browsable(true)]
        public new TSizeConstraints Constraints
        {
            get
            {
                TSizeConstraints result = default(TSizeConstraints);
                result = base.Constraints;
                return result;
            }

            // The setter passes the reference on; whether the base keeps it or copies its values
            // is decided there.
            [param: In]
            set { base.Constraints = value; }
        }

        /// <summary>
        /// Ctl3D is a boolean read through get_Ctl3D; the matching ParentCtl3D property is handled
        /// separately further down.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialNameAttribute]
        public new bool get_Ctl3D()
        {
            bool result = default(bool);
            result = base.Ctl3D;
            return result;
        }

        [global::System.Runtime.CompilerServices.SpecialNameAttribute]
        public new void set_Ctl3D(bool Value)
        {
            base.Ctl3D = Value;
        }

        /// <summary>
        /// The stored_Ctl3D result is the base's answer, with nothing added by this class.
        /// </summary>
        public new bool stored_Ctl3D()
        {
            bool result = default(bool);
            result = base.stored_Ctl3D();
            return result;
        }

        /// <summary>
        /// DoubleBuffered and ParentDoubleBuffered are separate forwards; this class keeps no rule
        /// linking the two values.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialNameAttribute]
        public new bool get_DoubleBuffered()
        {
            bool result = default(bool);
            result = base.DoubleBuffered;
            return result;
        }

        [global::System.Runtime.CompilerServices.SpecialNameAttribute]
        public new void set_DoubleBuffered(bool Value)
        {
            base.DoubleBuffered = Value;
        }

        public new bool stored_DoubleBuffered()
        {
            bool result = default(bool);
            result = base.stored_DoubleBuffered();
            return result;
        }

        /// <summary>
        /// DragCursor, DragKind and DragMode are plain forwarding properties. Their DefaultValue
        /// numbers give designers a baseline only, and the real starting values come from the base.
        /// </summary>
        [global::System.ComponentModel.Browsable(true)]
        [global::System.ComponentModel.DefaultValue((short)(-12))]
        public new TCursor DragCursor
        {
            get
            {
                TCursor result = default(TCursor);
                result = base.DragCursor;
                return result;
            }

            set { base.DragCursor = value; }
        }

        /// <summary>
        /// DragKind is read from the base on every access, so a change made through a base
        /// reference shows up here at once.
        /// </summary>
        [global::System.ComponentModel.Browsable(true)]
        [global::System.ComponentModel.DefaultValue((short)(0))]
        public new TDragKind DragKind
        {
            get
            {
                TDragKind result = default(TDragKind);
                result = base.DragKind;
                return result;
            }

            set { base.DragKind = value; }
        }

        /// <summary>
        /// DragMode likewise adds nothing to the base; assigning it here is the same as assigning
        /// it through the base.
        /// </summary>
        [global::System.ComponentModel.Browsable(true)]
        [global::System.ComponentModel.DefaultValue((short)(0))]
        public new TDragMode DragMode
        {
            get
            {
                TDragMode result = default(TDragMode);
                result = base.DragMode;
                return result;
            }

            set { base.DragMode = value; }
        }

        /// <summary>
        /// Enabled is exposed only through get_/set_/stored_ methods, so code holding a TComboBoxEx
        /// calls these methods rather than a property.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialNameAttribute]
        public new bool get_Enabled()
        {
            bool result = default(bool);
            result = base.Enabled;
            return result;
        }

        [global::System.Runtime.CompilerServices.SpecialNameAttribute]
        public new void set_Enabled(bool Value)
        {
            base.Enabled = Value;
        }

        public new bool stored_Enabled()
        {
            bool result = default(bool);
            result = base.stored_Enabled();
            return result;
        }

        /// <summary>
        /// The font object returned is the base's own, so changing its members changes the
        /// control's font without going through set_Font.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialNameAttribute]
        public new TFont get_Font()
        {
            TFont result = default(TFont);
            result = base.Font;
            return result;
        }

        [global::System.Runtime.CompilerServices.SpecialNameAttribute]
        public new void set_Font(TFont Value)
        {
            // set_Font passes the given font to the base; a null argument goes through this
            // wrapper unchecked.
            base.Font = Value;
        }

        public new bool stored_Font()
        {
            bool result = default(bool);
            result = base.stored_Font();
            return result;
        }

        /// <summary>
        /// ImeMode records a DefaultValue of 3 for designers; the value itself lives only in the
        /// base.
        /// </summary>
        [global::System.ComponentModel.DefaultValue((short)(3))]
        [global::System.ComponentModel.Browsable(true)]
        public new TImeMode ImeMode
        {
            get
            {
                TImeMode result = default(TImeMode);
                result = base.ImeMode;
                return result;
            }

            set { base.ImeMode = value; }
        }

        /// <summary>
        /// The TImeName attribute appears on the property, its return value and its parameter. It
        /// is metadata only and does not alter the string passed through.
        /// </summary>
        [TImeName]
        [global::System.ComponentModel.Browsable(true)]
        public new string ImeName
        {
            [return: TImeName]
            get
            {
                string result = default(string);
                result = base.ImeName;
                return result;
            }

            // Null or empty names go through this setter unchecked; the base decides how to treat
            // them.
            [param: TImeName]
            set { base.ImeName = value; }
        }

        /// <summary>
        /// ItemHeight has no DefaultValue attribute, so a designer has no recorded baseline for it,
        /// unlike MaxLength.
        /// </summary>
        [global::System.ComponentModel.Browsable(true)]
        public new int ItemHeight
        {
            get
            {
                int result = default(int);
                result = base.ItemHeight;
                return result;
            }

            set { base.ItemHeight = value; }
        }

        /// <summary>
        /// MaxLength records its default as an int 0, whereas the neighbouring properties record
        /// theirs as short values.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(0)]
        [global::System.ComponentModel.Browsable(true)]
        public new int MaxLength
        {
            get
            {
                int result = default(int);
                result = base.MaxLength;
                return result;
            }

            set { base.MaxLength = value; }
        }

        /// <summary>
        /// The Parent properties ParentBiDiMode, ParentColor, ParentCtl3D, ParentDoubleBuffered,
        /// ParentFont and ParentShowHint each forward to the base property of the same name and
        /// hold no value here.
        /// </summary>
        [global::System.ComponentModel.Browsable(true)]
        [global::System.ComponentModel.DefaultValue((short)(-1))]
        public new bool ParentBiDiMode
        {
            get
            {
                bool result = default(bool);
                result = base.ParentBiDiMode;
                return result;
            }

            set { base.ParentBiDiMode = value; }
        }

        /// <summary>
        /// ParentColor records 0 where the other Parent properties record -1, so a designer's
        /// default comparison differs between them.
        /// </summary>
        [global::System.ComponentModel.Browsable(true)]
        [global::System.ComponentModel.DefaultValue((short)(0))]
        public new bool ParentColor
        {
            get
            {
                bool result = default(bool);
                result = base.ParentColor;
                return result;
            }

            set { base.ParentColor = value; }
        }

        [global::System.ComponentModel.Browsable(true)]
        [global::System.ComponentModel.DefaultValue((short)(-1))]
        public new bool ParentCtl3D
        {
            get
            {
                bool result = default(bool);
                result = base.ParentCtl3D;
                return result;
            }

            set { base.ParentCtl3D = value; }
        }

        [global::System.ComponentModel.Browsable(true)]
        [global::System.ComponentModel.DefaultValue((short)(-1))]
        public new bool ParentDoubleBuffered
        {
            get
            {
                bool result = default(bool);
                result = base.ParentDoubleBuffered;
                return result;
            }

            set { base.ParentDoubleBuffered = value; }
        }

        [global::System.ComponentModel.Browsable(true)]
        [global::System.ComponentModel.DefaultValue((short)(-1))]
        public new bool ParentFont
        {
            get
            {
                bool result = default(bool);
                result = base.ParentFont;
                return result;
            }

            set { base.ParentFont = value; }
        }

        [global::System.ComponentModel.Browsable(true)]
        [global::System.ComponentModel.DefaultValue((short)(-1))]
        public new bool ParentShowHint
        {
            get
            {
                bool result = default(bool);
                result = base.ParentShowHint;
                return result;
            }

            set { base.ParentShowHint = value; }
        }

        /// <summary>
        /// PopupMenu forwards a menu reference in both directions; a null value means no menu from
        /// this wrapper's point of view.
        /// </summary>
        [global::System.ComponentModel.Browsable(true)]
        public new TPopupMenu PopupMenu
        {
            get
            {
                TPopupMenu result = default(TPopupMenu);
                result = base.PopupMenu;
                return result;
            }

            set { base.PopupMenu = value; }
        }

        /// <summary>
        /// ShowHint and ParentShowHint are separate forwards, one as methods and one as a property.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialNameAttribute]
        public new bool get_ShowHint()
        {
            bool result = default(bool);
            result = base.ShowHint;
            return result;
        }

        [global::System.Runtime.CompilerServices.SpecialNameAttribute]
        public new void set_ShowHint(bool Value)
        {
            base.ShowHint = Value;
        }

        public new bool stored_ShowHint()
        {
            bool result = default(bool);
            result = base.stored_ShowHint();
            return result;
        }

        /// <summary>
        /// TabOrder and TabStop are read and written only through the base; this wrapper does not
        /// renumber other controls.
        /// </summary>
        [global::System.ComponentModel.Browsable(true)]
        [global::System.ComponentModel.DefaultValue((short)(-1))]
        public new TTabOrder TabOrder
        {
            get
            {
                TTabOrder result = default(TTabOrder);
                result = base.TabOrder;
                return result;
            }

            set { base.TabOrder = value; }
        }

        [global::System.ComponentModel.Browsable(true)]
        [global::System.ComponentModel.DefaultValue((short)(-1))]
        public new bool TabStop
        {
            get
            {
                bool result = default(bool);
                result = base.TabStop;
                return result;
            }

            set { base.TabStop = value; }
        }

        /// <summary>
        /// TCaption marks the property, its return value and its parameter as caption text; the
        /// string itself passes through unchanged.
        /// </summary>
        [TCaption]
        [global::System.ComponentModel.Browsable(true)]
        public new string Text
        {
            [return: TCaption]
            get
            {
                string result = default(string);
                result = base.Text;
                return result;
            }

            // With both In and TCaption on the parameter, a managed caller still sees a plain
            // assignment to the base Text.
            [param: In]
            [param: TCaption]
            set { base.Text = value; }
        }

        /// <summary>
        /// Visible closes the get_/set_/stored_ method group; each of the three calls the base
        /// directly.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialNameAttribute]
        public new bool get_Visible()
        {
            bool result = default(bool);
            result = base.Visible;
            return result;
        }

        [global::System.Runtime.CompilerServices.SpecialNameAttribute]
        public new void set_Visible(bool Value)
        {
            base.Visible = Value;
        }

        public new bool stored_Visible()
        {
            bool result = default(bool);
            result = base.stored_Visible();
            return result;
        }

        /// <summary>
        /// Synchronized locks the control instance for the whole call, so this getter is serialized
        /// with every other synchronized accessor on the same control and with any code that locks
        /// the control itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TNotifyEvent get_OnBeginEdit()
        {
            TNotifyEvent result = default(TNotifyEvent);
            // Returns the handler the base currently holds, or null if none is set, as the base
            // reports it.
            result = base.get_OnBeginEdit();
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnBeginEdit(TNotifyEvent Value)
        {
            // set_ goes through the base setter, while the add and remove accessors below go
            // through the base event.
            base.set_OnBeginEdit(Value);
        }

        /// <summary>
        /// OnBeginEdit is offered both as a get_/set_ pair and as an event. Handlers registered
        /// either way end up in the base member.
        /// </summary>
        public new event TNotifyEvent OnBeginEdit
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { base.OnBeginEdit += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { base.OnBeginEdit -= value; }
        }

        /// <summary>
        /// OnChange and the event members that follow repeat the OnBeginEdit pattern: a
        /// synchronized get_, a synchronized set_ and a synchronized event, all forwarding.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TNotifyEvent get_OnChange()
        {
            TNotifyEvent result = default(TNotifyEvent);
            result = base.get_OnChange();
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnChange(TNotifyEvent Value)
        {
            base.set_OnChange(Value);
        }

        public new event TNotifyEvent OnChange
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { base.OnChange += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { base.OnChange -= value; }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TNotifyEvent get_OnClick()
        {
            TNotifyEvent result = default(TNotifyEvent);
            result = base.get_OnClick();
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnClick(TNotifyEvent Value)
        {
            base.set_OnClick(Value);
        }

        /// <summary>
        /// stored_OnClick is the only stored_ method here with the Synchronized flag, so unlike the
        /// property stored_ tests it waits for the instance lock.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new bool stored_OnClick()
        {
            bool result = default(bool);
            result = base.stored_OnClick();
            return result;
        }

        public new event TNotifyEvent OnClick
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { base.OnClick += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { base.OnClick -= value; }
        }

        /// <summary>
        /// OnContextPopup uses its own handler type, TContextPopupEvent, but is forwarded exactly
        /// as the notify-type events are.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TContextPopupEvent get_OnContextPopup()
        {
            TContextPopupEvent result = default(TContextPopupEvent);
            result = base.get_OnContextPopup();
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnContextPopup(TContextPopupEvent Value)
        {
            base.set_OnContextPopup(Value);
        }

        public new event TContextPopupEvent OnContextPopup
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { base.OnContextPopup += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { base.OnContextPopup -= value; }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TNotifyEvent get_OnDblClick()
        {
            TNotifyEvent result = default(TNotifyEvent);
            result = base.get_OnDblClick();
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnDblClick(TNotifyEvent Value)
        {
            base.set_OnDblClick(Value);
        }

        public new event TNotifyEvent OnDblClick
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { base.OnDblClick += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { base.OnDblClick -= value; }
        }

        /// <summary>
        /// OnDragDrop and OnDragOver use distinct handler types; each is forwarded to its own base
        /// member, and the two do not share state here.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TDragDropEvent get_OnDragDrop()
        {
            TDragDropEvent result = default(TDragDropEvent);
            result = base.get_OnDragDrop();
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnDragDrop(TDragDropEvent Value)
        {
            base.set_OnDragDrop(Value);
        }

        public new event TDragDropEvent OnDragDrop
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { base.OnDragDrop += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { base.OnDragDrop -= value; }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TDragOverEvent get_OnDragOver()
        {
            TDragOverEvent result = default(TDragOverEvent);
            result = base.get_OnDragOver();
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnDragOver(TDragOverEvent Value)
        {
            base.set_OnDragOver(Value);
        }

        public new event TDragOverEvent OnDragOver
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { base.OnDragOver += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { base.OnDragOver -= value; }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TNotifyEvent get_OnDropDown()
        {
            TNotifyEvent result = default(TNotifyEvent);
            result = base.get_OnDropDown();
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnDropDown(TNotifyEvent Value)
        {
            base.set_OnDropDown(Value);
        }

        public new event TNotifyEvent OnDropDown
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { base.OnDropDown += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { base.OnDropDown -= value; }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TNotifyEvent get_OnEndEdit()
        {
            TNotifyEvent result = default(TNotifyEvent);
            result = base.get_OnEndEdit();
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnEndEdit(TNotifyEvent Value)
        {
            base.set_OnEndEdit(Value);
        }

        public new event TNotifyEvent OnEndEdit
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { base.OnEndEdit += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { base.OnEndEdit -= value; }
        }

        /// <summary>
        /// OnEndDock and OnEndDrag share the TEndDragEvent type but are separate members that
        /// forward to separate base members.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TEndDragEvent get_OnEndDock()
        {
            TEndDragEvent result = default(TEndDragEvent);
            result = base.get_OnEndDock();
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnEndDock(TEndDragEvent Value)
        {
            base.set_OnEndDock(Value);
        }

        public new event TEndDragEvent OnEndDock
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { base.OnEndDock += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { base.OnEndDock -= value; }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TEndDragEvent get_OnEndDrag()
        {
            TEndDragEvent result = default(TEndDragEvent);
            result = base.get_OnEndDrag();
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnEndDrag(TEndDragEvent Value)
        {
            base.set_OnEndDrag(Value);
        }

        public new event TEndDragEvent OnEndDrag
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { base.OnEndDrag += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { base.OnEndDrag -= value; }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TNotifyEvent get_OnEnter()
        {
            TNotifyEvent result = default(TNotifyEvent);
            result = base.get_OnEnter();
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnEnter(TNotifyEvent Value)
        {
            base.set_OnEnter(Value);
        }

        public new event TNotifyEvent OnEnter
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { base.OnEnter += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { base.OnEnter -= value; }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TNotifyEvent get_OnExit()
        {
            TNotifyEvent result = default(TNotifyEvent);
            result = base.get_OnExit();
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnExit(TNotifyEvent Value)
        {
            base.set_OnExit(Value);
        }

        public new event TNotifyEvent OnExit
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { base.OnExit += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { base.OnExit -= value; }
        }

        /// <summary>
        /// OnKeyDown and OnKeyUp share TKeyEvent, and OnKeyPress has its own type; all three go
        /// straight to the base.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TKeyEvent get_OnKeyDown()
        {
            TKeyEvent result = default(TKeyEvent);
            result = base.get_OnKeyDown();
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnKeyDown(TKeyEvent Value)
        {
            base.set_OnKeyDown(Value);
        }

        public new event TKeyEvent OnKeyDown
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { base.OnKeyDown += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { base.OnKeyDown -= value; }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TKeyPressEvent get_OnKeyPress()
        {
            TKeyPressEvent result = default(TKeyPressEvent);
            result = base.get_OnKeyPress();
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnKeyPress(TKeyPressEvent Value)
        {
            base.set_OnKeyPress(Value);
        }

        public new event TKeyPressEvent OnKeyPress
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { base.OnKeyPress += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { base.OnKeyPress -= value; }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TKeyEvent get_OnKeyUp()
        {
            TKeyEvent result = default(TKeyEvent);
            result = base.get_OnKeyUp();
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnKeyUp(TKeyEvent Value)
        {
            base.set_OnKeyUp(Value);
        }

        public new event TKeyEvent OnKeyUp
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { base.OnKeyUp += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { base.OnKeyUp -= value; }
        }

        /// <summary>
        /// Of the mouse events, only OnMouseMove is re-declared in this class.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TMouseMoveEvent get_OnMouseMove()
        {
            TMouseMoveEvent result = default(TMouseMoveEvent);
            result = base.get_OnMouseMove();
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnMouseMove(TMouseMoveEvent Value)
        {
            base.set_OnMouseMove(Value);
        }

        public new event TMouseMoveEvent OnMouseMove
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { base.OnMouseMove += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { base.OnMouseMove -= value; }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TNotifyEvent get_OnSelect()
        {
            TNotifyEvent result = default(TNotifyEvent);
            result = base.get_OnSelect();
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnSelect(TNotifyEvent Value)
        {
            base.set_OnSelect(Value);
        }

        public new event TNotifyEvent OnSelect
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { base.OnSelect += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { base.OnSelect -= value; }
        }

        /// <summary>
        /// OnStartDock and OnStartDrag are the last event forwards; each takes the instance lock
        /// like those above.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TStartDockEvent get_OnStartDock()
        {
            TStartDockEvent result = default(TStartDockEvent);
            result = base.get_OnStartDock();
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnStartDock(TStartDockEvent Value)
        {
            base.set_OnStartDock(Value);
        }

        public new event TStartDockEvent OnStartDock
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { base.OnStartDock += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { base.OnStartDock -= value; }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TStartDragEvent get_OnStartDrag()
        {
            TStartDragEvent result = default(TStartDragEvent);
            result = base.get_OnStartDrag();
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnStartDrag(TStartDragEvent Value)
        {
            base.set_OnStartDrag(Value);
        }

        public new event TStartDragEvent OnStartDrag
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { base.OnStartDrag += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { base.OnStartDrag -= value; }
        }

        /// <summary>
        /// Images is object-valued like Constraints; the getter returns the base's list reference
        /// and the setter passes one in.
        /// </summary>
        [global::System.ComponentModel.Browsable(true)]
        public new TCustomImageList Images
        {
            get
            {
                TCustomImageList result = default(TCustomImageList);
                result = base.Images;
                return result;
            }

            [param: In]
            set { base.Images = value; }
        }

        /// <summary>
        /// DropDownCount records 8 as its default for designers; the base supplies the actual
        /// starting count.
        /// </summary>
        [global::System.ComponentModel.Browsable(true)]
        [global::System.ComponentModel.DefaultValue(8)]
        public new int DropDownCount
        {
            get
            {
                int result = default(int);
                result = base.DropDownCount;
                return result;
            }

            [param: In]
            set { base.DropDownCount = value; }
        }

        /// <summary>
        /// Runs the ComCtrls unit type's class constructor before TComboBoxEx is first used. The
        /// runtime runs a class constructor at most once, so repeated calls cost nothing.
        /// </summary>
        static TComboBoxEx()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Units.ComCtrls).TypeHandle);
        }

        /// <summary>
        /// The owner goes straight to the base constructor; this class sets up no fields of its
        /// own.
        /// </summary>
        public TComboBoxEx(global::System.ComponentModel.Component AOwner) : 
                base(AOwner)
        {
        }

        /// <summary>
        /// ComVisible(false) keeps xe out of COM exposure, and CLSCompliant(false) marks it as
        /// outside CLS compliance checks.
        /// </summary>
        [global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [CLSCompliant(false)]
        public class xe : TCustomComboBoxEx.ul
        {
            public xe() : 
                    base()
            {
                // Records TComboBoxEx's type handle, so this xe instance refers to TComboBoxEx and
                // not to the base control.
                FInstanceTypeHandle = typeof(TComboBoxEx).TypeHandle;
                // Sets FClassParent to TCustomComboBoxEx.ul.bbg, which links this entry to the
                // base class's matching entry.
                FClassParent = TCustomComboBoxEx.ul.bbg;
            }
            static xe()
            {
                // The instance is assigned to bdz before TComboBoxEx's class constructor is run on
                // the next line.
                bdz = new xe();

                // Running TComboBoxEx's class constructor here also triggers the ComCtrls unit
                // setup that it runs.
                RuntimeHelpers.RunClassConstructor(typeof(TComboBoxEx).TypeHandle);
            }

            /// <summary>
            /// Builds a new TComboBoxEx for the given owner on every call and returns it typed as
            /// object, so callers cast it back.
            /// </summary>
            public override object __n44d8890f883820620ec58307(global::System.ComponentModel.Component AOwner)
            {
                object result = default(object);
                result = new TComboBoxEx(AOwner);
                return result;
            }
        }
    }
}
