namespace Elrevia.Vcl.Design
{
    /// <summary>
    /// New connection dialog form; only its type is declared here.
    /// </summary>
    public partial class TNewConnectionForm : Elrevia.Vcl.TForm
    {
    }
}
