namespace Elrevia.Vcl.Themes
{
    public partial class TThemeServices
    {
        /// <summary>
        /// The part and state of a themed tab (the tab sheet's body): eight item parts of five
        /// states each from value 2, then the pane and the body parts, which have no state.
        /// </summary>
        public TThemedElementDetails GetElementDetails(TThemedTab Detail)
        {
            TThemedElementDetails Result = new TThemedElementDetails();
            Result.Element = TThemedElement.teTab;
            if (Detail >= TThemedTab.ttPane)
                Result.Part = (int)Detail - (int)TThemedTab.ttPane + 9;
            else if ((int)Detail >= 2)
            {
                Result.Part = ((int)Detail - 2) / 5 + 1;
                Result.State = ((int)Detail - 2) % 5 + 1;
            }
            return Result;
        }
    }
}
