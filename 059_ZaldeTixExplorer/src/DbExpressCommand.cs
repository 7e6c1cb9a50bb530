/*
 * Wraps one native dbExpress command handle and turns .NET values into the buffers and calls that
 * the DbExpressAccess layer expects. The caller prepares SQL with Prepare or PrepareProc, then
 * binds parameters in order with SetParameter. SetParameter builds a Param, fills a managed buffer
 * through GetParamValue or GetOutValue, copies it into unmanaged memory and registers it natively.
 * Execute then runs the command, wraps any result as a DbExpressCursor and caches the
 * rows-affected count. GetParameter reads values back through the same Param list, indexed by the
 * order of binding. Close frees the parameter memory, and Release (also run by the finalizer)
 * releases the first tracked cursor and the command handle.
 */
using System;
using System.Collections;
using System.Data;
using System.Runtime.InteropServices;
using System.Text;
using ZaldeTix.Common;

namespace ZaldeTix.Explorer
{

  /// <summary>
  /// Command wrapper keyed by a native handle; unsafe because it passes pointers to stack locals
  /// and unmanaged buffers into DbExpressAccess.
  /// </summary>
  public unsafe class DbExpressCommand : ISQLCommand
  {
    /// <summary>
    /// Native command handle given by the connection; Release sets it to -1, and Close,
    /// GetErrorMessage and Release skip native calls once it is negative.
    /// </summary>
    protected int                  m_iCommandID;
    protected DbExpressConnection  m_objConnection;
    protected int                  m_uId;
    protected int					           m_uIndex;
    /// <summary>
    /// Param objects in the order they were bound; GetParameter uses the list index, which is the
    /// 0-based parameter number.
    /// </summary>
    protected ArrayList		         m_ParamList;
    protected StringBuilder		     err;
    /// <summary>
    /// Set by Prepare/PrepareProc; DbExpressCursor reads it to decide whether GetNextResult and
    /// Release act at all.
    /// </summary>
    protected bool                 m_bIsStoredProc;
    protected string               m_strQuery;
    /// <summary>
    /// Rows-affected count cached by Execute and returned by GetRowsAffected without a native call.
    /// </summary>
    protected int                  m_lRAC;
    /// <summary>
    /// Cursors created by Execute; Release only looks at element 0.
    /// </summary>
    protected ArrayList            m_alCursor;

    public char SystemDecimalSeparator {
      // Taken from the connection and passed to the native BCD string conversions so decimals
      // round-trip with the right separator.
      get { return (char)(m_objConnection.SystemDecimalSeparator); }
    }

    public System.Collections.ArrayList Cursors {
      get { return m_alCursor; }
    }

    public bool IsStoredProc {
      get { return m_bIsStoredProc;}
    }

    public int CommandHandle {
      // Native handle, or -1 after Release; cursors use it to ask the native layer for further
      // result sets.
      get { 
        return m_iCommandID; 
      }
    }

    /*
    ====================
    Constructor
    ====================
    */
    public DbExpressCommand(DbExpressConnection conn, int iHandle)
    {
      m_objConnection   = conn ;
      m_iCommandID      = iHandle ;
      m_bIsStoredProc   = false ;
      m_ParamList       = new ArrayList() ;
      m_alCursor        = new ArrayList();
    }

    /*
    ====================
    Destructor
    ====================
    */
    ~DbExpressCommand()
    {
      // Release is guarded by m_iCommandID, so an explicit Release followed by finalization does
      // not release the command twice.
      Release() ;
    }


    public	int SetOptions(string[] CommOptions)
    {
      return 0 ;
    }

    public	void SetProperty(CommandProps eCommProp, object Value) { }

    /// <summary>
    /// Only csSQLNATIVEPREPARE has a value (false); every other property comes back as null.
    /// </summary>
    public	void GetProperty(CommandProps eCommProp, out object Value)
    {
      switch (eCommProp)
      {
        case CommandProps.csSQLNATIVEPREPARE:
          Value = false;
          break;

        default:
          Value = null;
          break;
      }
    }

    internal int SetOption(DbxCommandOption eOption, object pValue)
    {
      int lRetCode = 0 ;
      return(lRetCode) ;
    }


    /// <summary>
    /// Sets the native SQL dialect option before preparing, but only when the connection's dialect
    /// is positive. If setting the option fails, prepare is skipped and that error code is
    /// returned.
    /// </summary>
    public	int Prepare(string SQL, Int16 iParamCount)
    {
      int lRetCode = 0 ;

      // Clears the stored-procedure flag left by an earlier PrepareProc on the same command.
      m_bIsStoredProc = false ;
      m_strQuery = SQL;

      if (m_objConnection.SQLDialect > 0)
      {
        lRetCode = DbExpressAccess.ISQLCommand_setInt32Option(m_iCommandID, (int)DbxCommandOption.eCommSQLDialect, m_objConnection.SQLDialect);
      }

      if (0 == lRetCode)
      {
        lRetCode = DbExpressAccess.ISQLCommand_prepare(m_iCommandID, SQL, iParamCount) ;
      }
      return (lRetCode) ;
    }


    /// <summary>
    /// Marks the command as a stored procedure both here and natively, and prepares only if the
    /// option call returned 0.
    /// </summary>
    public	int PrepareProc(string SQL, Int16 iParamCount)
    {
      m_bIsStoredProc = true ;

      // The option value is the int 1 sent as its 4 native-endian bytes.
      byte[] data = BitConverter.GetBytes((int)1);
      int lRetcode;

      lRetcode = DbExpressAccess.ISQLCommand_setOption(m_iCommandID, (int)DbxCommandOption.eCommStoredProc, data);

      if (lRetcode == 0)
        lRetcode = DbExpressAccess.ISQLCommand_prepare(m_iCommandID, SQL, iParamCount) ;
      
      return (lRetcode) ;
    }


    public	int GetStoredProcedureSQL(StringBuilder SQL, ArrayList ParamList) 
    {
      return 0;
    }


    /// <summary>
    /// Builds a zeroed buffer large enough for a value the server will write back, and records that
    /// size in param.ulLength. Fixed-size types use their native widths. A string of MaxLength 10
    /// gets 11 bytes for the terminator, and any type not listed keeps MaxLength as its size.
    /// </summary>
    protected	byte[] GetOutValue(Param param, BdpType uType, BdpType subType, int MaxLength)
    {
      int lDataSize    = MaxLength;
      int lIndex;

      switch (uType)
      {
        case BdpType.String:
          // For strings, allow room for the EOS character.
          lDataSize = MaxLength + 1;
          break;
        case BdpType.Int16:
        case BdpType.Boolean:
          lDataSize =  2;
          break;
        case BdpType.Int32:
        case BdpType.Date:          
        case BdpType.Time:
          lDataSize = 4;
          break;
       case BdpType.Double:
          lDataSize = 8;
          break;
        case BdpType.Decimal:
          lDataSize = 34;
          break;
        case BdpType.DateTime:
          lDataSize = Marshal.SizeOf(typeof(BdpTimeStamp));
          break;
      }

      byte[] data =  new byte[lDataSize];
      for (lIndex = 0; lIndex < lDataSize; lIndex++)
      {
        data[lIndex] = 0;
      }
      param.ulLength = (int)lDataSize;

      return data;

    }

    /// <summary>
    /// Maps ADO.NET directions to the native ParamDir codes; any direction not listed is sent as
    /// Input.
    /// </summary>
    private int ParamDirToInt(ParameterDirection direction)
    {
      switch (direction)
      {
        case ParameterDirection.Input:
          return (int)ParamDir.Input;

        case ParameterDirection.Output:
          return (int)ParamDir.Output;

        case ParameterDirection.InputOutput:
          return (int)ParamDir.InputOutput;

        case ParameterDirection.ReturnValue:
          return (int)ParamDir.ReturnValue;

        default:
          return (int)ParamDir.Input;
      }
    }


    /// <summary>
    /// Builds the Param description but allocates nothing; SetParameter later fills pData and may
    /// change the lengths. The native types are derived from the BdpType pair through DbxUtils.
    /// </summary>
    protected Param InitParam(ParameterDirection eParamDir, short uParamNum, short uChildPos, BdpType uType, BdpType subType, int lMaxPrecision, int lMaxScale, int Length, bool bIsNull)
    {
      DbxType dbxType;
      DbxSubtype dbxSubtype;
      DbxUtils.GetDbxDataType(uType, subType, out dbxType, out dbxSubtype);
      Param param = new Param();
      param.bdpType = uType;
      param.bdpSubtype = subType;
      // Native parameter numbers start at 1, so the caller's index 0 is sent as 1.
      param.uParamNumber = (short)(uParamNum + 1);
      param.uChildPos = uChildPos;
      param.bBound = false;
      param.uLogType = (short)dbxType;
      param.uSubType = (short)dbxSubtype;
      param.lMaxPrecision = lMaxPrecision;
      param.lMaxScale = lMaxScale;
      param.ParamDir = ParamDirToInt(eParamDir);
      param.ulLength = Length;
      param.IsNull = bIsNull;
      // Allocate memory for the parameter value.
      param.pData = IntPtr.Zero;
      return (param);
    }

    /*
    ====================
    GetParamValue returns a byte array that represents the value specified.
    Value may be all sorts of different types, and out decimalString will
    be non-null if the "value" is a decimal value, or in the event that the caller
    has sent some null parameter.  In the latter case, the byte array which would
    normally be returned, is null.
    ====================
    */
    protected unsafe byte[] GetParamValue(Param param, object Value, int iMaxSize, ParameterDirection eParamDir, out string decimalString, ref DateTime dateTime)
    {
      // Returns the bytes for an input value and may widen param.ulLength, lMaxPrecision and
      // lMaxScale to match. Decimals and timestamps also hand their real value out through
      // decimalString or dateTime, because the native setters take those forms instead of raw
      // bytes.
      decimalString = null;

      if (param.IsNull || Value == null)
      {
        // No need to pass a null value - we will pass null native data. 
        return null;
      }

      // A null Value or an IsNull param gives a null buffer, and decimalString stays null;
      // SetParameter relies on that pair to spot a null input.
      byte[] data = null;
      DbxType dbxType = (DbxType)(param.uLogType);

      // Marshal the correct data. 
      switch (dbxType)
      {
        case DbxType.fldZSTRING:
        case DbxType.fldBLOB:
        case DbxType.fldBYTES:
        case DbxType.fldVARBYTES:
        case DbxType.fldWIDESTRING:
          // String and binary types are all converted with ToString and encoded with the system
          // default ANSI code page. ulLength becomes the byte count, without a terminator.
          string sParam = System.Convert.ToString(Value);
          byte[] stringValue = System.Text.Encoding.Default.GetBytes(sParam);
          param.ulLength = System.Text.Encoding.Default.GetByteCount(sParam);
          data = new byte[param.ulLength];
          for (int i = 0; i < param.ulLength; i++)
          {
            data[i] = stringValue[i];
          }
          break;

        case DbxType.fldFLOAT:
          data = BitConverter.GetBytes(System.Convert.ToDouble(Value));
          param.ulLength = 8;
          // Doubles are sent with precision 0 regardless of what the caller passed.
          param.lMaxPrecision = 0;
          break;

        case DbxType.fldBOOL:
        case DbxType.fldINT16:
          data = BitConverter.GetBytes(System.Convert.ToInt16(Value));
          param.ulLength = 2;
          break;

        case DbxType.fldDATE:
        case DbxType.fldTIME:
          DateTime dt = System.Convert.ToDateTime(Value);
          param.ulLength = 4;
          int iValue = 0;
          if (dbxType == DbxType.fldDATE)
          {
            // Dates and times go through native encoders into a 4-byte int; milliseconds are kept
            // only for times.
            iValue = DbExpressAccess.ISQLCommand_encodeDate((ushort)(dt.Month), (ushort)(dt.Day), dt.Year);
          }
          else 
          {
            iValue = DbExpressAccess.ISQLCommand_encodeTime((ushort)(dt.Hour), (ushort)(dt.Minute), (ushort)(dt.Second), (ushort)(dt.Millisecond));
          }

          data = BitConverter.GetBytes(System.Convert.ToInt32(iValue));
          break;

        case DbxType.fldINT32:
          param.ulLength = 4;
          data = BitConverter.GetBytes(System.Convert.ToInt32(Value));
          break;
        
        case DbxType.fldBCD:
          // The decimal travels as its string form; the 34 zeroed bytes only give SetParameter a
          // non-null buffer to copy.
          decimal decValue = System.Convert.ToDecimal(Value);
          decimalString = decValue.ToString();
          param.ulLength = 34;
          // Scale is the string length minus the separator position, counted on Value.ToString();
          // for "12.345" that is 6 - 2 = 4.
          int decimalpos = Value.ToString().IndexOf(m_objConnection.SystemDecimalSeparator);
          if (decimalpos >= 0)
            param.lMaxScale = Value.ToString().Length - decimalpos;
          // Just ensure that data is not null. 
          data = new byte[34];
          break;

        case DbxType.fldDATETIME:
          // The timestamp value leaves through dateTime, and SetParameter passes it as separate
          // fields. The zeroed buffer only sizes the native slot.
          dateTime = System.Convert.ToDateTime(Value);
          data = new byte[Marshal.SizeOf(typeof(BdpTimeStamp))];
          param.ulLength = Marshal.SizeOf(typeof(BdpTimeStamp));
          param.lMaxPrecision = data.Length;
          break;

        default:
          throw new System.Exception(BdpResources.GetString("InvalidParamDataType"));
      }
      return (data);

    }

    /// <summary>
    /// Frees each parameter's unmanaged buffer and empties the list; the zero check lets it run
    /// safely on params that were never allocated.
    /// </summary>
    protected void ClearParams()
    {
      foreach (Param param in m_ParamList)
      {
        if (param.pData != IntPtr.Zero)
        {
          Marshal.FreeHGlobal(param.pData);
          param.pData = IntPtr.Zero;
        }
      }
      m_ParamList.Clear();
    }

    /// <summary>
    /// Binds one parameter. Parameters must be bound in order starting at 0, because number 0
    /// clears every earlier binding and GetParameter finds params by list position. The buffer is
    /// always allocated with AllocHGlobal and freed later by ClearParams.
    /// </summary>
    public int SetParameter(Int16 uParamNumber, Int16 uChildPos, ParameterDirection eParamDir, BdpType uType, BdpType subType, int lMaxPrecision, 
                            int lMaxScale, int Length, Object Value, bool bIsNull)
    {
      int lRetCode = 0 ;

      // The Param is a reference kept in the list, so the length and pData written later in this
      // method are what GetParameter and ClearParams see.
      Param param = InitParam(eParamDir, uParamNumber, uChildPos, uType, subType, lMaxPrecision, lMaxScale, Length, bIsNull);

      // Clear any parameters previously stored
      if (uParamNumber == 0)
        ClearParams();

      // Store the parameter for posterity ;

      m_ParamList.Add(param);

      string decimalString = null;
      DateTime dateTime = new DateTime();
      byte[]  pData = null ;

      // If the parameter is input (or inputoutput as an input param) then buffer up the
      // value to pass it back to the server.  Otherwise - the parameter is output only,
      // and we should allocate a block of memory to get a value passed back to it
      // when the statement is executed.
      if (eParamDir == ParameterDirection.Input || eParamDir == ParameterDirection.InputOutput)
      {
        // It is an input parameter; set up the buffer of information to write in.
        pData = GetParamValue(param, Value, lMaxPrecision, eParamDir, out decimalString, ref dateTime);

        // If the buffer pData is null, then we know one of two things.  Either
        // the parameter is INOUT, and Value was null, in which case pData will be null, but decimalString will
        // be null too, and this is valid.  OR the parameter is IN, in which case it must have a real value,
        // and this will be handled by a switch statement later on.
        if (pData == null && decimalString == null)
        {
          // For a plain Input with no value, pData stays null, so a zero-length buffer is
          // allocated and the native call gets IsNull. InputOutput gets a zeroed receive buffer
          // instead.
          if (eParamDir == ParameterDirection.InputOutput)
          {
            pData = GetOutValue(param, uType, subType, lMaxPrecision);
          }
        }
      }
      else
      {
        // Null output only parameters because no input is given (no parameter value should be given with output only parameters)
        param.IsNull = false;
        // Output and ReturnValue parameters always get a receive buffer of GetOutValue's size.
        pData = GetOutValue(param, uType, subType, lMaxPrecision);
      }

      // Length stays 0 when there is no managed buffer, so nothing is copied below.
      int length = 0;
      if (pData != null)
        length = param.ulLength;

      // Strings get one extra byte so a terminator can follow the copied bytes; for "ab" that is 3
      // bytes, with 0 at offset 2.
      if (param.uLogType == ((int)DbxType.fldZSTRING) || param.uLogType == ((int)DbxType.fldWIDESTRING))
        param.pData = Marshal.AllocHGlobal(length + 1);
      else
        param.pData = Marshal.AllocHGlobal(length);

      void* pv = null;
      if (param.pData != IntPtr.Zero)
      {
        pv = param.pData.ToPointer();
        if (length > 0)
        {
          Marshal.Copy(pData, 0, param.pData, length);
          // For SQLSTRING datatypes, an additional char indicating necessary
          // for null termination shows at [length].
          if (param.uLogType == ((int)DbxType.fldZSTRING) || param.uLogType == ((int)DbxType.fldWIDESTRING))
          {
            byte*ppData = (byte *)param.pData.ToPointer();
            ppData[length] = 0;
          }
        }
      }

      // Decimals, datetimes and strings use dedicated native setters; all other types go through
      // the generic setParameter with the raw buffer.
      DbxType logtype = (DbxType)param.uLogType;
      switch (logtype)
      {
        case DbxType.fldBCD:
          // The BCD setter receives decimalString plus the system separator, with pv as the native
          // slot.
          char cSeparator = (char)SystemDecimalSeparator ;
          lRetCode = DbExpressAccess.ISQLCommand_setBcdParameterAsString(m_iCommandID, param.uParamNumber, param.uChildPos, param.ParamDir, param.uLogType, param.uSubType, 
                                                                param.lMaxPrecision, param.lMaxScale, param.ulLength, decimalString, pv, param.IsNull, cSeparator);
          break;

        case DbxType.fldDATETIME:
          // Input datetimes are sent as separate year..millisecond fields taken from the dateTime
          // filled by GetParamValue.
          if (eParamDir == ParameterDirection.Input || eParamDir == ParameterDirection.InputOutput)
          {
            lRetCode = DbExpressAccess.ISQLCommand_setDateTimeParameter(m_iCommandID, param.uParamNumber, param.uChildPos, param.ParamDir,
                                                                        (short)dateTime.Year, (ushort)dateTime.Month, (ushort)dateTime.Day, 
                                                                        (ushort)dateTime.Hour, (ushort)dateTime.Minute, (ushort)dateTime.Second,
                                                                        (uint)dateTime.Millisecond, pv, param.IsNull);
          }
          else 
          {
            // DbExpress doesn't handle IN mode date, time and datetime as individual
            // datatypes.  DbExpress uses the value of DateTime.MinValue as a run-time
            // type of the parameter rather than an actual datatype.  Just treat it like
            // an IN mode timestamp from the client side.
            lRetCode =  DbExpressAccess.ISQLCommand_setParameter(m_iCommandID, param.uParamNumber, param.uChildPos, param.ParamDir, param.uLogType, param.uSubType,
                                                       sizeof(BdpTimeStamp), 0, 0, pv, param.IsNull);
          }
          break;

        case DbxType.fldZSTRING:
          lRetCode = DbExpressAccess.ISQLCommand_setStringParameter(m_iCommandID, param.uParamNumber, param.uChildPos, param.ParamDir, param.uLogType, param.uSubType,
                                                                    param.lMaxPrecision, param.lMaxScale, param.ulLength, pv, param.IsNull);
          break;

        case DbxType.fldWIDESTRING:
          lRetCode = DbExpressAccess.ISQLCommand_setWideStringParameter(m_iCommandID, param.uParamNumber, param.uChildPos, param.ParamDir, param.uLogType, param.uSubType,
                                                                    param.lMaxPrecision, param.lMaxScale, param.ulLength, pv, param.IsNull);
          break;

        default:
          lRetCode = DbExpressAccess.ISQLCommand_setParameter(m_iCommandID, param.uParamNumber, param.uChildPos, param.ParamDir, param.uLogType, param.uSubType,
                                                               param.lMaxPrecision, param.lMaxScale, param.ulLength, pv, param.IsNull);
          break;
      }

	    return (lRetCode) ;
    }

    /// <summary>
    /// Decodes the raw bytes at pData into a CLR value of param.bdpType. It copies exactly
    /// param.ulLength bytes first, so that length must not exceed the buffer SetParameter
    /// allocated.
    /// </summary>
    private unsafe void GetValue(Param param, ref object Value, IntPtr pData)
    {
      byte[] bytearray = new byte[param.ulLength];
      Marshal.Copy(pData, bytearray, 0, param.ulLength);
      int count = 0;

      // Convert to CLR type 
      switch (param.bdpType)
      {
        case BdpType.String:
          string st;
          Encoding e = new UTF8Encoding();
          int len = e.GetString(bytearray).Length;

          // Count runs up to and including the first zero byte, so the string is cut just before
          // the terminator. For bytes 'a','b',0 the count is 3 and the result is "ab".
          for (int i = 0; i < len; i++)
          {
            count++;
            if (bytearray[i] == 0)
              break;
          }
          st = e.GetString(bytearray);

          Value = st.Substring(0, count - 1);
          break; 

        case BdpType.Int16:
          short si = BitConverter.ToInt16(bytearray, 0);
          Value = si;

          break;

        case BdpType.Int32:
        case BdpType.Date:
        case BdpType.Time:
          int vi = BitConverter.ToInt32(bytearray, 0);
          Value = vi;
          break;

        case BdpType.Boolean:
          bool vb = BitConverter.ToBoolean(bytearray, 0);
          Value = vb;
          break; 

        case BdpType.Double:
          double vd = BitConverter.ToDouble(bytearray, 0);
          Value = vd;
          break;

        case BdpType.DateTime:
          BdpTimeStamp tsvalue;
          // Copies the bytes straight into a BdpTimeStamp struct. The fraction field is not
          // carried into the DateTime, so sub-second precision is dropped.
          byte* v = (byte *)&(tsvalue);
          int i1;
          for (i1 = 0; i1 < Marshal.SizeOf(typeof(BdpTimeStamp)); i1++)
          {
            v[i1] = bytearray[i1];
          }

          DateTime timestamp = new System.DateTime((int)(tsvalue.year), tsvalue.month,
                                                    tsvalue.day, tsvalue.hour, 
                                                    tsvalue.minute, tsvalue.second);
          Value = timestamp;
          break;

        default:
          throw new System.Exception(BdpResources.GetString("InvalidParamDataType"));
      }
    }


    /// <summary>
    /// Reads a parameter's current value back by its 0-based binding index after Execute. Value is
    /// left untouched when the native call fails or reports null. Only the default branch writes
    /// bIsNull; a param with no buffer returns 0 and changes nothing.
    /// </summary>
    public int GetParameter(Int16 uParamNumber, Int16 uChildPos, ref Object Value, ref bool bIsNull)
    {
      // Indices outside the bound list throw instead of returning an error code.
      if (uParamNumber < 0 || uParamNumber >= m_ParamList.Count)
        throw new BdpException(BdpResources.GetString("ParamOutOfRange"));

      int lRetCode = 0;
      Param param = (m_ParamList[uParamNumber]) as Param;
      int iInd = 0;
      void* ptr = null;
      if (param.pData != IntPtr.Zero)
      {
        ptr = param.pData.ToPointer();

        DbxType type = (DbxType)param.uLogType;
        switch (type)
        {
          case DbxType.fldBCD:
            StringBuilder decString = new StringBuilder(64);
            char systemSeparator = SystemDecimalSeparator;
            lRetCode = DbExpressAccess.ISQLCommand_getBcdParameterAsString(m_iCommandID, param.uParamNumber, param.uChildPos, decString, &iInd, systemSeparator);
            if (lRetCode == 0 && iInd == 0 && decString.ToString() != "")
              Value = Convert.ToDecimal(decString.ToString());
            break;

          case DbxType.fldDATE:
            ushort year, month, day;
            lRetCode = DbExpressAccess.ISQLCommand_getDateParameter(m_iCommandID, param.uParamNumber, param.uChildPos, &year, &month, &day, ptr, &iInd);
            // The cloudscape ODBC driver did weird things - return all "0" values without setting the null indicator.
            // This is just a hack to fix that problem.
            if (year == 0 && month == 0 && day == 0)
              iInd = 1;

            if (lRetCode != 0 || iInd != 0)
              break;
            Value = new DateTime(year, month, day);
            break;

          case DbxType.fldTIME:
            ushort hour, minute, second, fraction;
            lRetCode = DbExpressAccess.ISQLCommand_getTimeParameter(m_iCommandID, param.uParamNumber, param.uChildPos, &hour, &minute, &second, &fraction, ptr, &iInd);
            if (lRetCode != 0 || iInd != 0)
              break;
            // Time values are placed on 0001-01-01, with the native fraction used as milliseconds.
            Value = new DateTime(1, 1, 1, hour, minute, second, fraction);
            break;

          case DbxType.fldDATETIME:
            ushort dyear, dmonth, dday, dhour, dminute, dsecond;
            uint dfraction;
            lRetCode = DbExpressAccess.ISQLCommand_getDateTimeParameter(m_iCommandID, param.uParamNumber, param.uChildPos, &dyear, &dmonth, &dday, &dhour, &dminute, &dsecond, &dfraction, (void *)ptr, &iInd);
            // The cloudscape ODBC driver did weird things - return all "0" values without setting the null indicator.
            // This is just a hack to fix that problem.
            if (dyear == 0 && dmonth == 0 && dday == 0)
              iInd = 1;

            if (lRetCode != 0 || iInd != 0)
              break;
            Value = new DateTime(dyear, dmonth, dday, dhour, dminute, dsecond, (int)dfraction);
            break;

          case DbxType.fldZSTRING:
            // The builder's capacity comes from the length recorded when the parameter was bound.
            StringBuilder str = new StringBuilder(param.ulLength);
            lRetCode = DbExpressAccess.ISQLCommand_getStringParameter(m_iCommandID, param.uParamNumber, param.uChildPos, str, param.ulLength, &iInd);
            if (lRetCode != 0 || iInd != 0)
              break;
            Value = str.ToString();
            break;

          case DbxType.fldWIDESTRING:
            StringBuilder wstr = new StringBuilder(param.ulLength);
            lRetCode = DbExpressAccess.ISQLCommand_getWideStringParameter(m_iCommandID, param.uParamNumber, param.uChildPos, wstr, param.ulLength, &iInd);
            if (lRetCode != 0 || iInd != 0)
              break;
            Value = wstr.ToString();
            break;

          default:
            lRetCode = DbExpressAccess.ISQLCommand_getParameter(m_iCommandID, param.uParamNumber, param.uChildPos, ptr, param.ulLength, &iInd);
            if (lRetCode == 0)
            {
              bIsNull = (iInd != 0);
              if (!bIsNull)
                GetValue(param, ref Value, (IntPtr)param.pData);
            }
            break;
        }
      }
      return lRetCode;
    }


    /// <summary>
    /// Runs the prepared command and always returns a cursor object. A real result set gets a
    /// tracked cursor plus its column count, and anything else gets an untracked cursor with handle
    /// -1 and 0 columns.
    /// </summary>
    public	int Execute(out ZaldeTix.Common.ISQLCursor SQLCur, ref Int16 ResultCols)
    {
      ResultCols = 0 ;
      SQLCur = null ;
      int iCursorID = -1;

      int lRetCode = DbExpressAccess.ISQLCommand_execute(m_iCommandID, &iCursorID) ;      
      if (lRetCode == 0 && (iCursorID >= 0))
      {
        DbExpressCursor cur = new DbExpressCursor(this, iCursorID) ;
        m_alCursor.Add(cur);
        SQLCur = cur ;
        Int16 uValue = DbxUtils.GetColumnCount(iCursorID);
        ResultCols = uValue ;
      } 
      else
      {
        DbExpressCursor cur = new DbExpressCursor(this, -1) ;
        SQLCur = cur ;
        ResultCols = 0;
      }
      
      // Rows affected are fetched only after a successful execute, and m_lRAC changes only if that
      // fetch also succeeds.
      if (lRetCode == 0) 
      {
        int lValue;
        lRetCode = DbExpressAccess.ISQLCommand_getRowsAffected(m_iCommandID, &lValue ) ;
        if (lRetCode == 0)
          m_lRAC = lValue;
      }

      return (lRetCode) ;
    }

    /// <summary>
    /// Returns the count cached by the last successful Execute; it always reports success.
    /// </summary>
    public int GetRowsAffected(ref int lRowsAffected)
    {
      lRowsAffected = m_lRAC;
      return 0;
    }

    /// <summary>
    /// Asks the native layer for the message length first and allocates the builder at that
    /// capacity, replacing the caller's builder. With a released handle it returns 0 and leaves
    /// ErrorMessage unchanged.
    /// </summary>
    public	int GetErrorMessage(ref StringBuilder ErrorMessage)
    {
      short ErrorSize;
      int   lRetCode = 0 ;

      if (m_iCommandID >= 0)
      {
        lRetCode = DbExpressAccess.ISQLCommand_getErrorMessageLen(m_iCommandID, &ErrorSize) ;

        if (lRetCode == 0)
        {
          ErrorMessage = new StringBuilder((int) ErrorSize) ;

          lRetCode = DbExpressAccess.ISQLCommand_getErrorMessage(m_iCommandID, ErrorMessage) ;            
        }
      }

      return lRetCode ;
    }


    /// <summary>
    /// Frees the parameter buffers and closes the native command but keeps the handle, so the
    /// command can still be released afterwards.
    /// </summary>
    public	int Close()
    {
      if (m_iCommandID >= 0)
      { 
        ClearParams();
        DbExpressAccess.ISQLCommand_close(m_iCommandID) ;
      }

      return 0 ;
    }


    /// <summary>
    /// Releases the first tracked cursor, then the command, which also unregisters it from the
    /// connection. Any other entries in m_alCursor are not released here.
    /// </summary>
    public	int Release()
    {
      int lRetCode = 0 ;

      // Release open cursors.
      if (m_alCursor.Count > 0)
      {
        // Reading CursorHandle sets that cursor's own handle to -1, so the cursor's later Release
        // finds no handle to free.
        int iCursorHandle = ((DbExpressCursor) m_alCursor[0]).CursorHandle;
        // A handle of 0 is not released by this check.
        if (iCursorHandle > 0)
          lRetCode = DbExpressAccess.ISQLCursor_Release(iCursorHandle);
      }

      // Release the command.
      if (m_iCommandID >= 0)
      { 
    	  lRetCode = DbExpressAccess.ISQLCommand_Release(m_iCommandID) ;

        m_objConnection.RemoveCommand(this);

        // Marking the handle -1 makes later Release, Close and error calls skip the native layer.
        m_iCommandID = (-1);
      }

      return (lRetCode);
    }


  }
}
