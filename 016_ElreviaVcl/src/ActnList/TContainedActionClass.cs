namespace Elrevia.Vcl.ActnList {
    using System;
    using Elrevia.Delphi;
    
    
    public partial class TContainedActionClass : TAliasTypeBase {
        public TContainedActionClass() : 
                base() {
        }

        /// <summary>
        /// Returns the original type associated to this alias type.
        /// </summary>
        public Type GetOriginalType() {
            // Maps this alias to the class reference type of TContainedAction.
            return typeof(Elrevia.Vcl.ActnList.TContainedAction.gi);
        }
    }
}
