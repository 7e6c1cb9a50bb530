/*
 * Supplies the shared base for button-style controls: word wrapping, themed background handling,
 * click suppression while taking focus, and a checked state that actions can drive. WndProc sets
 * FClicksDisabled around the SetFocus call it makes on certain mouse messages and drops command
 * message 48401 while that flag is set. WordWrap changes recreate the window so that CreateParams
 * can add the wrap style. Checked goes through virtual GetChecked and SetChecked, which subclasses
 * override; here they return false and do nothing.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Vcl;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.ExtCtrls;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.ActnList;
using Elrevia.Vcl.Themes;
using Elrevia.Delphi;

namespace Elrevia.Vcl.StdCtrls {
    public partial class TButtonControl : TWinControl {
        /// <summary>
        /// While true, WndProc discards message 48401, which TButton.CNCommand turns into Click.
        /// </summary>
        protected internal bool ClicksDisabled {
            get {
                return this.FClicksDisabled;
            }
            set {
                bool flag = value;
                this.FClicksDisabled = flag;
            }
        }
        
        /// <summary>
        /// The setter goes through SetWordWrap, so a change rebuilds the window.
        /// </summary>
        protected internal bool WordWrap {
            get {
                return this.FWordWrap;
            }
            [param: In]
            set {
                this.SetWordWrap(value);
            }
        }
        
        /// <summary>
        /// Same themed handling as TButton.CNCtlColorBtn, here for message 48440: with themes, it
        /// paints the parent background and returns a stock object; otherwise it uses the default
        /// handler.
        /// </summary>
        [MessageMethodAttribute(48440)]
        public virtual void CNCtlColorStatic(ref TWMCtlColor Message) {
            TThemeServices tThemeServices = Elrevia.Vcl.Themes.Unit.ThemeServices();
            if (tThemeServices.ThemesEnabled) {
                tThemeServices.DrawParentBackground(this.Handle, Message.ChildDC, IntPtr.Zero, false);
                Message.Result = (int)Elrevia.Vcl.Windows.Unit.GetStockObject(5);
            }
            else {
                object msg = Message;
                this.DefaultHandler(ref msg);
                Message = msg as TWMCtlColor;
            }
        }

        /// <summary>
        /// With themes on, it reports the erase as done without erasing; otherwise it defers to the
        /// inherited WMEraseBkgnd.
        /// </summary>
        [MessageMethodAttribute(20)]
        public virtual void WMEraseBkGnd(ref TWMEraseBkgnd Message) {
            if (Elrevia.Vcl.Themes.Unit.ThemeServices().ThemesEnabled) {
                Message.Result = 1;
            }
            else {
                base.WMEraseBkgnd(ref Message);
            }
        }

        /// <summary>
        /// After the base update, a TCustomAction also copies its Checked state, unless
        /// CheckDefaults is true and the control is already checked. For example, CheckDefaults
        /// true with the control unchecked still copies Checked.
        /// </summary>
        protected internal override void ActionChange(object Sender, bool CheckDefaults) {
            base.ActionChange(Sender, CheckDefaults);
            if (Sender is TCustomAction) {
                TCustomAction tCustomAction = (Sender as TCustomAction);
                if ((!CheckDefaults || !this.get_Checked())) {
                    this.set_Checked(tCustomAction.Checked);
                }
            }
        }

        [return: TAliasTypeAttribute(typeof(TControlActionLinkClass))]
        protected internal override TControlActionLink.gc GetActionLinkClass() {
            return TButtonActionLink.kp.cpm;
        }

        /// <summary>
        /// Base controls have no checked state: this returns false, and SetChecked ignores the
        /// value unless overridden.
        /// </summary>
        protected internal virtual bool GetChecked() {
            return false;
        }

        protected internal virtual void SetChecked(bool Value) {
        }

        /// <summary>
        /// On the mouse messages 513 and 515 at run time, an unfocused control first takes focus
        /// with clicks disabled. If focus does not arrive, the message is swallowed.
        /// </summary>
        protected internal override void WndProc(ref TMessage Message) {
            switch (Message.Msg) {
            case 513:
            case 515:
                if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0 
                                && !this.Focused()) {
                    this.FClicksDisabled = true;
                    Elrevia.Vcl.Windows.Unit.SetFocus(this.Handle);
                    this.FClicksDisabled = false;
                    if (!this.Focused()) {
                        return;
                    }
                }
                break;
            case 48401:
                if (this.FClicksDisabled) {
                    return;
                }
                break;
            }
            base.WndProc(ref Message);
        }

        internal void SetWordWrap([In] bool Value) {
            if ((this.FWordWrap != Value)) {
                this.FWordWrap = Value;
                // Recreated only on an actual change, because the wrap style is applied only in
                // CreateParams.
                this.RecreateWnd();
            }
        }

        protected internal override void CreateParams(ref Elrevia.Vcl.Controls.TCreateParams Params) {
            base.CreateParams(ref Params);
            if (this.FWordWrap) {
                // Added only while FWordWrap is true.
                Params.Style = (Params.Style | 8192u);
            }
        }

        protected internal bool get_Checked() {
            return this.GetChecked();
        }

        protected internal void set_Checked(bool Value) {
            this.SetChecked(Value);
        }

        internal bool IsCheckedStored() {
            // Checked is persisted unless an action link exists and reports Checked as linked to
            // the action.
            return !((object)this.ActionLink != null && (this.ActionLink as TButtonActionLink).IsCheckedLinked());
        }

        protected internal bool stored_Checked() {
            return this.IsCheckedStored();
        }
        
        public TButtonControl(System.ComponentModel.Component AOwner) : 
                base(AOwner) {
            // Turns off the input method only when both the locale and platform checks hold.
            if ((Elrevia.Vcl.Units.SysUtils.SysLocale.FarEast && (Elrevia.Vcl.Units.SysUtils.Win32Platform == 2))) {
                this.ImeMode = TImeMode.imDisable;
            }
        }

        static TButtonControl() {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }

        private bool FClicksDisabled;

        private bool FWordWrap;

        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class ko : Elrevia.Vcl.Controls.TWinControl.ga {
            /// <summary>
            /// Records TButtonControl as the instance type, with TWinControl.ga.cla as
            /// FClassParent.
            /// </summary>
            public ko() {
                FInstanceTypeHandle = typeof(TButtonControl).TypeHandle;
                FClassParent = Elrevia.Vcl.Controls.TWinControl.ga.cla;
            }

            /// <summary>
            /// Stores the single instance in cpl, which TButton.kn uses as its parent.
            /// </summary>
            static ko() {
                cpl = new TButtonControl.ko();
                RuntimeHelpers.RunClassConstructor(typeof(TButtonControl).TypeHandle);
            }

            public override System.Object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner) {
                return new TButtonControl(AOwner);
            }
        }
    }
}
