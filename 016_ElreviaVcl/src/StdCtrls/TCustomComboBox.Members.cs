using Elrevia.Vcl.Classes;

namespace Elrevia.Vcl.StdCtrls
{
    /// <summary>The combo box's state under the names its members use (no file declared them).</summary>
    public partial class TCustomComboBox
    {
        internal TComboBoxStyle FStyle;
        internal TEditCharCase FCharCase;
        internal bool FSorted;
        internal string FTextHint = "";
        internal TDrawItemEvent FOnDrawItem;
        internal TMeasureItemEvent FOnMeasureItem;
        /// <summary>The items kept while the window is made again.</summary>
        internal TStrings FSaveItems;
        /// <summary>Auto-completion: on or off, the text typed so far, the tick count of the last key, the pause that starts a new search.</summary>
        internal bool FAutoComplete;
        internal string FFilter = "";
        internal uint FLastTime;
        internal uint FAutoCompleteDelay;
        internal bool FAutoDropDown;
        internal bool FAutoCloseUp;
    }

    public partial class TComboBox
    {
        public partial class pj
        {
            /// <summary>The class reference's one instance, made by its static constructor.</summary>
            public static pj cud;
        }
    }
}
