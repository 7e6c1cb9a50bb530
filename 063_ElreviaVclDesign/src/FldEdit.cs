/*
 * Declares a parameterless callback, two callbacks that take a table name and a TStrings list (one
 * of them also a schema name), and a form type with no members.
 */
namespace Elrevia.Vcl.Design
{
    public delegate void TExecuteEvent();

    public delegate void TGetFieldNamesForSchemaProc(string TableName, string SchemaName, Elrevia.Vcl.TStrings List);

    public delegate void TGetFieldNamesProc(string TableName, Elrevia.Vcl.TStrings List);

    public class TFieldEditForm : Elrevia.Vcl.TForm
    {
    }
}
