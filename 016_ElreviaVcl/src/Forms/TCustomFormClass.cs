namespace Elrevia.Vcl.Forms {
    using System;
    using Elrevia.Delphi;
    
    
    public partial class TCustomFormClass : TAliasTypeBase {
        public TCustomFormClass() : 
                base() {
        }

        /// <summary>
        /// Returns the original type associated to this alias type.
        /// </summary>
        public Type GetOriginalType() {
            // Maps this alias to the class reference type of TCustomForm.
            return typeof(Elrevia.Vcl.Forms.TCustomForm.go);
        }
    }
}
