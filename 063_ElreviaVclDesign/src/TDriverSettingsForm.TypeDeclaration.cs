namespace Elrevia.Vcl.Design
{
    /// <summary>
    /// Driver settings dialog form; only its type is declared here.
    /// </summary>
    public partial class TDriverSettingsForm : Elrevia.Vcl.TForm
    {
    }
}
