namespace Elrevia.Vcl.ComCtrls {
    using Elrevia.Vcl;
    using Elrevia.Vcl.ActnList;
    using Elrevia.Vcl.Classes;
    using Elrevia.Vcl.Controls;
    using Elrevia.Vcl.Menus;
    using Elrevia.Vcl.SysUtils;
    
    
    public partial class TToolButtonActionLink : TControlActionLink {
        
        /// <summary>
        /// The client must be a TToolButton, since the explicit cast throws for any other type. A
        /// null client leaves FClient null.
        /// </summary>
        protected override void AssignClient(object AClient) {
            base.AssignClient(AClient);
            FClient = (TToolButton)AClient;
        }
        
        /// <summary>
        /// The button counts as linked only while Down still equals the action's Checked. Once Down
        /// is set on the button directly, it stops following the action.
        /// </summary>
        protected internal override bool IsCheckedLinked() {
            bool Result;
            if ((base.IsCheckedLinked() && (FClient.Down == ((TCustomAction)(object)Action).Checked))) {
                Result = true;
            }
            else {
                Result = false;
            }
            return Result;
        }
        
        protected internal override bool IsDropdownMenuLinked() {
            bool Result;
            // Once the base check passes, this assumes Action is a TCustomControlAction, because
            // the cast throws otherwise. The && skips the cast when the base check fails.
            if ((base.IsDropdownMenuLinked() && object.Equals(FClient.DropdownMenu, ((TCustomControlAction)(object)Action).DropdownMenu))) {
                Result = true;
            }
            else {
                Result = false;
            }
            return Result;
        }
        
        /// <summary>
        /// Same rule as for the dropdown menu: the link holds only while the button's value matches
        /// the action's current one.
        /// </summary>
        protected internal override bool IsEnableDropdownLinked() {
            bool Result;
            if ((base.IsEnableDropdownLinked() && (FClient.EnableDropdown == ((TCustomControlAction)(object)Action).EnableDropdown))) {
                Result = true;
            }
            else {
                Result = false;
            }
            return Result;
        }
        
        protected internal override bool IsImageIndexLinked() {
            bool Result;
            // If the button's ImageIndex has been changed away from the action's, later image
            // changes are no longer pushed to it.
            if ((base.IsImageIndexLinked() && (FClient.ImageIndex == ((TCustomAction)(object)Action).ImageIndex))) {
                Result = true;
            }
            else {
                Result = false;
            }
            return Result;
        }
        
        /// <summary>
        /// Each setter asks the Is*Linked check first. That check compares against the action's old
        /// value, so the action must call these setters before it stores its new value.
        /// </summary>
        protected internal override void SetChecked(bool Value) {
            if (this.IsCheckedLinked()) {
                FClient.Down = Value;
            }
        }
        
        protected internal override void SetDropdownMenu(TPopupMenu Value) {
            if (this.IsDropdownMenuLinked()) {
                FClient.DropdownMenu = Value;
            }
        }
        
        protected internal override void SetEnableDropdown(bool Value) {
            if (this.IsEnableDropdownLinked()) {
                FClient.EnableDropdown = Value;
            }
        }
        
        protected internal override void SetImageIndex(int Value) {
            if (this.IsImageIndexLinked()) {
                FClient.ImageIndex = Value;
            }
        }
        public TToolButtonActionLink(object AClient) : 
                base(AClient) {
        }
        static TToolButtonActionLink() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }

    }
}
