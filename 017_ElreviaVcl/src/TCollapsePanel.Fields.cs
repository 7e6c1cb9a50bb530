namespace Elrevia.Vcl
{
    /// <summary>The collapse panel's header strip and its class reference's instance (no file declared them).</summary>
    public partial class TCollapsePanel
    {
        internal THeaderPanel FHeader;

        public partial class CollapsePanelClass
        {
            public static CollapsePanelClass Instance2;
        }
    }
}
