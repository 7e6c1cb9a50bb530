namespace Elrevia.Vcl.Controls {
    using System;
    using Elrevia.Delphi;
    
    
    public partial class TControlClass : TAliasTypeBase {
        public TControlClass() : 
                base() {
        }

        /// <summary>
        /// Returns the original type associated to this alias type.
        /// </summary>
        public Type GetOriginalType() {
            // Maps this alias to the class reference type of TControl.
            return typeof(Elrevia.Vcl.Controls.TControl.gb);
        }
    }
}
