namespace Elrevia.Vcl.Forms
{
    public partial class TApplication
    {
        /// <summary>
        /// Whether one of the application's windows is the active one (written from its callers:
        /// a dock tab set's panel hides itself only while the application is active). Asks Win32.
        /// </summary>
        public bool Active
        {
            get { return Elrevia.Vcl.Windows.Unit.GetActiveWindow() != 0; }
        }
    }
}
