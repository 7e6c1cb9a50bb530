namespace Elrevia.Vcl.ActnList {
    using System;
    using Elrevia.Delphi;
    
    
    public partial class TActionLinkClass : TAliasTypeBase {
        public TActionLinkClass() : 
                base() {
        }

        /// <summary>
        /// Returns the original type associated to this alias type.
        /// </summary>
        public Type GetOriginalType() {
            // Maps this alias to the class reference type of TActionLink.
            return typeof(Elrevia.Vcl.ActnList.TActionLink.jo);
        }
    }
}
