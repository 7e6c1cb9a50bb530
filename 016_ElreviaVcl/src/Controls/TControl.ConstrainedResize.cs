namespace Elrevia.Vcl.Controls
{
    public partial class TControl
    {
        /// <summary>The size limits of a resize: OnConstrainedResize may narrow them.</summary>
        protected internal virtual void ConstrainedResize(ref int MinWidth, ref int MinHeight, ref int MaxWidth, ref int MaxHeight)
        {
            if (OnConstrainedResize != null)
                OnConstrainedResize(this, ref MinWidth, ref MinHeight, ref MaxWidth, ref MaxHeight);
        }
    }
}
