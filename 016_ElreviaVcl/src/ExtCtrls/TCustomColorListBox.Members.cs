namespace Elrevia.Vcl.ExtCtrls
{
    /// <summary>The handler that may change the colours a colour list box offers.</summary>
    public delegate void TLBGetColorsEvent(TCustomColorListBox Sender, Elrevia.Vcl.Classes.TStrings Items);

    public partial class TCustomColorListBox
    {
        /// <summary>The class reference's instance (TColorListBox's parent class).</summary>
        public static TCustomColorListBoxMeta cqw;
    }

    public partial class TColorListBox
    {
        public partial class md
        {
            public static md cra;
        }
    }
}
