namespace Elrevia.Vcl.Forms {
    using System;
    using Elrevia.Delphi;
    
    
    public partial class TCustomFrameClass : TAliasTypeBase {
        public TCustomFrameClass() : 
                base() {
        }

        /// <summary>
        /// Returns the original type associated to this alias type.
        /// </summary>
        public Type GetOriginalType() {
            // Maps this alias to the class reference type of TCustomFrame.
            return typeof(Elrevia.Vcl.Forms.TCustomFrame.MetaTCustomFrame);
        }
    }
}
