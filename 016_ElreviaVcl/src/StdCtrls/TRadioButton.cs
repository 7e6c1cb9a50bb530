/*
 * Radio button built as a subclass of the Windows BUTTON class. Its checked state lives in
 * FChecked and is sent to the window with message 241, both when it changes and whenever a new
 * window is created. Checking a button through SetChecked clears every other TRadioButton under
 * the same Parent, along with any AutoCheck actions linked to them, then raises Changed and,
 * unless clicks are disabled, Click. Alignment is part of the window style, so changing it
 * rebuilds the window. Most other members republish inherited properties and events by forwarding
 * them to the base class, and the event accessors are synchronized on the instance.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.ActnList;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Windows;

namespace Elrevia.Vcl.StdCtrls
{
    public partial class TRadioButton : TButtonControl
    {
        internal void SetAlignment(TLeftRight Value)
        {
            // Only a real change rebuilds the window. FAlignment is read in CreateParams, so a new
            // value takes effect when the window is created again.
            if (FAlignment != Value) {
                FAlignment = Value;
                RecreateWnd();
            }
        }

        [MessageMethod(45072)]
        public virtual void CMCtl3DChanged(ref TMessage Message)
        {
            // Any Ctl3D change rebuilds the window. The checked state is kept because CreateWnd
            // sends FChecked again.
            RecreateWnd();
        }

        [MessageMethod(45062)]
        public virtual void CMDialogChar(ref TWMKey Message)
        {
            // If the character is an accelerator of Caption and the button can take focus, the
            // button is focused and Result 1 marks the character as handled. Otherwise the base
            // handler gets it.
            if (Elrevia.Vcl.Forms.Unit.IsAccel(Message.CharCode, Caption) && CanFocus()) {
                SetFocus();
                ((TWMNoParams)Message).Result = 1;
            } else {
                base.CMDialogChar(ref Message);
            }
        }

        [MessageMethod(48401)]
        public virtual void CNCommand(ref TWMCommand Message)
        {
            // Notification 0 checks this button, which also unchecks its siblings through
            // SetChecked. Notification 5 raises DblClick, and any other code is ignored.
            switch (Message.NotifyCode) {
                case 0:
                    SetChecked(true);
                    break;

                case 5:
                    DblClick();
                    break;

            }
        }

        protected internal override bool GetChecked()
        {
            // This returns the field, not a value read back from the window. The window only
            // receives FChecked, through SetChecked and CreateWnd.
            return FChecked;
        }

        protected internal override void SetChecked(bool Value)
        {
            // Setting the current value again does nothing: no message is sent, no siblings are
            // cleared and no Click is raised.
            if (FChecked != Value) {
                FChecked = Value;
                // TabStop follows Checked, so once the siblings are cleared only the checked
                // button under a parent stays a tab stop.
                TabStop = Value;
                if (HandleAllocated())
                    Unit.SendMessage(Handle, 241, get_Checked() ? 1 : 0, 0);
                // Unchecking clears no siblings and raises no Click. That is why UncheckSiblings
                // can call SetChecked(false) on every sibling without recursing.
                if (Value) {
                    TRadioButton.UncheckSiblings(this);
                    Changed();
                    // Click comes after the siblings are cleared and Changed is raised, so a Click
                    // handler sees the whole group in its final state.
                    if (!ClicksDisabled)
                        Click();
                }
            }
        }

        protected internal override void CreateParams(ref TCreateParams Params)
        {
            base.CreateParams(ref Params);
            CreateSubClass(ref Params, "BUTTON");
            // Bit 4 is added together with one AlignmentStyles entry. The row is 1 when
            // UseRightToLeftAlignment is true and 0 otherwise; the column is FAlignment's ordinal.
            // For example, left-to-right with taRightJustify reads row 0 at taRightJustify's
            // index.
            Params.Style = Params.Style | 4 | Unit.AlignmentStyles[UseRightToLeftAlignment() ? 1 : 0, (int)(FAlignment)];
        }

        protected internal override void CreateWnd()
        {
            base.CreateWnd();
            // A new window starts from FChecked, so a RecreateWnd from SetAlignment or
            // CMCtl3DChanged keeps the checked state.
            Unit.SendMessage(Handle, 241, FChecked ? 1 : 0, 0);
        }

        public TRadioButton(Component AOwner) : base(AOwner)
        {
            // The default size is 113 by 17.
            Width = 113;
            Height = 17;
            // ControlStyle is assigned, not combined, so these two flags replace any flags the
            // base constructor set.
            ControlStyle = TControlStyle.csSetCaption | TControlStyle.csDoubleClicks;
            FAlignment = TLeftRight.taRightJustify;
        }

        public override Elrevia.Vcl.Classes.TAlignment GetControlsAlignment()
        {
            // Without right-to-left alignment the result is always taRightJustify. With it,
            // FAlignment is mirrored: taRightJustify gives taLeftJustify, and any other value
            // gives taRightJustify.
            if (!UseRightToLeftAlignment())
                return Elrevia.Vcl.Classes.TAlignment.taRightJustify;
            else if (FAlignment == TLeftRight.taRightJustify)
                return Elrevia.Vcl.Classes.TAlignment.taLeftJustify;
            else
                return Elrevia.Vcl.Classes.TAlignment.taRightJustify;
        }

        [Browsable(true)]
        public TBasicAction Action
        {
            get
            {
                return base.Action;
            }
            set
            {
                base.Action = value;
            }
        }

        [DefaultValue((short)1)]
        [Browsable(true)]
        public TLeftRight Alignment
        {
            get
            {
                return FAlignment;
            }
            set
            {
                this.SetAlignment(value);
            }
        }

        /// <summary>
        /// From here on, the get_/set_/stored_ methods forward to the inherited member without
        /// adding checks. Each stored_ method returns whatever the base class answers.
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

        public Elrevia.Vcl.Classes.TBiDiMode get_BiDiMode()
        {
            return base.BiDiMode;
        }

        public void set_BiDiMode(Elrevia.Vcl.Classes.TBiDiMode Value)
        {
            base.BiDiMode = Value;
        }

        public bool stored_BiDiMode()
        {
            return base.stored_BiDiMode();
        }

        [return: TCaption()]
        public string get_Caption()
        {
            return base.Caption;
        }

        /// <summary>
        /// CMDialogChar tests accelerator characters against this Caption.
        /// </summary>
        public void set_Caption([In()][TCaption()] string Value)
        {
            base.Caption = Value;
        }

        public bool stored_Caption()
        {
            return base.stored_Caption();
        }

        public bool get_Checked()
        {
            return base.get_Checked();
        }

        /// <summary>
        /// The value goes to the inherited accessor; SetChecked is not called directly here.
        /// </summary>
        public void set_Checked(bool Value)
        {
            base.set_Checked(Value);
        }

        public bool stored_Checked()
        {
            return base.stored_Checked();
        }

        public TColor get_Color()
        {
            return base.Color;
        }

        public void set_Color(TColor Value)
        {
            base.Color = Value;
        }

        public bool stored_Color()
        {
            return base.stored_Color();
        }

        [Browsable(true)]
        public TSizeConstraints Constraints
        {
            get
            {
                return base.Constraints;
            }
            [param: In()]
            set
            {
                base.Constraints = value;
            }
        }

        public bool get_Ctl3D()
        {
            return base.Ctl3D;
        }

        public void set_Ctl3D(bool Value)
        {
            base.Ctl3D = Value;
        }

        public bool stored_Ctl3D()
        {
            return base.stored_Ctl3D();
        }

        /// <summary>
        /// A DefaultValue attribute on these republished properties only declares a default for
        /// tools that read it. The actual value always comes from the base member.
        /// </summary>
        [DefaultValue((short)(-12))]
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

        [DefaultValue((short)0)]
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

        [DefaultValue((short)0)]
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

        public bool get_Enabled()
        {
            return base.Enabled;
        }

        public void set_Enabled(bool Value)
        {
            base.Enabled = Value;
        }

        public bool stored_Enabled()
        {
            return base.stored_Enabled();
        }

        public TFont get_Font()
        {
            return base.Font;
        }

        public void set_Font(TFont Value)
        {
            base.Font = Value;
        }

        public bool stored_Font()
        {
            return base.stored_Font();
        }

        [DefaultValue((short)(-1))]
        [Browsable(true)]
        public bool ParentBiDiMode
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

        [DefaultValue((short)(-1))]
        [Browsable(true)]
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

        [DefaultValue((short)(-1))]
        [Browsable(true)]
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

        [DefaultValue((short)(-1))]
        [Browsable(true)]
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

        [DefaultValue((short)(-1))]
        [Browsable(true)]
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

        public bool get_ShowHint()
        {
            return base.ShowHint;
        }

        public void set_ShowHint(bool Value)
        {
            base.ShowHint = Value;
        }

        public bool stored_ShowHint()
        {
            return base.stored_ShowHint();
        }

        [DefaultValue((short)(-1))]
        [Browsable(true)]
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

        [DefaultValue((short)0)]
        [Browsable(true)]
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

        [DefaultValue((short)0)]
        [Browsable(true)]
        public bool WordWrap
        {
            get
            {
                return base.WordWrap;
            }
            [param: In()]
            set
            {
                base.WordWrap = value;
            }
        }

        /// <summary>
        /// MethodImplOptions.Synchronized on an instance method locks the object itself. These
        /// handler accessors and the add/remove blocks below therefore run one at a time for the
        /// same button.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnClick()
        {
            return base.get_OnClick();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnClick(TNotifyEvent Value)
        {
            // TGroupButton's constructor uses this setter to install the group's ButtonClick.
            base.set_OnClick(Value);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool stored_OnClick()
        {
            return base.stored_OnClick();
        }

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
        /// CNCommand calls DblClick for notification code 5.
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

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TKeyEvent get_OnKeyDown()
        {
            return base.get_OnKeyDown();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnKeyDown(TKeyEvent Value)
        {
            base.set_OnKeyDown(Value);
        }

        public event TKeyEvent OnKeyDown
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
        public TKeyPressEvent get_OnKeyPress()
        {
            return base.get_OnKeyPress();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnKeyPress(TKeyPressEvent Value)
        {
            base.set_OnKeyPress(Value);
        }

        public event TKeyPressEvent OnKeyPress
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
        public TKeyEvent get_OnKeyUp()
        {
            return base.get_OnKeyUp();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnKeyUp(TKeyEvent Value)
        {
            base.set_OnKeyUp(Value);
        }

        public event TKeyEvent OnKeyUp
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

        static TRadioButton()
        {
            // Forces Unit's type initializer to run before TRadioButton is used. CreateParams
            // reads Unit.AlignmentStyles and SetChecked calls Unit.SendMessage.
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }

        /// <summary>
        /// Clears every other TRadioButton placed directly under Button's Parent. A button without
        /// a Parent has nothing to clear, and radio buttons in other containers are untouched.
        /// </summary>
        private static void UncheckSiblings([In()] TRadioButton Button)
        {
            if (Button.Parent != null) {
                TControl control;
                TRadioButton sibling;
                int last, i;
                TWinControl parent = Button.Parent;
                int first = 0;
                last = parent.ControlCount - 1;
                i = first;
                // Bounds trace: with 3 controls, last is 2 and then 3 after the increment, so i
                // runs 0, 1, 2. With no controls, last is -1 and the body never runs.
                if (last >= i) {
                    last++;
                    do {
                        control = parent.get_Controls(i);
                        // Button itself is skipped, and controls that are not TRadioButton are
                        // left alone.
                        if (!object.Equals(control, Button))
                        {
                            if (control is TRadioButton) {
                                sibling = (control as TRadioButton);
                                if (sibling.Action != null)
                                {
                                    if (sibling.Action is TCustomAction) {
                                        // A linked TCustomAction with AutoCheck is unchecked too,
                                        // so the action's Checked stays in line with the sibling.
                                        if ((sibling.Action as TCustomAction).AutoCheck)
                                            (sibling.Action as TCustomAction).Checked = false;
                                    }
                                }
                                // Every sibling is cleared whatever its current state;
                                // SetChecked(false) returns at once for a sibling that is already
                                // unchecked.
                                sibling.SetChecked(false);
                            }
                        }
                        i++;
                    } while (i != last);
                }
            }
        }

        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class TRadioButtonMeta : TButtonControl.ko
        {
            public TRadioButtonMeta()
            {
                // These two fields bind this meta object to TRadioButton, with
                // TButtonControl.ko.cpl as its parent.
                FInstanceTypeHandle = typeof(TRadioButton).TypeHandle;
                FClassParent = TButtonControl.ko.cpl;
            }

            static TRadioButtonMeta()
            {
                // TGroupButtonMeta reads this Instance as its FClassParent.
                Instance = new TRadioButton.TRadioButtonMeta();
                RuntimeHelpers.RunClassConstructor(typeof(TRadioButton).TypeHandle);
            }

            public override object __n44d8890f883820620ec58307(Component AOwner)
            {
                // Builds a plain TRadioButton from an owner. TGroupButtonMeta overrides this to
                // build a TGroupButton instead.
                return new TRadioButton(AOwner);
            }

        }


    }


}
