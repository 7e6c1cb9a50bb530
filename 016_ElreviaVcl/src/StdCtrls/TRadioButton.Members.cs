namespace Elrevia.Vcl.StdCtrls
{
    /// <summary>The radio button's state and its class reference's instance, under the names its members use.</summary>
    public partial class TRadioButton
    {
        internal Elrevia.Vcl.Classes.TLeftRight FAlignment;
        internal bool FChecked;

        public partial class TRadioButtonMeta
        {
            public static TRadioButtonMeta Instance;
        }
    }
}
