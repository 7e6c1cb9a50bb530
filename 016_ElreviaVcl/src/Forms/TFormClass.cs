namespace Elrevia.Vcl.Forms {
    using System;
    using Elrevia.Delphi;
    
    
    public partial class TFormClass : TAliasTypeBase {
        public TFormClass() : 
                base() {
        }

        /// <summary>
        /// Returns the original type associated to this alias type.
        /// </summary>
        public Type GetOriginalType() {
            // Maps this alias to the class reference type of TForm.
            return typeof(Elrevia.Vcl.Forms.TForm.gn);
        }
    }
}
