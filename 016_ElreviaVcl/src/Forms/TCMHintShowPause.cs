namespace Elrevia.Vcl.Forms {
    using Elrevia.Delphi;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Represents the Delphi class TCMHintShowPause.
    /// </summary>
    public partial class TCMHintShowPause : Elrevia.Vcl.Controls.TCMObjectMsg {
        
        /// <summary>
        /// Initializes a new instance of the <see cref="TCMHintShowPause"/> class.
        /// </summary>
        public TCMHintShowPause() {
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="TCMHintShowPause"/> class.
        /// </summary>
        /// <param name="Message">Message</param>
        public TCMHintShowPause(Elrevia.Vcl.Messages.TMessage Message) : 
                base(Message) {
        }

        /// <summary>
        /// Represents the Delphi property Property:TCMHintShowPause.WasActive.
        /// </summary>
        [BrowsableAttribute(false)]
        public Elrevia.Delphi.LongBool WasActive {
            // WasActive is kept in the message's WParam as a boolean, so it shares storage with
            // that field.
            get {
                return base.GetWParamBool();
            }
            [param: In]
            set {
                base.SetWParamBool(value);
            }
        }

        /// <summary>
        /// Represents the Delphi property Property:TCMHintShowPause.Pause.
        /// </summary>
        [BrowsableAttribute(false)]
        public int Pause {
            // Pause is kept in the message's LParam; changing it alters the message value the
            // sender reads back.
            get {
                return base.GetLParam();
            }
            [param: In]
            set {
                base.SetLParam(value);
            }
        }
    }
}
