/*
 * Turns a metadata command name and caller-supplied restriction values into one command string.
 * The constructor keeps a copy of the restriction list and derives from the command name how many
 * leading positions are joined by periods. CreateCommandText walks every restriction position,
 * writing a "%" wildcard or a quoted value for each, with "." or " " between them.
 * IsDbxRestriction checks the last supplied value, and its answer switches between two joining
 * rules when there are fewer identifier parts than restrictions.
 */
using System;
using System.Data.Common;
using System.Runtime.CompilerServices;
using Elrevia.Vcl;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

namespace ZaldeTix
{
  internal partial class TAdoDbxMetaData
  {
    internal String FMetaDataCommand;
    internal String[] FRestrictions;
    internal Int32 FNumberOfIdentifierParts;
    internal Int32 FNumberOfPeriodSeparatedParts;

    public TAdoDbxMetaData(string Command, string[] Restrictions, int UniqueIdentifiers)
    {
      // Cloned, so later changes to elements of the caller's array leave this object's restriction
      // count unchanged.
      if (Restrictions != null)
        Restrictions = (string[])Restrictions.Clone();
      FMetaDataCommand = Command;
      FRestrictions = Restrictions;
      FNumberOfIdentifierParts = UniqueIdentifiers;
      // Must run after FNumberOfIdentifierParts is set, because the default case of the
      // computation returns that field.
      FNumberOfPeriodSeparatedParts = ComputePeriodSeparatedRestrictions();
    }

    public String CreateCommandText(String[] RestrictionValues, String QuoteChar, String QuotePrefix,
      String QuoteSuffix)
    {
      System.String _Result;

      int i;
      int C;
      int Diff;
      bool UsingDSREST;
      string RealName;

      UsingDSREST = false;
      if (FRestrictions != null)
        C = FRestrictions.Length;
      else
        C = 0;
      _Result = FMetaDataCommand;
      if (RestrictionValues != null)
      {
        // Values line up with the last positions: with 3 restrictions and one value, Diff is 2 and
        // the value fills position 2. A negative Diff means only the last C values are read.
        Diff = C - RestrictionValues.Length;
        if (RestrictionValues.Length > 0)
          UsingDSREST = IsDbxRestriction(RestrictionValues[RestrictionValues.Length - 1]);
      }
      else
        Diff = C;
      // With no restrictions the command comes back unchanged, without a trailing space.
      if (C > 0)
      {
        i = 0;
        _Result = _Result + " ";
        while (true)
        {
          if ((i < Diff) || string.IsNullOrEmpty(RestrictionValues[i - Diff]))
          {
            if (i < FNumberOfIdentifierParts)
            {
              // Missing identifier parts become "%". With C = 3, three identifier parts and values
              // {"c"}, the text is the command, then " %.%." and then c quoted.
              if (UsingDSREST || (i != 0) || (FNumberOfIdentifierParts >= C))
                _Result = _Result + "%";
            }
          }
          else
          {
            // With fewer identifier parts than restrictions and UsingDSREST false, the last value
            // is prefixed with "." and quoted even though it lies past the identifier parts.
            if (!UsingDSREST && (i == C - 1) && (FNumberOfIdentifierParts < C))
              _Result = _Result + ".";
            RealName = RestrictionValues[i - Diff];
            if ((FNumberOfIdentifierParts > i) || (!UsingDSREST && (i == C - 1) && (FNumberOfIdentifierParts < C)))
              RealName = TDBXMetaDataUtil.QuoteIdentifier(RealName, QuoteChar, QuotePrefix, QuoteSuffix);
            _Result = _Result + RealName;
          }
          ++i;
          if (i < C)
          {
            // In that same case no separator follows position 0. Elsewhere, positions below the
            // period count are joined by "." and the rest by " ".
            if (UsingDSREST || (i != 1) || (FNumberOfIdentifierParts >= C))
            {
              if (FNumberOfPeriodSeparatedParts > i)
                _Result = _Result + ".";
              else
                _Result = _Result + " ";
            }
          }
          if (!(i < C))
            break;
        }
      }
      return _Result;
    }

    public Int32 ComputePeriodSeparatedRestrictions()
    {
      Int32 _Result;

      if (FMetaDataCommand == "GetIndexColumns")
      {
        _Result = 3;
      }
      else if (FMetaDataCommand == "GetForeignKeyColumns")
      {
        _Result = 3;
      }
      else
      {
        _Result = FNumberOfIdentifierParts;
      }
      return _Result;
    }

    private static Boolean IsDbxRestriction(String Value)
    {
      Boolean _Result;

      _Result = false;
      // Matches the value against a fixed list of metadata object names and also compares it with
      // null; a match sets UsingDSREST.
      if ((SysUtils.AnsiCompareText(Value, "Root") == 0) ||
        (SysUtils.AnsiCompareText(Value, "Column") == 0) ||
        (SysUtils.AnsiCompareText(Value, "View") == 0) ||
        (SysUtils.AnsiCompareText(Value, "ViewColumn") == 0) ||
        (SysUtils.AnsiCompareText(Value, "Table") == 0) ||
        (SysUtils.AnsiCompareText(Value, "Index") == 0) ||
        (SysUtils.AnsiCompareText(Value, "IndexColumn") == 0) ||
        (SysUtils.AnsiCompareText(Value, "ForeignKey") == 0) ||
        (SysUtils.AnsiCompareText(Value, "ForeignKeyColumn") == 0) ||
        (SysUtils.AnsiCompareText(Value,
           "StoredProcedure") == 0) ||
        (SysUtils.AnsiCompareText(Value,
           "StoredProcedureParameter") == 0) ||
        (SysUtils.AnsiCompareText(Value, "StoredProcedureColumn") ==
          0) ||
        (SysUtils.AnsiCompareText(Value, "Function") == 0) ||
        (SysUtils.AnsiCompareText(Value, "FunctionParameter") ==
          0) ||
        (SysUtils.AnsiCompareText(Value, "FunctionColumn") == 0) ||
        (SysUtils.AnsiCompareText(Value, "UserDefinedType") == 0) ||
        (SysUtils.AnsiCompareText(Value, "PrimaryKey") == 0) ||
        (SysUtils.AnsiCompareText(Value, null) == 0))
      {
        _Result = true;
      }
      return _Result;
    }

    static TAdoDbxMetaData()
    {
      // Forces AdoDbxClientProvider's static constructor to run before this type is first used.
      RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.AdoDbxClientProvider).TypeHandle);
    }

  }

}
