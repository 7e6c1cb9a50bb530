/*
 * Radio-button item that belongs to a TCustomRadioGroup. The constructor adds it to the group's
 * FButtons list, routes its OnClick to the group's ButtonClick and sets Parent, and Dispose
 * removes it from that list again. Command notifications and the space and backspace keys pass
 * through the group's CanModify, so a group that refuses change stops them from changing the
 * checked button. Key events go to the group after the button has handled them. The nested meta
 * class builds instances either from a group or from a plain owner.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.Themes;
using Elrevia.Vcl.Windows;

namespace Elrevia.Vcl.ExtCtrls
{
    internal partial class TGroupButton : TRadioButton
    {
        /// <summary>
        /// FInClick is a reentrancy guard: a command that arrives while one is still being handled
        /// is dropped. Only notification codes 0 and 5 reach the base handler, and only when the
        /// group allows change.
        /// </summary>
        [MessageMethod(48401)]
        public virtual void CNCommand(ref TWMCommand Message)
        {
            if (!FInClick) {
                FInClick = true;
                try {
                    if (Message.NotifyCode == 0 || Message.NotifyCode == 5) {
                        if ((Parent as TCustomRadioGroup).CanModify()) {
                            base.CNCommand(ref Message);
                        }
                    }
                } catch (Exception E) {
                    // An exception from the handler is unwrapped from RuntimeWrappedException when
                    // needed, kept in RaisedException while HandleException runs, then cleared, so
                    // it does not leave the message handler.
                    object obj = ((E is RuntimeWrappedException) ? ((RuntimeWrappedException)E).WrappedException : E);

                    Elrevia.Delphi.Units.System.RaisedException = obj;
                    Elrevia.Vcl.Forms.Unit.Application.HandleException(this);
                    Elrevia.Delphi.Units.System.RaisedException = (object)(null);
                }
                // The flag is reset after the try/catch. Because the catch takes every Exception,
                // it is cleared whether or not the command failed.
                FInClick = false;
            }
        }

        protected internal override void KeyDown(ref ushort Key, TShiftState Shift)
        {
            base.KeyDown(ref Key, Shift);
            // The group gets the same key after the button, including any change the button's
            // handlers made to Key.
            Parent.KeyDown(ref Key, Shift);
        }

        protected internal override void KeyPress(ref char Key)
        {
            base.KeyPress(ref Key);
            Parent.KeyPress(ref Key);
            // This runs after both handlers. If the group refuses change, a backspace or space
            // becomes '\0'.
            if (Key == '\u0008' || Key == ' ') {
                if (!(Parent as TCustomRadioGroup).CanModify())
                    Key = '\0';
            }
        }

        public TGroupButton(TCustomRadioGroup RadioGroup, [In] [DefaultParameterValue(default(TGroupButtonCreateKind))] TGroupButtonCreateKind Kind) : base(RadioGroup)
        {
            RadioGroup.FButtons.Add(this);
            Visible = false;
            Enabled = RadioGroup.Enabled;
            ParentShowHint = false;
            set_OnClick(new TNotifyEvent(RadioGroup.ButtonClick));
            // Parent is assigned last, after the button is registered in FButtons and its click is
            // wired to the group.
            Parent = RadioGroup;
        }

        public override void Dispose()
        {
            // Disposed_ turns a second call into a no-op, so the button leaves the group's
            // FButtons only once, and before base.Dispose runs.
            if (!Disposed_) {
                (Elrevia.Vcl.Classes.TComponentHelper.get_Owner(this) as TCustomRadioGroup).FButtons.Remove(this);
                base.Dispose();
                Disposed_ = true;
            }
        }

        static TGroupButton()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }

        public TGroupButton(Component AOwner) : base(AOwner)
        {
        }

        [ComVisible(false)]
        [CLSCompliant(false)]
        protected internal partial class TGroupButtonMeta : Elrevia.Vcl.StdCtrls.TRadioButton.TRadioButtonMeta
        {
            public TGroupButtonMeta()
            {
                FInstanceTypeHandle = typeof(TGroupButton).TypeHandle;
                FClassParent = Elrevia.Vcl.StdCtrls.TRadioButton.TRadioButtonMeta.Instance;
            }

            static TGroupButtonMeta()
            {
                // Instance is created before TGroupButton's type initializer is forced to run.
                Instance = new TGroupButton.TGroupButtonMeta();
                RuntimeHelpers.RunClassConstructor(typeof(TGroupButton).TypeHandle);
            }

            public virtual object CreateInstance(TCustomRadioGroup RadioGroup, [In] [DefaultParameterValue(default(TGroupButtonCreateKind))] TGroupButtonCreateKind Kind)
            {
                return new TGroupButton(RadioGroup, Kind);
            }

            public override object __n44d8890f883820620ec58307(Component AOwner)
            {
                return new TGroupButton(AOwner);
            }

        }


    }


}
