/*
 * Declares a form type that derives from TForm and adds nothing.
 */
namespace Elrevia.Vcl.Design
{
    public class TConnEditForm : Elrevia.Vcl.TForm
    {
    }
}
