/*
 * Shows a field selection dialog that turns a comma-separated field list into a chosen subset and
 * back, handling identifier quoting on the way in and on the way out. EditFields loads the current
 * list into DstList and strips database quotes. It then fetches the table's fields, drops chosen
 * entries that are not among them, and removes already chosen fields from SrcList before showing
 * the form. On confirmation the list is re-quoted where needed and joined into text, and the
 * TStrings overload round-trips through Text.
 */
namespace Elrevia.Vcl.Design.FldEdit
{
    using Elrevia.Vcl.Controls;
    using Elrevia.Vcl.Classes;
    using Elrevia.Vcl.Forms;
    using Elrevia.Vcl.StdCtrls;
    using Elrevia.Vcl.Buttons;
    using Elrevia.Vcl.Windows;
    using Elrevia.Vcl.SysUtils;
    using System;
    using System.Collections.Generic;
    using System.Runtime;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Linq;


    public class Unit
    {
        public static TFieldEditForm FieldEditForm = null;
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
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Buttons.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Windows.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
            Elrevia.Vcl.Design.FldEdit.Unit.__InitUnit();
        }


        /// <summary>
        /// Returns true at the first character outside 0-9, A-Z and underscore, and lower-case
        /// letters count as well. So "ID_1" gives false, "id" and "A B" give true, and an empty
        /// string gives false.
        /// </summary>
        internal static bool NeedsQuoting(string S)
        {
            bool result = default(bool);
            result = false;
            for (int I = 0; I < S.Length; I++)
            {
                char C = S[I];
                if (((C < '0') || ((C >= ':') && ((C < 'A') || ((C >= '[') && (C != '_'))))))
                {
                    result = true;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// With FromDB true it strips quotes from entries that start with QuoteChar; otherwise it
        /// wraps entries that need quoting. An empty QuoteChar leaves the list untouched.
        /// </summary>
        internal static void DequoteList(ref TListBox List, [In] string QuoteChar, [In] bool FromDB)
        {
            if (Elrevia.Delphi.Units.System.CompareStr(QuoteChar, "") != 0)
            {
                int Count = List.Items.Count;
                for (int I = 0; I < Count; I++)
                {
                    string s = List.Items.get_Strings(I);
                    if (FromDB)
                    {
                        // Remove quotes: "ItemName" becomes ItemName
                        if (s.Length > 0 && Elrevia.Delphi.Units.System.CompareStr(s[0].ToString(), QuoteChar) == 0)
                        {
                            // Copy is 1-based, so starting at character 2 and taking Length minus
                            // 2 characters drops the first and last characters. A quoted Name of
                            // six characters becomes the four characters Name.
                            List.Items.set_Strings(I, Elrevia.Delphi.Units.System.Copy(s, 2, s.Length - 2));
                        }
                    }
                    else
                    {
                        // add quotes only to identifiers that need to be quoted
                        if (NeedsQuoting(List.Items.get_Strings(I)))
                        {
                            // Wraps the entry on both sides, so with QuoteChar " the entry order
                            // id becomes "order id".
                            List.Items.set_Strings(I, (QuoteChar + s)+QuoteChar);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Joins entries with a comma and a space, so [A, B, C] becomes "A, B, C"; an empty list
        /// returns null.
        /// </summary>
        internal static string GetText(Elrevia.Vcl.Classes.TStrings Items)
        {
            string result = default(string);
            // Build a fields separated by comma string
            int Count = Items.Count;
            for (int I = 0; I < Count; I++)
            {
                if (I > 0)
                {
                    result = (result+", "+Items.get_Strings(I));
                }
                else
                {
                    result = Items.get_Strings(I);
                }
            }
            return result;
        }

        public static bool EditFields(ref string SQL, string ATableName, TGetFieldNamesProc AGetFieldNames, [In] string QuoteChar)
        {
            bool result = default(bool);
            TFieldEditForm Form = new TFieldEditForm(null);
            int I = 0;
            int J = 0;
            try
            {
                {
                    Form.QuoteChar = QuoteChar;
                    Form.TableName = ATableName;
                    Form.GetFieldNames = AGetFieldNames;
                    // CommaText splits SQL into one entry per comma-separated field name.
                    Form.DstList.Items.CommaText = SQL;
                    if (Elrevia.Delphi.Units.System.CompareStr(QuoteChar, "") != 0)
                    {
                        DequoteList(ref Form.DstList, QuoteChar, true);
                    }
                    // This must run before the loop below, which matches every chosen field
                    // against SrcList.
                    Form.GetFields();

                    { 
                        I = 0;
                        while ((I < Form.DstList.Items.Count))
                        { 
                            J = Form.SrcList.Items.IndexOf(Form.DstList.Items.get_Strings(I));
                            // remove all fields already selected
                            if (J >= 0)
                            {
                                Form.SrcList.Items.Delete(J);
                                I++;
                            }
                            else
                            {
                                Form.DstList.Items.Delete(I);
                            }
                        }
                    }

                    Form.SetButtons();
                    // Only a modal result of 1 counts as confirmation, and SQL is left unchanged
                    // otherwise.
                    result = Form.ShowModal() == 1;
                    if (result)
                    {
                        // With a quote character, entries that need quoting are re-quoted and then
                        // joined with ", "; without one, CommaText produces the text.
                        if (Elrevia.Delphi.Units.System.CompareStr(QuoteChar, "") != 0)
                        {
                            DequoteList(ref Form.DstList, QuoteChar, false);
                            SQL = Elrevia.Vcl.Design.FldEdit.Unit.GetText(Form.DstList.Items);
                        }
                        else
                        {
                            SQL = Form.DstList.Items.CommaText;
                        }
                    }
                }
            }
            finally
            {
                Form.Free();
            }
            return result;
        }

        public static bool EditFields(Elrevia.Vcl.Classes.TStrings SQL, string ATableName, TGetFieldNamesProc AGetFieldNames, [In] string QuoteChar)
        {
            bool result = default(bool);
            // Edits a copy of the whole text and writes it back only when the dialog was
            // confirmed.
            string S = SQL.Text;
            result = EditFields(ref S, ATableName, AGetFieldNames, QuoteChar);
            if (result)
            {
                SQL.Text = S;
            }
            return result;
        }

        public static void __InitUnit()
        {
        }
    }
}
