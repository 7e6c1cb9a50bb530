namespace Elrevia.Vcl.Forms
{
    public partial class TScreen
    {
        /// <summary>
        /// The screen's logical pixels per inch (LOGPIXELSY of the screen's device context); 020's
        /// select-directory dialog scales itself from 96 by it.
        /// </summary>
        public int PixelsPerInch
        {
            get
            {
                uint DC = Elrevia.Vcl.Windows.Unit.GetDC(0);
                try { return Elrevia.Vcl.Windows.Unit.GetDeviceCaps(DC, Elrevia.Vcl.Windows.Unit.LOGPIXELSY); }
                finally { Elrevia.Vcl.Windows.Unit.ReleaseDC(0, DC); }
            }
        }
    }
}
