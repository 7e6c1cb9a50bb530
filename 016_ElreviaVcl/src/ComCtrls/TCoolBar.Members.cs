namespace Elrevia.Vcl.ComCtrls
{
    public partial class TCoolBar
    {
        /// <summary>The band that ResizeBand and IsBandCurrent work on.</summary>
        internal struct cv
        {
            public TCoolBand Band;
        }
    }
}
