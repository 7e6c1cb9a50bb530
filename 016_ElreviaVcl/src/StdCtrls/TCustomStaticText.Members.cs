/*
 * Declares internal state fields for the custom static text and a public static instance slot on
 * each of two nested classes. Nothing here assigns them, so each starts at its type's default
 * until other code sets it.
 */
using Elrevia.Vcl.Controls;

namespace Elrevia.Vcl.StdCtrls
{
    /// <summary>The static text's state under the names its members use (StdCtrls.StaticText.cs).</summary>
    public partial class TCustomStaticText
    {
        internal Elrevia.Vcl.Classes.TAlignment FAlignment;
        internal TStaticBorderStyle FBorderStyle;
        internal TWinControl FFocusControl;
        internal bool FShowAccelChar;

        public partial class CustomStaticTextClass
        {
            public static CustomStaticTextClass CustomStaticTextInstance;
        }
    }

    public partial class TStaticText
    {
        public partial class StaticTextClass
        {
            public static StaticTextClass StaticTextInstance;
        }
    }
}
