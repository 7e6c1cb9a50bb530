namespace Elrevia.Vcl.ActnList
{
    /// <summary>
    /// The bitmap and mask an action carries until a designer copies them into its list's images
    /// (087's action list designer reads and clears them; no file held them).
    /// </summary>
    public partial class TCustomAction
    {
        public object Image { get; set; }
        public object Mask { get; set; }
    }
}
