namespace Elrevia.Vcl.Controls
{
    public partial class TWinControl
    {
        /// <summary>
        /// Scales the control by M/D: its size, and the place and size of each of its controls
        /// (020's select-directory dialog scales itself from 96 pixels per inch this way).
        /// </summary>
        public void ScaleBy(int M, int D)
        {
            DisableAlign();
            try
            {
                for (int I = 0; I < ControlCount; I++)
                {
                    TControl C = get_Controls(I);
                    C.SetBounds(C.Left * M / D, C.Top * M / D, C.Width * M / D, C.Height * M / D);
                }
                SetBounds(Left, Top, Width * M / D, Height * M / D);
            }
            finally
            {
                EnableAlign();
            }
        }
    }
}
