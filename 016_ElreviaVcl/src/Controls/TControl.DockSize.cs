namespace Elrevia.Vcl.Controls
{
    /// <summary>
    /// The size a control takes when docked to a side (written from its callers: a dock tab set
    /// sizes the panel that slides a client out from it).
    /// </summary>
    public partial class TControl
    {
        internal int FLRDockWidth, FTBDockHeight;

        /// <summary>The width when docked left or right: as set, else its width.</summary>
        public int LRDockWidth
        {
            get { return FLRDockWidth > 0 ? FLRDockWidth : FWidth; }
            set { FLRDockWidth = value; }
        }

        /// <summary>The height when docked top or bottom: as set, else its height.</summary>
        public int TBDockHeight
        {
            get { return FTBDockHeight > 0 ? FTBDockHeight : FHeight; }
            set { FTBDockHeight = value; }
        }
    }
}
