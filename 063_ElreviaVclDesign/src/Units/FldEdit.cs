/*
 * Edits a list of field names in a modal dialog. The incoming comma-separated text is split into a
 * destination list and any quote characters are stripped. Names the form's field list does not
 * offer are dropped. On OK the list is joined back into text, and names that need it are quoted
 * again. The public EditFields overloads differ only in which field-name callback they pass and
 * whether the text comes as a string or as a TStrings.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using ZaldeTix;
using Elrevia.Vcl;
using Elrevia.Vcl.Design;
using Microsoft.Win32;
using Elrevia.Delphi.Units;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl.Design.Units
{
  public sealed class FldEdit
  {
    static public TFieldEditForm FieldEditForm;
    
    /// <summary>
    /// Scans from the end and returns true on the first character that is not a digit, an uppercase
    /// ASCII letter or '_', so lowercase letters also count. For example, CUST_ID gives false,
    /// "Order Date" gives true, and an empty name gives false.
    /// </summary>
    internal static bool DefaultReqQuoteChar(string Name)
    {
      int I = 0;
      bool Result = false;
      for (I = Name.Length - 1; I >= 0; I--)
      {
        char C = Name[I];
        if ((C < 48) || ((C >= 58) && ((C < 65) || ((C >= 91) && (C != '_')))))
        {
          Result = true;
          break;
        }
      }
      return Result;
    }
    
    internal static void AdjustStringsForQuoteChar(ref TListBox DstList, [In] string QuoteChar, [In] bool Remove)
    {
      if (!string.IsNullOrEmpty(QuoteChar))
      {
        int I = 0;
        for (I = 0; I < DstList.Items.Count; I++)
        {
          string Name = DstList.Items.get_Strings(I);
          if (Remove)
          {
            // This matches only when QuoteChar is a single character, and the last character is
            // dropped without being checked.
            if (!string.IsNullOrEmpty(Name) && Name[0].ToString() == QuoteChar)
            {
              // A 6-character quoted name gives Substring(1, 4), keeping the 4 inner characters. A
              // lone quote gives Substring(1, 0), which is an empty string.
              DstList.Items.set_Strings(I, Name.Substring(1, Math.Max(0, (Name == null ? 0 : Name.Length) - 2)));
            }
          }
          else
          {
            if (DefaultReqQuoteChar(DstList.Items.get_Strings(I)))
            {
              DstList.Items.set_Strings(I, QuoteChar + Name + QuoteChar);
            }
          }
        }
      }
    }
    
    /// <summary>
    /// Joins items with a comma and a space and adds no quoting of its own, unlike CommaText. An
    /// empty list gives an empty string.
    /// </summary>
    internal static string ExtractQuotedText([In] TStrings Strings)
    {
      int I = 0;
      string Result = "";
      for (I = 0; I < Strings.Count; I++)
      {
        if (I > 0)
        {
          Result = Result + ", " + Strings.get_Strings(I);
        }
        else
        {
          Result = Strings.get_Strings(I);
        }
      }
      return Result;
    }
    
    internal static bool BaseEditFields(
      ref string SQL, 
      [Optional, DefaultParameterValue("")] string ATableName, 
      [Optional, DefaultParameterValue(null)] TGetFieldNamesProc AGetFieldNames, 
      [Optional, DefaultParameterValue(null)] TGetFieldNamesForSchemaProc AGetFieldNamesForSchema, 
      [Optional, DefaultParameterValue("")] string ASchemaName, 
      [Optional, DefaultParameterValue("")] string QuoteChar)
    {
      TFieldEditForm FieldEditForm = new TFieldEditForm(null);
      bool Result = false;
      try
      {
        FieldEditForm.FQuoteChar = QuoteChar;
        FieldEditForm.TableName = ATableName;
        FieldEditForm.GetFieldNames = AGetFieldNames;
        FieldEditForm.GetFieldNamesForSchema = AGetFieldNamesForSchema;
        FieldEditForm.FSchemaName = ASchemaName;
        FieldEditForm.DstList.Items.CommaText = SQL;
        if (!string.IsNullOrEmpty(QuoteChar))
        {
          AdjustStringsForQuoteChar(ref FieldEditForm.DstList, QuoteChar, true);
        }
        FieldEditForm.PopulateFieldList();
        int I = 0;
        // Each destination name found in the source list is kept and removed from the source, so
        // it is not offered twice. Unknown names are deleted without advancing I, because the next
        // item shifts into slot I. For example, Dst [A,X,B] with Src [A,B,C] ends as Dst [A,B] and
        // Src [C].
        while (I < FieldEditForm.DstList.Items.Count)
        {
          int ItemIndex = FieldEditForm.SrcList.Items.IndexOf(FieldEditForm.DstList.Items.get_Strings(I));
          if (ItemIndex >= 0)
          {
            FieldEditForm.SrcList.Items.Delete(ItemIndex);
            I++;
            continue;
          }
          FieldEditForm.DstList.Items.Delete(I);
        }
        FieldEditForm.SetButtons();
        Result = FieldEditForm.ShowModal() == Controls.mrOk;
        if (Result)
        {
          if (!string.IsNullOrEmpty(QuoteChar))
          {
            AdjustStringsForQuoteChar(ref FieldEditForm.DstList, QuoteChar, false);
            SQL = ExtractQuotedText(FieldEditForm.DstList.Items);
          }
          else
          {
            SQL = FieldEditForm.DstList.Items.CommaText;
          }
        }
      }
      finally
      {
        FieldEditForm.Free();
      }
      return Result;
    }
    
    public static bool EditFields(ref string SQL, string ATableName, TGetFieldNamesProc AGetFieldNames, string QuoteChar)
    {
      bool Result = BaseEditFields(ref SQL, ATableName, AGetFieldNames, null, "", QuoteChar);
      return Result;
    }
    
    public static bool EditFields(TStrings SQL, string ATableName, TGetFieldNamesProc AGetFieldNames, string QuoteChar)
    {
      bool Result;
      // The caller's TStrings is written back only on OK.
      string S = SQL.Text;
      Result = BaseEditFields(ref S, ATableName, AGetFieldNames, null, "", QuoteChar);
      if (Result)
      {
        SQL.Text = S;
      }
      return Result;
    }
    
    public static bool EditFields(ref string SQL, string ATableName, TGetFieldNamesForSchemaProc AGetFieldNamesForSchema, string ASchemaName, string QuoteChar)
    {
      bool Result = BaseEditFields(ref SQL, ATableName, null, AGetFieldNamesForSchema, ASchemaName, QuoteChar);
      return Result;
    }
    
    private FldEdit()
    {
    }
  }
}
