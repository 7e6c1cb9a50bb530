namespace Elrevia.Vcl.Controls {
    using Elrevia.Delphi;
    using System.Runtime.InteropServices;
    using System.ComponentModel;
    using Elrevia.Vcl.SysUtils;
    using Elrevia.Vcl.Messages;
    
    
    /// <summary>
    /// Represents the Delphi class TCMWinControlMsg.
    /// </summary>
    public partial class TCMWinControlMsg : Elrevia.Vcl.Controls.TCMControlMsg {
        
		/// <summary>
		/// Represents the Delphi class method TCMWinControlMsg.GetControl.
		/// </summary>
        protected internal Elrevia.Vcl.Controls.TWinControl GetControl() {
            // Returns null when the stored object is not a TWinControl.
            return GetLObject() as Elrevia.Vcl.Controls.TWinControl;
        }

		/// <summary>
		/// Represents the Delphi class method TCMWinControlMsg.SetControl.
		/// </summary>
        protected internal void SetControl([In] Elrevia.Vcl.Controls.TWinControl Value) {
            // Stores the control in the message's object slot, shared with the base message.
            SetLObject(Value);
        }

		/// <summary>
		/// Represents the Delphi property Property:TCMWinControlMsg.Control.
		/// </summary>
        [BrowsableAttribute(false)]
        public TWinControl Control {
            // Typed view of the message's object slot as a window control.
            get {
                return GetControl();
            }
            [param: In]
            set {
                SetControl(value);
            }
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="TCMWinControlMsg"/> class.
        /// </summary>
        public TCMWinControlMsg() {
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="TCMWinControlMsg"/> class.
        /// </summary>
        /// <param name="Message">Message</param>
        public TCMWinControlMsg(Elrevia.Vcl.Messages.TMessage Message) : 
                base(Message) {
        }
    }
}
