namespace Elrevia.Vcl.Controls
{
    /// <summary>
    /// The control's hint text, which the common controls re-publish; no file held it. It is
    /// stored in a form file unless it follows the control's action.
    /// </summary>
    public partial class TControl
    {
        internal string FHint = string.Empty;

        public string Hint { get { return FHint; } set { FHint = value; } }

        public bool stored_Hint() { return FActionLink == null || !FActionLink.IsHintLinked(); }
    }
}
