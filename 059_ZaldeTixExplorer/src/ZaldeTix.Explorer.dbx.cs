/*
 * Bridges the explorer to a native driver layer through DbExpressAccess calls. The cursor helpers
 * take zero-based column numbers, add one before every native call, and pass back the native
 * status, where 0 means success. GetColumnValue reads the column type, then picks a typed reader,
 * using GetString and GetWideString for text. GetColumnValueByName first finds the column through
 * GetColumnName. Two switch maps translate between Dbx and BDP type codes, and the metadata
 * helpers ask GetDbxMetaDataProp whether a property is passed as an Int32 or as a sized string.
 */
using System;
using System.Runtime;
using System.Data;
using System.IO;
using System.Text;
using System.Data.Common;
using ZaldeTix.Common;
using ZaldeTix.Schema;

namespace ZaldeTix.Explorer {
  /// <summary>
  /// Describes one command parameter: its position, direction, Dbx type and subtype, size limits,
  /// the BDP type pair and a data pointer with its length, plus null and bound flags.
  /// </summary>
  public class Param
  {
    public String Name = null;    /* parameter name  */
    public short  uParamNumber;   /* order within command */
    public short  uChildPos;      /* ADT/Array/blob piece number */
    public int    ParamDir;       /* INPUT/OUTPUT/INPUTOUTPUT/RETURN */
    public short  uLogType;       /* dbx datatype e.g. fldZSTRING */
    public short  uSubType;       /* dbx subtype e.g. fldstFIXED  */
    public int    lMaxPrecision;  /* length of string or memo types, precision otherwise. */
    public int    lMaxScale;      /* number of decimal places  */
    /// <summary>
    /// Same shape as the two values GetBdpDataType fills in from a Dbx type and subtype.
    /// </summary>
    public BdpType bdpType;
    public BdpType bdpSubtype;
    public IntPtr pData;
    public int ulLength;
    public bool IsNull;
    public bool bBound;
  }


/**
 *  Utility functions for different providers
 */

  public class DbxUtils
  {
    /** Used for debugging: */

    public static void Debug(String msg, String file)
    { 
        // The file is opened and closed on every call, so each message reaches disk before the
        // method returns and no handle is kept between calls.
        FileStream dbgFile;
        if (!File.Exists(file))
            dbgFile = File.Create(file);
        else
        {
            // OpenWrite starts at offset 0 and does not truncate, so the seek to the end is what
            // makes the write an append; without it, new text would overwrite the start of the
            // file.
            dbgFile = File.OpenWrite(file);
            dbgFile.Seek(0, SeekOrigin.End);
        }

        // GetBytes gives only the encoded text; the byte-order mark requested by the constructor
        // is not included in its output.
        byte[] msgBytes = new System.Text.UTF8Encoding(true).GetBytes(msg);
        dbgFile.Write(msgBytes, 0, msgBytes.Length);
        // Every message ends with CR and LF, so successive calls produce one line each.
        dbgFile.WriteByte(Convert.ToByte('\r'));
        dbgFile.WriteByte(Convert.ToByte('\n'));

        dbgFile.Close();
    }

    /** Maximum Size for Dbx Properties
     */

    public static short MaxDbxObjectNameSize = 128;
    public static short MaxDecimalString     = 64;

    /** Convert from one style type to another */

    public static unsafe int GetColumnName(int iCursorHandle, short uCol, ref String szColName)
    {
      // The name length is asked for first, so the StringBuilder can be sized to fit before the
      // name itself is fetched.
      short len = 0;

      int iStatus = DbExpressAccess.ISQLCursor_getColumnNameLength(iCursorHandle, (short) (uCol + 1), &len);

			if (iStatus == 0) 
      {
        StringBuilder colName = new StringBuilder(len);

        iStatus = DbExpressAccess.ISQLCursor_getColumnName(iCursorHandle, (short) (uCol + 1), colName);
        // If either native call fails, szColName keeps whatever the caller passed in.
        if (iStatus == 0) 
          szColName = colName.ToString();
      }
      return iStatus;
    }

    public static unsafe short GetColumnCount(int iCursorHandle)
    {
      short numColumns = 0;

      // A negative handle skips the native call and yields 0 columns.
      if (iCursorHandle >= 0)
      {
        int iStatus = DbExpressAccess.ISQLCursor_getColumnCount(iCursorHandle, &numColumns);

        if (iStatus == 0)
          return numColumns;
      }
      return numColumns;
    }

    /*
		 * GetColumnValueByName()
		 *
		 * Try to look up a parameter by name, if found, return its value.
		 */

    public static int GetColumnValueByName(int iHandle, String colName, ref Object oValue, ref int IsNull) 
    {
      // The columns are scanned in order with a case-sensitive, culture-aware CompareTo, and the
      // first matching name decides which value is read.
      String n = null;
      short num = GetColumnCount(iHandle);
      int iStatus = 0;

      oValue = null;
      // When no column matches, the caller gets status 0 with oValue null and IsNull 1, the same
      // result as a null value.
      IsNull = 1;

      for (short i = 0; (i < num) && (iStatus == 0); i++) 
      {
        iStatus = GetColumnName(iHandle, i, ref n);
        if (n.CompareTo(colName) == 0) 
          return GetColumnValue(iHandle, i, ref oValue, ref IsNull);
      }

      return 0;
    }

    /*
     * GetDbxType()
     *
     * return the Dbx type of a given parameter or column
     */

    public static unsafe int GetDbxType(int iHandle, short uCol, out short iType, out short iSubType)
    {
      // Both outs are zeroed first, so a failed native call reports type 0 and subtype 0.
      iType       = 0;
      iSubType    = 0;
      short aType = 0;
      short aSubType = 0;
      int iStatus = DbExpressAccess.ISQLCursor_getColumnType(iHandle, (short) (uCol + 1), &aType, &aSubType);

      if (iStatus == 0) {
        iType = aType;
        iSubType = aSubType;
      }
      return iStatus;
    }


    /*
     * GetColumnValue()
     * 
     * Get the open cursor's column value.
     */

    public static unsafe int GetColumnValue(int iHandle, short uCol, ref Object oValue, ref int IsNull)
    {
      // bIsNull starts true, and only a reader branch that succeeds clears it. A column type with
      // no case below therefore comes back with status 0, oValue null and IsNull 1.
      bool bIsNull = true;
      IsNull = 1;
      oValue = null;

      short iDbxFieldType, iDbxSubType;
      int iStatus = DbExpressAccess.ISQLCursor_getColumnType(iHandle, (short) (uCol + 1), &iDbxFieldType, &iDbxSubType);

      if (iStatus == 0)
      {
				DbxType dbFieldType = (DbxType) iDbxFieldType;
				switch (dbFieldType) 
        {
					case DbxType.fldZSTRING:
          {
						String szValue;
						iStatus = GetString(iHandle, uCol, out szValue, out bIsNull);
						if (iStatus == 0 && !bIsNull) {
							oValue = szValue;
						}
						break;
					}
					case DbxType.fldWIDESTRING:
          {
            String szValue;
            iStatus = GetWideString(iHandle, uCol, out szValue, out bIsNull);
						if (iStatus == 0 && !bIsNull)
							oValue = szValue;
          break;
					}
					case DbxType.fldBCD: 
					{
            // The BCD value is fetched as text with '.' as the decimal separator and then parsed
            // with the invariant culture. The separator and the parser agree on any machine
            // locale, so "12.50" becomes 12.50m.
            StringBuilder szBCD = new StringBuilder(38);

            iStatus = DbExpressAccess.ISQLCursor_getBcdAsString(iHandle, 
                                                   (short) (uCol + 1), 
                                                   szBCD, &bIsNull, '.');
						if (iStatus == 0 && !bIsNull)
            {
							String szVal = szBCD.ToString().Trim();
							// A blank or all-space BCD string is treated as zero rather than
							// passed to the parser.
							if (szVal == "")
								oValue = Convert.ToDecimal(0);
							else
								oValue = Convert.ToDecimal(szVal, System.Globalization.CultureInfo.InvariantCulture);
							IsNull = 0;
						}
						break;
					}
					// A boolean column is read through the same 16-bit integer call as fldINT16,
					// so it arrives boxed as a short, not as a bool.
					case DbxType.fldBOOL:
					case DbxType.fldINT16: 
					{
            short val;
            iStatus = DbExpressAccess.ISQLCursor_getShort(iHandle, (short) (uCol + 1), &val, &bIsNull);
            if (iStatus == 0 && !bIsNull)
              oValue = (Object) val;
						break;
					}
					case DbxType.fldINT32: 
					{
            int val;
            iStatus = DbExpressAccess.ISQLCursor_getLong(iHandle, (short) (uCol + 1), &val, &bIsNull);
            if (iStatus == 0 && !bIsNull)
              oValue = (Object) val;
						break;
					}
					case DbxType.fldINT64: 
					{
            long val;
            iStatus = DbExpressAccess.ISQLCursor_getInt64(iHandle, (short) (uCol + 1), &val, &bIsNull);
            if (iStatus == 0 && !bIsNull)
              oValue = (Object) val;
						break;
					}
          case DbxType.fldFLOAT:
          {
            double val;
            iStatus = DbExpressAccess.ISQLCursor_getDouble(iHandle, (short) (uCol + 1), &val, &bIsNull);
            if (iStatus == 0 && !bIsNull)
              oValue = (Object) val;
						break;
          }
					case DbxType.fldTIME: 
					{
						UInt16 pHours = 1;
						UInt16 pMinutes = 2;
						UInt16 pSeconds = 3;
            UInt16 pFractional = 4;
            iStatus = DbExpressAccess.ISQLCursor_getTime(iHandle, 
                                            (short) (uCol + 1), 
                                            &pHours, 
                                            &pMinutes, 
                                            &pSeconds, 
                                            &pFractional,  
                                            &bIsNull);

            if (iStatus == 0 && !bIsNull)
							oValue = (Object) new DateTime(1, 1, 1, pHours, pMinutes, pSeconds, pFractional);
						break;
					}
					case DbxType.fldDATE:
          {
						UInt16 pMonth = 1;
						UInt16 pDay = 2;
						Int16 pYear = 3;
            iStatus = DbExpressAccess.ISQLCursor_getDate(iHandle, 
                                            (short) (uCol + 1), 
                                            &pMonth, 
                                            &pDay, 
                                            &pYear, 
                                            &bIsNull);

            if (iStatus == 0 && !bIsNull) 
							oValue = (Object) new DateTime(pYear, (short) pMonth, (short) pDay, 0, 0, 0, 0);
						break;
					}
					case DbxType.fldTIMESTAMP:
						break;
					case DbxType.fldBYTES:
					case DbxType.fldVARBYTES:
          {
            int ColumnLength = 0;
            iStatus = DbExpressAccess.ISQLCursor_getColumnLength(iHandle, (short) (uCol + 1), &ColumnLength);
            if (iStatus == 0)
            {
              // The buffer is sized from the column length reported by the native layer before the
              // bytes are fetched into it.
              byte[] bytes = new byte[ColumnLength];
              iStatus = DbExpressAccess.ISQLCursor_getBytes(iHandle, (short) (uCol + 1), bytes, &bIsNull);
              if (iStatus == 0)
                oValue = bytes;
            }
						break;
					}
        }
      }

      // IsNull is cleared in one place for every branch, after the value was read without error
      // and was not null.
      if (iStatus == 0 && !bIsNull)
        IsNull = 0;

      return iStatus;
    }

    /*
     * GetString()
     *
     * return the value of a string parameter or column
     */

    public static unsafe int GetString(int iHandle, short uCol, out String value, out bool bIsNull)
    {
      value = null;
      bIsNull = true;
      bool isNull;

      int ColumnLength = 0;
      int iStatus = DbExpressAccess.ISQLCursor_getColumnLength(iHandle, (short) (uCol + 1), &ColumnLength);
      if (iStatus == 0)
      {
        // The capacity is one more than the reported column length, leaving room past the longest
        // value.
        StringBuilder Result = new StringBuilder(ColumnLength + 1);
        iStatus = DbExpressAccess.ISQLCursor_getString(iHandle, (short) (uCol + 1), Result, &isNull);
        if (iStatus == 0 && !isNull)
          value = Result.ToString();
        // bIsNull takes the native null flag whether or not the string read succeeded.
        bIsNull = isNull;
      }
      return iStatus;
    }

    /*
     * GetWideString()
     *
     * return the value of a wide string parameter or column
     */

    public static unsafe int GetWideString(int iHandle, short uCol, out String value, out bool bIsNull)
    {
      value = null;
      bIsNull = true;
      bool isNull;

      int ColumnLength = 0;
      int iStatus = DbExpressAccess.ISQLCursor_getColumnLength(iHandle, (short) (uCol + 1), &ColumnLength);

      if (iStatus == 0)
      {
        StringBuilder Result = new StringBuilder(ColumnLength + 1);
        iStatus = DbExpressAccess.ISQLCursor_getWideString(iHandle, (short) (uCol + 1), Result, &isNull);
        if (iStatus == 0 && !isNull)
          value = Result.ToString();
        bIsNull = isNull;
      }

      return iStatus;
    }


    /**  Provider Specific Functions. **/

    /*
     *  Convert an Dbx Column Type to a Name.
     */

    public static String GetTypeNameFromDbxType(short iType)
    {
      return "VARCHAR";
    }

    /*
     * Convert a Dbx column type and subtype into the BDP type and subtype.
     */

    public static void GetBdpDataType(DbxType dbFieldType, DbxSubtype dbxSubType, ref BdpType bdpType, ref BdpType subType)
    {
      // Both outputs start as Unknown, so any Dbx type without a case, such as fldINT64, maps to
      // Unknown/Unknown.
      bdpType  = BdpType.Unknown;
      subType  = BdpType.Unknown;

      switch (dbFieldType) 
      {
        case DbxType.fldWIDESTRING:
          bdpType  = BdpType.VarChar;
          subType  = BdpType.WideString;
          break;
        case DbxType.fldZSTRING:
          // For example, fldZSTRING with fldstFIXED gives VarChar/Char, and any other subtype
          // leaves the BDP subtype at Unknown.
          bdpType  = BdpType.VarChar;
          if (dbxSubType == DbxSubtype.fldstFIXED)
            subType = BdpType.Char;
          break;
        case DbxType.fldBOOL:
          bdpType  = BdpType.Boolean;
          break;
        case DbxType.fldINT16:
          bdpType  = BdpType.Int16;
          break;
        case DbxType.fldINT32:
          bdpType  = BdpType.Int32;
          break;
        case DbxType.fldFLOAT:
          bdpType = BdpType.Double;
          break;
        case DbxType.fldBCD:
          bdpType = BdpType.BCD;
          break;
        case DbxType.fldDATE:
          bdpType  = BdpType.Date;
          break;
        case DbxType.fldTIME:
          bdpType  = BdpType.Time;
          break;
        // fldTIMESTAMP and fldDATETIME both map to TimeStamp, so the reverse map in GetDbxDataType
        // cannot tell them apart.
        case DbxType.fldTIMESTAMP:
        case DbxType.fldDATETIME:
          bdpType  = BdpType.TimeStamp;
          break;
        case DbxType.fldBYTES:
          bdpType  = BdpType.Binary;
          break;
        case DbxType.fldVARBYTES:
          bdpType  = BdpType.VarBinary;
          break;
        case DbxType.fldBLOB:
          bdpType  = BdpType.Blob;
          if (dbxSubType == DbxSubtype.fldstMEMO)
            subType = BdpType.Memo;
          break;
        default:
          break;
      }
    }

    /// <summary>
    /// Reverses GetBdpDataType with some loss: UInt32 becomes fldINT32, Single becomes fldFLOAT,
    /// and TimeStamp always becomes fldDATETIME. As a result, fldTIMESTAMP does not survive a round
    /// trip unchanged.
    /// </summary>
    public static void GetDbxDataType(BdpType dbFieldType, BdpType subType, out DbxType DbxType, out DbxSubtype DbxSubType)
    {
      DbxSubType = DbxSubtype.fldstNONE;
      // An unmapped BDP type leaves the outputs as Dbx type 0 with subtype fldstNONE.
      DbxType    = 0;

      switch (dbFieldType) 
      {
        case BdpType.VarChar:
          if (subType == BdpType.WideString)
            DbxType = ZaldeTix.Explorer.DbxType.fldWIDESTRING;
          else
          {
            DbxType = ZaldeTix.Explorer.DbxType.fldZSTRING;
            if (subType == BdpType.Char)
              DbxSubType = DbxSubtype.fldstFIXED;
          }
          break;
        case BdpType.Boolean:
          DbxType = ZaldeTix.Explorer.DbxType.fldBOOL;
          break;
        case BdpType.Int16:
          DbxType = ZaldeTix.Explorer.DbxType.fldINT16;
          break;
        case BdpType.Int32:
          DbxType = ZaldeTix.Explorer.DbxType.fldINT32;
          break;
        case BdpType.UInt32:
          DbxType = ZaldeTix.Explorer.DbxType.fldINT32;
          break;
        case BdpType.Single:
          DbxType = ZaldeTix.Explorer.DbxType.fldFLOAT;
          break;
        case BdpType.Double:
          DbxType = ZaldeTix.Explorer.DbxType.fldFLOAT;
          break;
        case BdpType.BCD:
          DbxType = ZaldeTix.Explorer.DbxType.fldBCD;
          break;
        case BdpType.Date:
          DbxType = ZaldeTix.Explorer.DbxType.fldDATE;
          break;
        case BdpType.Time:
          DbxType = ZaldeTix.Explorer.DbxType.fldTIME;
          break;
        case BdpType.TimeStamp:
          DbxType = ZaldeTix.Explorer.DbxType.fldDATETIME;
          break;
        case BdpType.Binary:
          DbxType = ZaldeTix.Explorer.DbxType.fldBYTES;
          break;
        case BdpType.VarBinary:
          DbxType = ZaldeTix.Explorer.DbxType.fldVARBYTES;
          break;
        case BdpType.Blob:
          DbxType = ZaldeTix.Explorer.DbxType.fldBLOB;
          if (subType == BdpType.Memo)
            DbxSubType = DbxSubtype.fldstMEMO;
          else
            DbxSubType = DbxSubtype.fldstBINARY;
          break;
        default:
          break;
      }
    }

    protected static short GetPropertySize(int dbxProperty)
    {
      // Every property uses the object-name size of 128 except the database version (32) and the
      // two single-character properties (1).
      short PropertySize = MaxDbxObjectNameSize;

      switch ((DbxMetaDataOption) dbxProperty)
      {
        case DbxMetaDataOption.eMetaDatabaseVersion:
          PropertySize = 32;
          break;
        case DbxMetaDataOption.eMetaObjectQuoteChar:
        case DbxMetaDataOption.eMetaSQLEscapeChar:
          PropertySize = 1;
          break;
      }
      return PropertySize;
    }


    protected static bool GetDbxMetaDataProp(MetaDataProps property, out int dbxProperty, out DbxPropertyType type)
    {
      // The metadata enum value is passed through unchanged as the native option number, so the
      // two enums must keep matching numbering.
      dbxProperty = (int) property;
      type        = DbxPropertyType.eInt32;

      // Only values 0 to 16 are known. For example, 2 or 12 is a string, 5 is an Int32, and 20
      // returns false.
      if (dbxProperty < 17)
      {
        if (dbxProperty < 4 || 
            dbxProperty == 11 ||
            dbxProperty == 12 ||
            dbxProperty == 16)
          type = DbxPropertyType.eString;

        return true;
      } 

      return false;
    }

    public static bool SetMetaDataProperty(int iConnHandle, MetaDataProps property, Object Value)
    {
      int dbxProperty;
      DbxPropertyType type;

      if (GetDbxMetaDataProp(property, out dbxProperty, out type))
      {
        int iStatus;

        // Value is converted to the native kind. Convert.ToInt32 throws on a value it cannot
        // convert, such as a non-numeric string, so such input never reaches the native call.
        if (type == DbxPropertyType.eInt32 ) 
          iStatus = DbExpressAccess.ISQLMetaData_setInt32Option(iConnHandle, dbxProperty, Convert.ToInt32(Value));
        else
          iStatus = DbExpressAccess.ISQLMetaData_setStringOption(iConnHandle, dbxProperty, Convert.ToString(Value));

        // The result is false both for a property outside the known range and for a nonzero native
        // status.
        return iStatus == 0;
      }

      return false;
    }

    public static unsafe bool GetMetaDataProperty(int iConnHandle, MetaDataProps property, out Object Value)
    {
      Value = null;

      int dbxProperty;
      DbxPropertyType type;

      if (GetDbxMetaDataProp(property, out dbxProperty, out type))
      {
        int iStatus;

        if (type == DbxPropertyType.eInt32 ) 
        {
          int Temp = 0;
          iStatus = DbExpressAccess.ISQLMetaData_getInt32Option(iConnHandle, dbxProperty, &Temp);
          if (iStatus == 0)
            Value = Temp;
        }
        else
        {
          short len = GetPropertySize(dbxProperty);
          // The buffer and the size passed to the native call are twice the property size in
          // characters. The database version, for example, gets 64.
          StringBuilder temp = new StringBuilder((int)len * 2);
          short actualLen = 0;
          iStatus = DbExpressAccess.ISQLMetaData_getStringOption(iConnHandle, dbxProperty, temp, (short)(len * 2), &actualLen);
          if (iStatus == 0) 
          {
            // The text is trimmed and then cut to the length the native call reported. For
            // example, with actualLen 3, "abcd" becomes "abc".
            Value = temp.ToString().Trim(); 
            if (Value.ToString().Length > actualLen)
              Value = Value.ToString().Substring(0, actualLen);
          }
        }

        return true; // The property is known; the value stays null on error...
      }

      return false;
    }
  }
}
