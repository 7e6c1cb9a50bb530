/*
 * Declares an empty subclass of TSQLEditForm that adds no members of its own.
 */
namespace Elrevia.Vcl.Design
{
    public class TDBXSqlEditForm : TSQLEditForm
    {
    }
}
