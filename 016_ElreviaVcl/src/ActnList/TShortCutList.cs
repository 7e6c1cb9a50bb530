namespace Elrevia.Vcl.ActnList {
    using Elrevia.Vcl;
    using Elrevia.Vcl.Classes;
    using Elrevia.Vcl.Controls;
    using Elrevia.Vcl.Menus;
    using Elrevia.Vcl.SysUtils;
    
    
    public partial class TShortCutList : TStringList {
        
        /// <summary>
        /// The parsed shortcut goes into the Objects slot at the index that Add returned, not at
        /// Count - 1. So the text and its shortcut stay together even if the base list puts the
        /// string elsewhere.
        /// </summary>
        public override int Add(string S) {
            int Result = base.Add(S);
            base.set_Objects(Result, Elrevia.Vcl.Menus.Unit.TextToShortCut(S));
            return Result;
        }
        
        [System.Runtime.CompilerServices.IndexerName("ShortCuts")]
        [System.ComponentModel.BrowsableAttribute(false)]
        public TShortCut this[int Index] {
            // Reads the shortcut that was stored in Add rather than parsing the text again.
            get {
                return this.GetShortCut(Index);
            }
        }
        public TShortCutList() {
        }
        static TShortCutList() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }

    }
}
