namespace Elrevia.Vcl.Forms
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
    using Elrevia.Vcl.Messages;
    using Elrevia.Vcl.Types;

    /// <summary>
    /// A custom active form.
    /// </summary>
    public class TCustomActiveForm : TCustomForm
    {
        /// <summary>
        /// This is the bit tested in the component state to tell design time from run time. Both
        /// SetAxBorderStyle and CreateParams rely on it.
        /// </summary>
        private const int DesigningState = 16;

        /// <summary>
        /// This field holds the border choice read by CreateParams. Write to it through
        /// SetAxBorderStyle so the window gets rebuilt.
        /// </summary>
        private TActiveFormBorderStyle FAxBorderStyle;

        /// <summary>
        /// Initializes a new instance of the TCustomActiveForm class.
        /// </summary>
        /// <param name="AOwner">The owner of the form.</param>
        public TCustomActiveForm(Component AOwner) : base(AOwner)
        {
            // This default must match DefaultValueAttribute((short)1) on AxBorderStyle, or the
            // designer will store or drop the value wrongly.
            FAxBorderStyle = TActiveFormBorderStyle.afbSingle;
            // The border drawn comes from FAxBorderStyle through CreateParams, so the inherited
            // form border is turned off here.
            BorderStyle = TFormBorderStyle.bsNone;
            // A zero cast means an empty set, so no border icons are shown.
            BorderIcons = (TBorderIcons)0;
            // This lets the form itself take focus through tabbing.
            TabStop = true;
        }

        /// <summary>
        /// Sets the border style of the form.
        /// </summary>
        /// <param name="Value">The new border style.</param>
        internal void SetAxBorderStyle(TActiveFormBorderStyle Value)
        {
            // Setting the current value again is a no-op, so it never causes a needless window
            // rebuild.
            if (FAxBorderStyle != Value)
            {
                FAxBorderStyle = Value;
                // This uses the same designing-bit test as CreateParams. At design time the style
                // changes without rebuilding the window, because CreateParams would ignore the new
                // value there anyway. At run time the window must be recreated, since the border
                // bits are read only when the window handle is built.
                if (((int)TComponentHelper.get_ComponentState(this) & DesigningState) == 0)
                    RecreateWnd();
            }
        }

        /// <summary>
        /// Creates the parameters for the form.
        /// </summary>
        /// <param name="Params">The parameters to create.</param>
        protected internal override void CreateParams(ref TCreateParams Params)
        {
            // The base parameters must be filled first, because the code below masks and ORs into
            // them rather than replacing them.
            base.CreateParams(ref Params);
            // Border handling runs only when the designing bit (16) is clear. At design time the
            // window keeps exactly what base.CreateParams produced, so the designer never shows
            // the run-time border.
            if (((int)TComponentHelper.get_ComponentState(this) & DesigningState) == 0)
            {
                // This mask clears bits the inherited parameters may have set before the chosen
                // border bits are added. Without it, bits left over from the base class would
                // combine with the FAxBorderStyle bits below. It touches only Style; ExStyle keeps
                // whatever the base set, plus the additions below.
                Params.Style = Params.Style & 4282384383u;
                // Any value not listed below gets no border bits, so after the mask the window has
                // none.
                switch (FAxBorderStyle)
                {
                    // The single style adds one Style bit and leaves ExStyle alone.
                    case TActiveFormBorderStyle.afbSingle:
                        Params.Style = Params.Style | 8388608u;
                        break;
                    // The sunken style adds only an ExStyle bit, not a Style bit.
                    case TActiveFormBorderStyle.afbSunken:
                        Params.ExStyle = Params.ExStyle | 512u;
                        break;
                    // The raised style is the only one that sets bits in both Style and ExStyle.
                    case TActiveFormBorderStyle.afbRaised:
                        Params.Style = Params.Style | 4194304u;
                        Params.ExStyle = Params.ExStyle | 256u;
                        break;
                }
            }
        }

        /// <summary>
        /// Checks if the form wants a key.
        /// </summary>
        /// <param name="Child">The child control.</param>
        /// <param name="Message">The message.</param>
        /// <returns>True if the form wants the key, false otherwise.</returns>
        public override bool WantChildKey(TControl Child, ref TMessage Message)
        {
            int result;
            // A child always gets message 258 when its WParam is 9, without being asked. Any other
            // message is offered to the child by re-sending it with its number shifted up by
            // 48128, and the child wants it only if that call returns nonzero. Because of the ||
            // short-circuit, the child is never queried for the 258/9 pair.
            if ((Message.Msg != 258 || Message.WParam != 9) && 
                Child.Perform((uint)(48128 + Message.Msg), Message.WParam, Message.LParam) == 0)
                result = 0;
            else
                result = 1;
            // The int is just an intermediate value: 1 means the child wants the message, 0 means
            // it does not.
            return result != 0;
        }

        /// <summary>
        /// Gets the visibility of the form.
        /// </summary>
        [SpecialName]
        public bool get_Visible() => base.Visible;

        /// <summary>
        /// Sets the visibility of the form.
        /// </summary>
        [SpecialName]
        public void set_Visible(bool Value) => base.Visible = Value;

        /// <summary>
        /// Checks if the visibility is stored.
        /// </summary>
        /// <returns>True if stored, false otherwise.</returns>
        public bool stored_Visible() => base.stored_Visible();

        /// <summary>
        /// Gets the active control of the form.
        /// </summary>
        [SpecialName]
        public TWinControl get_ActiveControl() => base.ActiveControl;

        /// <summary>
        /// Sets the active control of the form.
        /// </summary>
        [SpecialName]
        public void set_ActiveControl(TWinControl Control) => base.ActiveControl = Control;

        /// <summary>
        /// Checks if the active control is stored.
        /// </summary>
        /// <returns>True if stored, false otherwise.</returns>
        public bool stored_ActiveControl() => base.stored_ActiveControl();

        /// <summary>
        /// Gets the anchors of the form.
        /// </summary>
        [SpecialName]
        public TAnchors get_Anchors() => base.Anchors;

        /// <summary>
        /// Sets the anchors of the form.
        /// </summary>
        [SpecialName]
        public void set_Anchors(TAnchors Value) => base.Anchors = Value;

        /// <summary>
        /// Checks if the anchors are stored.
        /// </summary>
        /// <returns>True if stored, false otherwise.</returns>
        public bool stored_Anchors() => base.stored_Anchors();

        /// <summary>
        /// Gets the auto scroll of the form.
        /// </summary>
        [SpecialName]
        public bool get_AutoScroll() => base.AutoScroll;

        /// <summary>
        /// Sets the auto scroll of the form.
        /// </summary>
        [SpecialName]
        public void set_AutoScroll(bool Value) => base.AutoScroll = Value;

        /// <summary>
        /// Checks if the auto scroll is stored.
        /// </summary>
        /// <returns>True if stored, false otherwise.</returns>
        public bool stored_AutoScroll() => base.stored_AutoScroll();

        /// <summary>
        /// Gets or sets the auto size of the form.
        /// </summary>
        [BrowsableAttribute(true), DefaultValueAttribute((short)0)]
        public bool AutoSize
        {
            // This re-exposes the inherited value with designer attributes. The
            // DefaultValueAttribute decides when the value is not stored.
            get => base.AutoSize;
            set => base.AutoSize = value;
        }

        /// <summary>
        /// Gets or sets the ActiveX border style of the form.
        /// </summary>
        [BrowsableAttribute(true), DefaultValueAttribute((short)1)]
        public TActiveFormBorderStyle AxBorderStyle
        {
            // The getter returns the field directly. The setter goes through SetAxBorderStyle so
            // that a change recreates the window at run time.
            get => FAxBorderStyle;
            set => SetAxBorderStyle(value);
        }

        /// <summary>
        /// Gets or sets the border width of the form.
        /// </summary>
        [BrowsableAttribute(true), DefaultValueAttribute(0)]
        public TBorderWidth BorderWidth
        {
            // This re-exposes BorderWidth to the designer with a default of 0. This width is
            // separate from AxBorderStyle.
            get => base.BorderWidth;
            set => base.BorderWidth = value;
        }

        /// <summary>
        /// Gets the caption of the form.
        /// </summary>
        [SpecialName]
        [return: TCaption]
        public string get_Caption() => base.Caption;

        /// <summary>
        /// Sets the caption of the form.
        /// </summary>
        [SpecialName]
        public void set_Caption([In][TCaption] string Value) => base.Caption = Value;

        /// <summary>
        /// Checks if the caption is stored.
        /// </summary>
        /// <returns>True if stored, false otherwise.</returns>
        public bool stored_Caption() => true;

        /// <summary>
        /// Gets the color of the form.
        /// </summary>
        [SpecialName]
        public TColor get_Color() => base.Color;

        /// <summary>
        /// Sets the color of the form.
        /// </summary>
        [SpecialName]
        public void set_Color(TColor Value) => base.Color = Value;

        /// <summary>
        /// Checks if the color is stored.
        /// </summary>
        /// <returns>True if stored, false otherwise.</returns>
        public bool stored_Color() => base.stored_Color();

        /// <summary>
        /// Gets or sets the constraints of the form.
        /// </summary>
        [BrowsableAttribute(true)]
        public TSizeConstraints Constraints
        {
            // The value is forwarded to the base unchanged. No copy or check is made here.
            get => base.Constraints;
            [param: In]
            set => base.Constraints = value;
        }

        /// <summary>
        /// Gets the font of the form.
        /// </summary>
        [SpecialName]
        public TFont get_Font() => base.Font;

        /// <summary>
        /// Sets the font of the form.
        /// </summary>
        [SpecialName]
        public void set_Font(TFont Value) => base.Font = Value;

        /// <summary>
        /// Checks if the font is stored.
        /// </summary>
        /// <returns>True if stored, false otherwise.</returns>
        public bool stored_Font() => base.stored_Font();

        /// <summary>
        /// Gets the height of the form.
        /// </summary>
        [SpecialName]
        public int get_Height() => base.Height;

        /// <summary>
        /// Sets the height of the form.
        /// </summary>
        [SpecialName]
        public void set_Height(int Value) => base.Height = Value;

        /// <summary>
        /// Checks if the height is stored.
        /// </summary>
        /// <returns>True if stored, false otherwise.</returns>
        public bool stored_Height() => true;

        /// <summary>
        /// Gets the horizontal scroll bar of the form.
        /// </summary>
        [SpecialName]
        public TControlScrollBar get_HorzScrollBar() => base.HorzScrollBar;

        /// <summary>
        /// Sets the horizontal scroll bar of the form.
        /// </summary>
        [SpecialName]
        public void set_HorzScrollBar(TControlScrollBar Value) => base.HorzScrollBar = Value;

        /// <summary>
        /// Checks if the horizontal scroll bar is stored.
        /// </summary>
        /// <returns>True if stored, false otherwise.</returns>
        public bool stored_HorzScrollBar() => base.stored_HorzScrollBar();

        /// <summary>
        /// Gets the key preview of the form.
        /// </summary>
        [SpecialName]
        public bool get_KeyPreview() => base.KeyPreview;

        /// <summary>
        /// Sets the key preview of the form.
        /// </summary>
        [SpecialName]
        public void set_KeyPreview(bool Value) => base.KeyPreview = Value;

        /// <summary>
        /// Checks if the key preview is stored.
        /// </summary>
        /// <returns>True if stored, false otherwise.</returns>
        public bool stored_KeyPreview() => base.stored_KeyPreview();

        /// <summary>
        /// Gets the pixels per inch of the form.
        /// </summary>
        [SpecialName]
        public int get_PixelsPerInch() => base.PixelsPerInch;

        /// <summary>
        /// Sets the pixels per inch of the form.
        /// </summary>
        [SpecialName]
        public void set_PixelsPerInch(int Value) => base.PixelsPerInch = Value;

        /// <summary>
        /// Checks if the pixels per inch is stored.
        /// </summary>
        /// <returns>True if stored, false otherwise.</returns>
        public bool stored_PixelsPerInch() => base.stored_PixelsPerInch();

        /// <summary>
        /// Gets the popup menu of the form.
        /// </summary>
        [SpecialName]
        public TPopupMenu get_PopupMenu() => base.PopupMenu;

        /// <summary>
        /// Sets the popup menu of the form.
        /// </summary>
        [SpecialName]
        public void set_PopupMenu(TPopupMenu Value) => base.PopupMenu = Value;

        /// <summary>
        /// Checks if the popup menu is stored.
        /// </summary>
        /// <returns>True if stored, false otherwise.</returns>
        public bool stored_PopupMenu() => base.stored_PopupMenu();

        /// <summary>
        /// Gets the print scale of the form.
        /// </summary>
        [SpecialName]
        public TPrintScale get_PrintScale() => base.PrintScale;

        /// <summary>
        /// Sets the print scale of the form.
        /// </summary>
        [SpecialName]
        public void set_PrintScale(TPrintScale Value) => base.PrintScale = Value;

        /// <summary>
        /// Checks if the print scale is stored.
        /// </summary>
        /// <returns>True if stored, false otherwise.</returns>
        public bool stored_PrintScale() => base.stored_PrintScale();

        /// <summary>
        /// Gets the scaled property of the form.
        /// </summary>
        [SpecialName]
        public bool get_Scaled() => base.Scaled;

        /// <summary>
        /// Sets the scaled property of the form.
        /// </summary>
        [SpecialName]
        public void set_Scaled(bool Value) => base.Scaled = Value;

        /// <summary>
        /// Checks if the scaled property is stored.
        /// </summary>
        /// <returns>True if stored, false otherwise.</returns>
        public bool stored_Scaled() => base.stored_Scaled();

        /// <summary>
        /// Gets the show hint property of the form.
        /// </summary>
        [SpecialName]
        public bool get_ShowHint() => base.ShowHint;

        /// <summary>
        /// Sets the show hint property of the form.
        /// </summary>
        [SpecialName]
        public void set_ShowHint(bool Value) => base.ShowHint = Value;

        /// <summary>
        /// Checks if the show hint is stored.
        /// </summary>
        /// <returns>True if stored, false otherwise.</returns>
        public bool stored_ShowHint() => base.stored_ShowHint();

        /// <summary>
        /// Gets the vertical scroll bar of the form.
        /// </summary>
        [SpecialName]
        public TControlScrollBar get_VertScrollBar() => base.VertScrollBar;

        /// <summary>
        /// Sets the vertical scroll bar of the form.
        /// </summary>
        [SpecialName]
        public void set_VertScrollBar(TControlScrollBar Value) => base.VertScrollBar = Value;

        /// <summary>
        /// Checks if the vertical scroll bar is stored.
        /// </summary>
        /// <returns>True if stored, false otherwise.</returns>
        public bool stored_VertScrollBar() => base.stored_VertScrollBar();

        /// <summary>
        /// Gets the width of the form.
        /// </summary>
        [SpecialName]
        public int get_Width() => base.Width;

        /// <summary>
        /// Sets the width of the form.
        /// </summary>
        [SpecialName]
        public void set_Width(int Value) => base.Width = Value;

        /// <summary>
        /// Checks if the width is stored.
        /// </summary>
        /// <returns>True if stored, false otherwise.</returns>
        public bool stored_Width() => true;

        /// <summary>
        /// Gets the on activate handler of the form.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnActivate() => base.get_OnActivate();

        /// <summary>
        /// Sets the on activate handler of the form.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnActivate(TNotifyEvent Value) => base.set_OnActivate(Value);

        /// <summary>
        /// Checks if the on activate event is stored.
        /// </summary>
        /// <returns>True if stored, false otherwise.</returns>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool stored_OnActivate() => base.stored_OnActivate();

        /// <summary>
        /// Event for when the form is activated.
        /// </summary>
        public event TNotifyEvent OnActivate
        {
            // The accessors are Synchronized, so on an instance they lock the form object itself.
            // Callers that also lock the form will serialize with handler changes.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add => base.OnActivate += value;
            // Removing a handler is forwarded to the base event like adding is. Removing one that
            // was never added has whatever effect the base event gives.
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove => base.OnActivate -= value;
        }

        /// <summary>
        /// Gets the on click handler of the form.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnClick() => base.get_OnClick();

        /// <summary>
        /// Sets the on click handler of the form.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnClick(TNotifyEvent Value) => base.set_OnClick(Value);

        /// <summary>
        /// Checks if the on click event is stored.
        /// </summary>
        /// <returns>True if stored, false otherwise.</returns>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool stored_OnClick() => base.stored_OnClick();

        /// <summary>
        /// Event for when the form is clicked.
        /// </summary>
        public event TNotifyEvent OnClick
        {
            // This just forwards to the base event. The get_/set_/stored_ methods above reach the
            // same base storage.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add => base.OnClick += value;
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove => base.OnClick -= value;
        }

        /// <summary>
        /// Gets the on create handler of the form.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnCreate() => base.get_OnCreate();

        /// <summary>
        /// Sets the on create handler of the form.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnCreate(TNotifyEvent Value) => base.set_OnCreate(Value);

        /// <summary>
        /// Checks if the on create event is stored.
        /// </summary>
        /// <returns>True if stored, false otherwise.</returns>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool stored_OnCreate() => base.stored_OnCreate();

        /// <summary>
        /// Event for when the form is created.
        /// </summary>
        public event TNotifyEvent OnCreate
        {
            // This is the same forwarding pattern as OnActivate, holding the same lock.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add => base.OnCreate += value;
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove => base.OnCreate -= value;
        }

        /// <summary>
        /// Gets the on context popup handler of the form.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TContextPopupEvent get_OnContextPopup() => base.get_OnContextPopup();

        /// <summary>
        /// Sets the on context popup handler of the form.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnContextPopup(TContextPopupEvent Value) => base.set_OnContextPopup(Value);

        /// <summary>
        /// Event for when the context popup is triggered.
        /// </summary>
        public event TContextPopupEvent OnContextPopup
        {
            // OnContextPopup has no stored_ method here, unlike the other events.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add => base.OnContextPopup += value;
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove => base.OnContextPopup -= value;
        }

        /// <summary>
        /// Gets the on double click handler of the form.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnDblClick() => base.get_OnDblClick();

        /// <summary>
        /// Sets the on double click handler of the form.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnDblClick(TNotifyEvent Value) => base.set_OnDblClick(Value);

        /// <summary>
        /// Checks if the on double click event is stored.
        /// </summary>
        /// <returns>True if stored, false otherwise.</returns>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool stored_OnDblClick() => base.stored_OnDblClick();

        /// <summary>
        /// Event for when the form is double clicked.
        /// </summary>
        public event TNotifyEvent OnDblClick
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add => base.OnDblClick += value;
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove => base.OnDblClick -= value;
        }

        /// <summary>
        /// Gets the on destroy handler of the form.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnDestroy() => base.get_OnDestroy();

        /// <summary>
        /// Sets the on destroy handler of the form.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnDestroy(TNotifyEvent Value) => base.set_OnDestroy(Value);

        /// <summary>
        /// Checks if the on destroy event is stored.
        /// </summary>
        /// <returns>True if stored, false otherwise.</returns>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool stored_OnDestroy() => base.stored_OnDestroy();

        /// <summary>
        /// Event for when the form is destroyed.
        /// </summary>
        public event TNotifyEvent OnDestroy
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add => base.OnDestroy += value;
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove => base.OnDestroy -= value;
        }

        /// <summary>
        /// Gets the on deactivate handler of the form.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnDeactivate() => base.get_OnDeactivate();

        /// <summary>
        /// Sets the on deactivate handler of the form.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnDeactivate(TNotifyEvent Value) => base.set_OnDeactivate(Value);

        /// <summary>
        /// Checks if the on deactivate event is stored.
        /// </summary>
        /// <returns>True if stored, false otherwise.</returns>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool stored_OnDeactivate() => base.stored_OnDeactivate();

        /// <summary>
        /// Event for when the form is deactivated.
        /// </summary>
        public event TNotifyEvent OnDeactivate
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add => base.OnDeactivate += value;
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove => base.OnDeactivate -= value;
        }

        /// <summary>
        /// Gets the on drag drop handler of the form.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TDragDropEvent get_OnDragDrop() => base.get_OnDragDrop();

        /// <summary>
        /// Sets the on drag drop handler of the form.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnDragDrop(TDragDropEvent Value) => base.set_OnDragDrop(Value);

        /// <summary>
        /// Checks if the on drag drop event is stored.
        /// </summary>
        /// <returns>True if stored, false otherwise.</returns>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool stored_OnDragDrop() => base.stored_OnDragDrop();

        /// <summary>
        /// Event for when a drag drop event occurs.
        /// </summary>
        public event TDragDropEvent OnDragDrop
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add => base.OnDragDrop += value;
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove => base.OnDragDrop -= value;
        }

        /// <summary>
        /// Gets the on drag over handler of the form.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TDragOverEvent get_OnDragOver() => base.get_OnDragOver();

        /// <summary>
        /// Sets the on drag over handler of the form.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnDragOver(TDragOverEvent Value) => base.set_OnDragOver(Value);

        /// <summary>
        /// Checks if the on drag over event is stored.
        /// </summary>
        /// <returns>True if stored, false otherwise.</returns>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool stored_OnDragOver() => base.stored_OnDragOver();

        /// <summary>
        /// Event for when a drag over event occurs.
        /// </summary>
        public event TDragOverEvent OnDragOver
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add => base.OnDragOver += value;
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove => base.OnDragOver -= value;
        }

        /// <summary>
        /// Gets the on key down handler of the form.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TKeyEvent get_OnKeyDown() => base.get_OnKeyDown();

        /// <summary>
        /// Sets the on key down handler of the form.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnKeyDown(TKeyEvent Value) => base.set_OnKeyDown(Value);

        /// <summary>
        /// Checks if the on key down event is stored.
        /// </summary>
        /// <returns>True if stored, false otherwise.</returns>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool stored_OnKeyDown() => base.stored_OnKeyDown();

        /// <summary>
        /// Event for when a key down event occurs.
        /// </summary>
        public event TKeyEvent OnKeyDown
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add => base.OnKeyDown += value;
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove => base.OnKeyDown -= value;
        }

        /// <summary>
        /// Gets the on key press handler of the form.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TKeyPressEvent get_OnKeyPress() => base.get_OnKeyPress();

        /// <summary>
        /// Sets the on key press handler of the form.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnKeyPress(TKeyPressEvent Value) => base.set_OnKeyPress(Value);

        /// <summary>
        /// Checks if the on key press event is stored.
        /// </summary>
        /// <returns>True if stored, false otherwise.</returns>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool stored_OnKeyPress() => base.stored_OnKeyPress();

        /// <summary>
        /// Event for when a key press event occurs.
        /// </summary>
        public event TKeyPressEvent OnKeyPress
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add => base.OnKeyPress += value;
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove => base.OnKeyPress -= value;
        }

        /// <summary>
        /// Gets the on key up handler of the form.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TKeyEvent get_OnKeyUp() => base.get_OnKeyUp();

        /// <summary>
        /// Sets the on key up handler of the form.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnKeyUp(TKeyEvent Value) => base.set_OnKeyUp(Value);

        /// <summary>
        /// Checks if the on key up event is stored.
        /// </summary>
        /// <returns>True if stored, false otherwise.</returns>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool stored_OnKeyUp() => base.stored_OnKeyUp();

        /// <summary>
        /// Event for when a key up event occurs.
        /// </summary>
        public event TKeyEvent OnKeyUp
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add => base.OnKeyUp += value;
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove => base.OnKeyUp -= value;
        }

        /// <summary>
        /// Gets the on mouse down handler of the form.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TMouseEvent get_OnMouseDown() => base.get_OnMouseDown();

        /// <summary>
        /// Sets the on mouse down handler of the form.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnMouseDown(TMouseEvent Value) => base.set_OnMouseDown(Value);

        /// <summary>
        /// Checks if the on mouse down event is stored.
        /// </summary>
        /// <returns>True if stored, false otherwise.</returns>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool stored_OnMouseDown() => base.stored_OnMouseDown();

        /// <summary>
        /// Event for when a mouse down event occurs.
        /// </summary>
        public event TMouseEvent OnMouseDown
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add => base.OnMouseDown += value;
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove => base.OnMouseDown -= value;
        }

        /// <summary>
        /// Gets the on mouse move handler of the form.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TMouseMoveEvent get_OnMouseMove() => base.get_OnMouseMove();

        /// <summary>
        /// Sets the on mouse move handler of the form.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnMouseMove(TMouseMoveEvent Value) => base.set_OnMouseMove(Value);

        /// <summary>
        /// Checks if the on mouse move event is stored.
        /// </summary>
        /// <returns>True if stored, false otherwise.</returns>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool stored_OnMouseMove() => base.stored_OnMouseMove();

        /// <summary>
        /// Event for when a mouse move event occurs.
        /// </summary>
        public event TMouseMoveEvent OnMouseMove
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add => base.OnMouseMove += value;
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove => base.OnMouseMove -= value;
        }

        /// <summary>
        /// Gets the on mouse up handler of the form.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TMouseEvent get_OnMouseUp() => base.get_OnMouseUp();

        /// <summary>
        /// Sets the on mouse up handler of the form.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnMouseUp(TMouseEvent Value) => base.set_OnMouseUp(Value);

        /// <summary>
        /// Checks if the on mouse up event is stored.
        /// </summary>
        /// <returns>True if stored, false otherwise.</returns>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool stored_OnMouseUp() => base.stored_OnMouseUp();

        /// <summary>
        /// Event for when a mouse up event occurs.
        /// </summary>
        public event TMouseEvent OnMouseUp
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add => base.OnMouseUp += value;
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove => base.OnMouseUp -= value;
        }

        /// <summary>
        /// Gets the on paint handler of the form.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnPaint() => base.get_OnPaint();

        /// <summary>
        /// Sets the on paint handler of the form.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnPaint(TNotifyEvent Value) => base.set_OnPaint(Value);

        /// <summary>
        /// Checks if the on paint event is stored.
        /// </summary>
        /// <returns>True if stored, false otherwise.</returns>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool stored_OnPaint() => base.stored_OnPaint();

        /// <summary>
        /// Event for when the form is painted.
        /// </summary>
        public event TNotifyEvent OnPaint
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add => base.OnPaint += value;
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove => base.OnPaint -= value;
        }

        /// <summary>
        /// The static constructor forces the unit's class constructor to run before this type is
        /// used, so unit-level initialization is complete first.
        /// </summary>
        static TCustomActiveForm()
        {
            // RunClassConstructor runs the type initializer at most once, so calling it here again
            // has no further effect.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Forms.Unit).TypeHandle);
        }

        /// <summary>
        /// Initializes a new instance of the TCustomActiveForm class.
        /// </summary>
        /// <param name="AOwner">The owner of the form.</param>
        /// <param name="Dummy">Delphi specific argument.</param>
        /// <param name="Reserved">Delphi specific argument.</param>
        public TCustomActiveForm(Component AOwner, [DefaultParameterValue(0)] int Dummy, [In, DefaultParameterValue((va)0)] va Reserved) : base(AOwner, Dummy, Reserved)
        {
        }

        /// <summary>
        /// Class reference type for TCustomActiveForm.
        /// </summary>
        [CLSCompliantAttribute(false), ComVisibleAttribute(false)]
        public class rg : TCustomForm.go
        {
            public static TCustomActiveForm.rg cvy;

            /// <summary>
            /// Initializes a new instance of the rg class.
            /// </summary>
            public rg()
            {
                // The instance type handle ties this class reference to TCustomActiveForm. The
                // factory overrides below must create that same type.
                FInstanceTypeHandle = typeof(TCustomActiveForm).TypeHandle;
                // The parent class reference is the TCustomForm one, mirroring the inheritance
                // chain.
                FClassParent = TCustomForm.go.clo;
            }

            /// <summary>
            /// The static constructor creates the single shared class reference before any member
            /// of rg is used.
            /// </summary>
            static rg()
            {
                // The shared instance is stored in cvy. Its constructor above sets the type handle
                // and parent.
                cvy = new TCustomActiveForm.rg();
                // This makes sure TCustomActiveForm's own static constructor, and so the unit
                // initialization, has run once the class reference exists.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCustomActiveForm).TypeHandle);
            }

            /// <summary>
            /// Creates a new instance of the TCustomActiveForm class with the specified owner.
            /// </summary>
            /// <param name="AOwner">The owner of the form.</param>
            /// <returns>A new instance of TCustomActiveForm.</returns>
            public override object __n44d8890f883820620ec58307(Component AOwner) => new TCustomActiveForm(AOwner);

            /// <summary>
            /// Creates a new instance of the TCustomActiveForm class with the specified owner and other parameters.
            /// </summary>
            /// <param name="AOwner">The owner of the form.</param>
            /// <param name="Dummy">Delphi specific argument.</param>
            /// <param name="Reserved">Delphi specific argument.</param>
            /// <returns>A new instance of TCustomActiveForm.</returns>
            public override object CreateNew(Component AOwner, [DefaultParameterValue(0)] int Dummy, [In, DefaultParameterValue((va)0)] va Reserved) => new TCustomActiveForm(AOwner, Dummy, Reserved);
        }
    }
}
