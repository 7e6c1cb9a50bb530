/*
 * Shows a modal SQL editor form for a query text and reports whether it was confirmed. EditSQL
 * gives the form the caller's table-name and field-name callbacks, start table, quote character,
 * quote-needed predicate and schema filter. It then loads the text into the memo and, on
 * confirmation, copies the memo text back. The TStrings overload edits a copy of Text and writes
 * it back only on confirmation, and DefaultReqQuoteChar is a predicate that decides whether a name
 * needs quoting.
 */
namespace Elrevia.Vcl.Design.SqlEdit
{
    using Elrevia.Vcl.Controls;
    using Elrevia.Vcl.Classes;
    using Elrevia.Vcl.Forms;
    using Elrevia.Vcl.StdCtrls;
    using Elrevia.Vcl.ExtCtrls;
    using Elrevia.Vcl.Windows;
    using Elrevia.Vcl.SysUtils;
    using Elrevia.Vcl.Types;
    using Elrevia.Vcl.Graphics;
    using System.Drawing;
    using System.Runtime;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    public class Unit
    {
        /// <summary>
        /// Dependent unit initializers run in a fixed order before __InitUnit.
        /// </summary>
        static Unit()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Controls.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Forms.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.StdCtrls.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ExtCtrls.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Windows.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Types.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Graphics.Unit).TypeHandle);
            Elrevia.Vcl.Design.SqlEdit.Unit.__InitUnit();
        }


        /// <summary>
        /// The form is created without an owner and freed in the finally block, whether the dialog
        /// is confirmed, cancelled or fails.
        /// </summary>
        public static bool EditSQL(ref string SQL, TGetTableNamesProc AGetTableNames, TGetFieldNamesProc AGetFieldNames, [System.Runtime.InteropServices.DefaultParameterValue("")] string AStartTblName, [System.Runtime.InteropServices.DefaultParameterValue("")] string AQuoteChar, [System.Runtime.InteropServices.DefaultParameterValue(null)] TRequiresQuoteCharProc ANeedsQuoteCharFunc, [System.Runtime.InteropServices.DefaultParameterValue("")] string ASchemaName)
        {
            bool result = default(bool);
            TSQLEditForm Form = new TSQLEditForm(null);
            try
            {
                {
                    Form.GetTableNames = AGetTableNames;
                    Form.GetFieldNames = AGetFieldNames;
                    Form.QuoteChar = AQuoteChar;
                    Form.StartTable = AStartTblName;
                    Form.FTableNameFilter = ASchemaName;
                    // A null schema name becomes the empty string, so the form's filter is never
                    // null.
                    if (Form.FTableNameFilter == null)
                        Form.FTableNameFilter = "";
                    Form.NameRequiresQuoteChar = ANeedsQuoteCharFunc;
                    Form.SQLMemo.Lines.Text = SQL;
                    // Only a modal result of 1 counts as confirmation; otherwise SQL keeps the
                    // caller's value.
                    result = Form.ShowModal() == 1;
                    if (result)
                    {
                        SQL = Form.SQLMemo.Lines.Text;
                    }
                }
            }
            finally
            {
                Form.Free();
            }
            return result;
        }

        public static bool EditSQL(Elrevia.Vcl.Classes.TStrings SQL, TGetTableNamesProc AGetTableNames, TGetFieldNamesProc AGetFieldNames, [System.Runtime.InteropServices.DefaultParameterValue("")] string AStartTblName, [System.Runtime.InteropServices.DefaultParameterValue("")] string AQuoteChar, [System.Runtime.InteropServices.DefaultParameterValue(null)] TRequiresQuoteCharProc ANeedsQuoteCharFunc, [System.Runtime.InteropServices.DefaultParameterValue("")] string ASchemaName)
        {
            bool result = default(bool);
            string S = SQL.Text;
            // Every optional argument is passed through unchanged, so both overloads set up the
            // form in the same way.
            result = EditSQL(ref S, AGetTableNames, AGetFieldNames, AStartTblName, AQuoteChar, ANeedsQuoteCharFunc, ASchemaName);
            if (result)
            {
                SQL.Text = S;
            }
            return result;
        }

        /// <summary>
        /// Returns true at the first character outside 0-9, A-Z and underscore. So "ORDER_ID" gives
        /// false, "Order" and "order id" give true, and an empty name gives false; this is the same
        /// rule as NeedsQuoting in the field editor.
        /// </summary>
        public static bool DefaultReqQuoteChar(string Name)
        {
            bool result = default(bool);
            for (int I = 0; I < Name.Length; I++)
            {
                char C = Name[I];
                // Is not an upper-case letter, a digit or an underscore
                if (((C < '0') || ((C >= ':') && ((C < 'A') || ((C >= '[') && (C != '_'))))))
                {
                    result = true;
                    break;
                }
            }
            return result;
        }

        public static void __InitUnit()
        {
        }
    }
}
