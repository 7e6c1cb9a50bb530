namespace Elrevia.Vcl.Grids
{
    /// <summary>The pick list's fields under the names its members use (written from them).</summary>
    internal partial class TPopupListbox
    {
        internal string a = "";    // the text typed so far, searched for in the list
        internal int bwv;          // the tick count of the last key typed

        /// <summary>The class reference's instance.</summary>
        internal static ry cwq;
    }
}
