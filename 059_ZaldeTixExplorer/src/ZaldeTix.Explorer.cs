/*
 * Declares the managed entry points into the native bdpdbx25.dll SQL driver library, which the
 * explorer drives entirely through 32-bit integer handles. Data flows from InitDriver, which
 * writes a driver handle, to ISQLDriver_getSQLConnection, which writes a connection handle; that
 * connection then yields command handles and metadata cursors through output pointers, and cursors
 * are read row by row. Each handle kind has its own Release entry. Text results come back in
 * caller-supplied StringBuilder buffers. Declarations using pointers are unsafe, so callers need
 * an unsafe context with stack locals or fixed blocks.
 */
namespace ZaldeTix.Explorer
{
    using System.Runtime.InteropServices;
    using System.Text;

    /// <summary>
    /// Holds only static extern declarations and no fields, so it keeps no state of its own. The
    /// caller stores every handle it gets back and passes it into later calls. Every entry returns
    /// an int, which is the only result for calls without output pointers.
    /// </summary>
    public class DbExpressAccess
    {
        /// <summary>
        /// No CharSet is given, so the five strings marshal with the C# default, ANSI (one byte per
        /// character). The int written at iHandle is the driver handle later passed to
        /// ISQLDriver_getSQLConnection and ISQLDriver_Release.
        /// </summary>
        [DllImport("bdpdbx25.dll", EntryPoint="InitDriver")]
        public static extern unsafe int InitDriver(string DriverName, string dllName, string EntryPoint, string vendorLib, string resFile, int* iHandle);
        [DllImport("bdpdbx25.dll", EntryPoint="ISQLDriver_getSQLConnection")]
        public static extern unsafe int ISQLDriver_getSQLConnection(int iDriverHandle, int* iConnHandle);
        [DllImport("bdpdbx25.dll", EntryPoint="ISQLDriver_Release")]
        public static extern int ISQLDriver_Release(int iDriverHandle);
        /// <summary>
        /// CharSet.Unicode marshals server, user and password as UTF-16 wide strings. The handle
        /// passed in is the one ISQLDriver_getSQLConnection wrote through its iConnHandle pointer.
        /// </summary>
        [DllImport("bdpdbx25.dll", CharSet=CharSet.Unicode, EntryPoint="ISQLConnection_connect")]
        public static extern int ISQLConnection_connect(int iConnHandle, string ServerName, string UserName, string Password);
        [DllImport("bdpdbx25.dll", EntryPoint="ISQLConnection_disconnect")]
        public static extern int ISQLConnection_disconnect(int iConnHandle);
        [DllImport("bdpdbx25.dll", EntryPoint="ISQLConnection_Release")]
        public static extern int ISQLConnection_Release(int iConnHandle);
        /// <summary>
        /// A byte[] is blittable, so the marshaler pins it for the call and native writes land
        /// directly in the array. The native side sees only a raw pointer, which is why the
        /// capacity travels separately as MaxLength and a length comes back through the short
        /// pointer.
        /// </summary>
        [DllImport("bdpdbx25.dll", EntryPoint="ISQLConnection_getOption")]
        public static extern unsafe int ISQLConnection_getOption(int iCommandHandle, int Option, byte[] PropValue, int MaxLength, short* pLength);
        [DllImport("bdpdbx25.dll", EntryPoint="ISQLConnection_setOption")]
        public static extern int ISQLConnection_setOption(int iConnHandle, int eOption, byte[] pValue);
        [DllImport("bdpdbx25.dll", EntryPoint="ISQLConnection_setInt32Option")]
        public static extern int ISQLConnection_setInt32Option(int iConnHandle, int eOption, int iValue);
        [DllImport("bdpdbx25.dll", CharSet=CharSet.Unicode, EntryPoint="ISQLConnection_setStringOption")]
        public static extern int ISQLConnection_setStringOption(int iConnHandle, int eOption, string pszValue);
        [DllImport("bdpdbx25.dll", EntryPoint="ISQLConnection_beginTransaction")]
        public static extern unsafe int ISQLConnection_beginTransaction(int iConnHandle, int TranID, int iIsolation, int* piTransId);
        [DllImport("bdpdbx25.dll", EntryPoint="ISQLConnection_commit")]
        public static extern int ISQLConnection_commit(int iConnHandle, int iTransId, int TranID);
        [DllImport("bdpdbx25.dll", EntryPoint="ISQLConnection_rollback")]
        public static extern int ISQLConnection_rollback(int iConnHandle, int iTransId, int TranID);
        [DllImport("bdpdbx25.dll", EntryPoint="ISQLConnection_getSQLCommand")]
        public static extern unsafe int ISQLConnection_getSQLCommand(int iConnHandle, int* piCommandHandle);
        /// <summary>
        /// The StringBuilder is passed with no length argument, so the native side gets a buffer as
        /// large as its Capacity. Set Capacity first from the short written by
        /// ISQLConnection_getErrorMessageLen, the only size these signatures provide.
        /// </summary>
        [DllImport("bdpdbx25.dll", CharSet=CharSet.Unicode, EntryPoint="ISQLConnection_getErrorMessage")]
        public static extern int ISQLConnection_getErrorMessage(int iHandle, StringBuilder pError);
        [DllImport("bdpdbx25.dll", EntryPoint="ISQLConnection_getErrorMessageLen")]
        public static extern unsafe int ISQLConnection_getErrorMessageLen(int iHandle, short* puErrorLen);
        /// <summary>
        /// Unlike the error-message call, this one takes an explicit iMaxLength, so the
        /// StringBuilder's Capacity should be at least that value.
        /// </summary>
        [DllImport("bdpdbx25.dll", CharSet=CharSet.Unicode, EntryPoint="ISQLConnection_getStringOption")]
        public static extern unsafe int ISQLConnection_getStringOption(int iConnHandle, int eOption, StringBuilder Value, int iMaxLength, short* piLength);
        /// <summary>
        /// Each metadata query takes a connection handle and writes a cursor handle. That cursor is
        /// read through the ISQLCursor_* entries and freed with ISQLCursor_Release, the same path
        /// as a command's result cursor.
        /// </summary>
        [DllImport("bdpdbx25.dll", CharSet=CharSet.Unicode, EntryPoint="ISQLMetaData_getTables")]
        public static extern unsafe int ISQLMetaData_getTables(int iConnHandle, string TableName, int iTableType, int* iCursorHandle);
        [DllImport("bdpdbx25.dll", CharSet=CharSet.Unicode, EntryPoint="ISQLMetaData_getProcedures")]
        public static extern unsafe int ISQLMetaData_getProcedures(int iConnHandle, string pszProcedureName, int iProcType, int* piCursorHandle);
        /// <summary>
        /// iMaxLength is a short here and in ISQLCursor_getOption, but an int in the connection and
        /// command getOption entries. Capacities above 32767 therefore need a cast and cannot be
        /// expressed.
        /// </summary>
        [DllImport("bdpdbx25.dll", EntryPoint="ISQLMetaData_getOption")]
        public static extern unsafe int ISQLMetaData_getOption(int iConnHandle, int eOption, byte[] pValue, short iMaxLength, short* piLength);
        [DllImport("bdpdbx25.dll", CharSet=CharSet.Unicode, EntryPoint="ISQLMetaData_getStringOption")]
        public static extern unsafe int ISQLMetaData_getStringOption(int iConnHandle, int eOption, StringBuilder Value, int iMaxLength, short* piLength);
        [DllImport("bdpdbx25.dll", EntryPoint="ISQLMetaData_getInt32Option")]
        public static extern unsafe int ISQLMetaData_getInt32Option(int iConnHandle, int eOption, int* pValue);
        [DllImport("bdpdbx25.dll", CharSet=CharSet.Unicode, EntryPoint="ISQLMetaData_getColumns")]
        public static extern unsafe int ISQLMetaData_getColumns(int iConnHandle, string TableName, string pszColumnName, int iColType, int* piCursorHandle);
        [DllImport("bdpdbx25.dll", CharSet=CharSet.Unicode, EntryPoint="ISQLMetaData_getProcedureParams")]
        public static extern unsafe int ISQLMetaData_getProcedureParams(int iConnHandle, string pszProcName, string pszParamName, int* piCursorHandle);
        [DllImport("bdpdbx25.dll", CharSet=CharSet.Unicode, EntryPoint="ISQLMetaData_getIndices")]
        public static extern unsafe int ISQLMetaData_getIndices(int iConnHandle, string pszTableName, int iIndexType, int* piCursorHandle);
        [DllImport("bdpdbx25.dll", EntryPoint="ISQLMetaData_setOption")]
        public static extern int ISQLMetaData_setOption(int iConnHandle, int eOption, byte[] pValue);
        [DllImport("bdpdbx25.dll", EntryPoint="ISQLMetaData_setInt32Option")]
        public static extern int ISQLMetaData_setInt32Option(int iConnHandle, int eOption, int iValue);
        [DllImport("bdpdbx25.dll", CharSet=CharSet.Unicode, EntryPoint="ISQLMetaData_setStringOption")]
        public static extern int ISQLMetaData_setStringOption(int iConnHandle, int eOption, string Value);
        /// <summary>
        /// This frees cursors from both the metadata queries and ISQLCommand_execute or
        /// getNextCursor. Cursors are released separately from the command or connection that
        /// produced them.
        /// </summary>
        [DllImport("bdpdbx25.dll", EntryPoint="ISQLCursor_Release")]
        public static extern int ISQLCursor_Release(int iHandle);
        [DllImport("bdpdbx25.dll", EntryPoint="ISQLCursor_setOption")]
        public static extern int ISQLCursor_setOption(int iHandle, int eCurOption, byte[] pValue);
        [DllImport("bdpdbx25.dll", EntryPoint="ISQLCursor_getOption")]
        public static extern unsafe int ISQLCursor_getOption(int iHandle, int eCurOption, byte[] plValue, short iMaxLength, short* piLength);
        [DllImport("bdpdbx25.dll", CharSet=CharSet.Unicode, EntryPoint="ISQLCursor_getErrorMessage")]
        public static extern int ISQLCursor_getErrorMessage(int iHandle, StringBuilder pError);
        [DllImport("bdpdbx25.dll", EntryPoint="ISQLCursor_getErrorMessageLen")]
        public static extern unsafe int ISQLCursor_getErrorMessageLen(int iHandle, short* puErrorLen);
        /// <summary>
        /// The count comes back as a short, and every per-column entry below takes the column
        /// number as a short, so numbers stay within that type's range.
        /// </summary>
        [DllImport("bdpdbx25.dll", EntryPoint="ISQLCursor_getColumnCount")]
        public static extern unsafe int ISQLCursor_getColumnCount(int iHandle, short* puColumns);
        [DllImport("bdpdbx25.dll", EntryPoint="ISQLCursor_getColumnNameLength")]
        public static extern unsafe int ISQLCursor_getColumnNameLength(int iHandle, short uColumnNumber, short* puLen);
        /// <summary>
        /// As with error messages, the StringBuilder has no length argument. Size its Capacity from
        /// ISQLCursor_getColumnNameLength for the same column number before calling.
        /// </summary>
        [DllImport("bdpdbx25.dll", CharSet=CharSet.Unicode, EntryPoint="ISQLCursor_getColumnName")]
        public static extern int ISQLCursor_getColumnName(int iHandle, short uColumnNumber, StringBuilder ColumnName);
        /// <summary>
        /// One call returns both the type and subtype codes through two separate short pointers.
        /// Both must point at valid memory even if only one is used.
        /// </summary>
        [DllImport("bdpdbx25.dll", EntryPoint="ISQLCursor_getColumnType")]
        public static extern unsafe int ISQLCursor_getColumnType(int iHandle, short uColumnNumber, short* puType, short* puSubType);
        [DllImport("bdpdbx25.dll", EntryPoint="ISQLCursor_getColumnLength")]
        public static extern unsafe int ISQLCursor_getColumnLength(int iHandle, short uColumnNumber, int* pulLength);
        [DllImport("bdpdbx25.dll", EntryPoint="ISQLCursor_getColumnPrecision")]
        public static extern unsafe int ISQLCursor_getColumnPrecision(int iHandle, short uColumnNumber, short* piPrecision);
        [DllImport("bdpdbx25.dll", EntryPoint="ISQLCursor_getColumnScale")]
        public static extern unsafe int ISQLCursor_getColumnScale(int iHandle, short uColumnNumber, short* piScale);
        /// <summary>
        /// A bool* here is a pointer to the managed one-byte bool with no conversion, so the native
        /// side writes a single byte. The same holds for every bool* in this class.
        /// </summary>
        [DllImport("bdpdbx25.dll", EntryPoint="ISQLCursor_isNullable")]
        public static extern unsafe int ISQLCursor_isNullable(int iHandle, short uColumnNumber, bool* pbNullable);
        [DllImport("bdpdbx25.dll", EntryPoint="ISQLCursor_isAutoIncrement")]
        public static extern unsafe int ISQLCursor_isAutoIncrement(int iHandle, short uColumnNumber, bool* pbAutoIncr);
        [DllImport("bdpdbx25.dll", EntryPoint="ISQLCursor_isReadOnly")]
        public static extern unsafe int ISQLCursor_isReadOnly(int iHandle, short uColumnNumber, bool* pbReadOnly);
        [DllImport("bdpdbx25.dll", EntryPoint="ISQLCursor_isSearchable")]
        public static extern unsafe int ISQLCursor_isSearchable(int iHandle, short uColumnNumber, bool* pbSearchable);
        [DllImport("bdpdbx25.dll", EntryPoint="ISQLCursor_isBlobSizeExact")]
        public static extern unsafe int ISQLCursor_isBlobSizeExact(int iHandle, short uColumnNumber, bool* pbBlobExactSize);
        /// <summary>
        /// Takes only the cursor handle and has no output pointer, so the returned int is the sole
        /// signal the caller gets from advancing the cursor.
        /// </summary>
        [DllImport("bdpdbx25.dll", EntryPoint="ISQLCursor_next")]
        public static extern int ISQLCursor_next(int iHandle);
        [DllImport("bdpdbx25.dll", EntryPoint="ISQLCursor_isColumnNull")]
        public static extern unsafe int ISQLCursor_isColumnNull(int iHandle, short uColumnNumber, bool* pbIsNull);
        /// <summary>
        /// CharSet.Ansi makes the StringBuilder travel as a narrow character buffer that is
        /// converted back on return. No length is passed, so Capacity must already cover the
        /// column's data, for example as reported by ISQLCursor_getColumnLength.
        /// </summary>
        [DllImport("bdpdbx25.dll", CharSet=CharSet.Ansi, EntryPoint="ISQLCursor_getString")]
        public static extern unsafe int ISQLCursor_getString(int iHandle, short uColumnNumber, StringBuilder pData, bool* pbIsNull);
        /// <summary>
        /// The wide variant uses CharSet.Unicode, so Capacity counts UTF-16 characters rather than
        /// bytes.
        /// </summary>
        [DllImport("bdpdbx25.dll", CharSet=CharSet.Unicode, EntryPoint="ISQLCursor_getWideString")]
        public static extern unsafe int ISQLCursor_getWideString(int iHandle, short uColumnNumber, StringBuilder pData, bool* pbIsNull);
        [DllImport("bdpdbx25.dll", EntryPoint="ISQLCursor_getShort")]
        public static extern unsafe int ISQLCursor_getShort(int iHandle, short uColumnNumber, short* pData, bool* pbIsNull);
        [DllImport("bdpdbx25.dll", EntryPoint="ISQLCursor_getLong")]
        public static extern unsafe int ISQLCursor_getLong(int iHandle, short uColumnNumber, int* pData, bool* pbIsNull);
        [DllImport("bdpdbx25.dll", EntryPoint="ISQLCursor_getInt64")]
        public static extern unsafe int ISQLCursor_getInt64(int iHandle, short uColumnNumber, long* pData, bool* pbIsNull);
        [DllImport("bdpdbx25.dll", EntryPoint="ISQLCursor_getDouble")]
        public static extern unsafe int ISQLCursor_getDouble(int iHandle, short uColumnNumber, double* pData, bool* pbIsNull);
        /// <summary>
        /// void* gives the native side a raw address with no size. Callers must pass a buffer laid
        /// out as the library expects, and ISQLCursor_getTimeStamp below works the same way.
        /// </summary>
        [DllImport("bdpdbx25.dll", EntryPoint="ISQLCursor_getBcd")]
        public static extern unsafe int ISQLCursor_getBcd(int iHandle, short uColumnNumber, void* pData, bool* pbIsNull);
        /// <summary>
        /// With no CharSet, both the StringBuilder and the char separator marshal as ANSI. For
        /// example, passing ',' sends that single byte as the decimal separator used in the
        /// returned text.
        /// </summary>
        [DllImport("bdpdbx25.dll", EntryPoint="ISQLCursor_getBcdAsString")]
        public static extern unsafe int ISQLCursor_getBcdAsString(int iHandle, short uColumnNumber, StringBuilder Data, bool* pbIsNull, char cDecSep);
        [DllImport("bdpdbx25.dll", EntryPoint="ISQLCursor_getTimeStamp")]
        public static extern unsafe int ISQLCursor_getTimeStamp(int iHandle, short uColumnNumber, void* pData, bool* pbIsNull);
        /// <summary>
        /// Hour, minute, second and milliseconds each come back through their own ushort pointer,
        /// so callers supply four separate ushort locals plus the null flag.
        /// </summary>
        [DllImport("bdpdbx25.dll", EntryPoint="ISQLCursor_getTime")]
        public static extern unsafe int ISQLCursor_getTime(int iHandle, short uColumnNumber, ushort* pHour, ushort* pMinute, ushort* pSecond, ushort* pMilliseconds, bool* pbIsNull);
        /// <summary>
        /// The year is written through a short pointer, while month and day use ushort pointers.
        /// </summary>
        [DllImport("bdpdbx25.dll", EntryPoint="ISQLCursor_getDate")]
        public static extern unsafe int ISQLCursor_getDate(int iHandle, short uColumnNumber, ushort* pMonth, ushort* pDay, short* pYear, bool* pbIsNull);
        /// <summary>
        /// The array's length is not passed, so it must already be large enough for the column's
        /// bytes. ISQLCursor_getColumnLength provides a size to allocate from.
        /// </summary>
        [DllImport("bdpdbx25.dll", EntryPoint="ISQLCursor_getBytes")]
        public static extern unsafe int ISQLCursor_getBytes(int iHandle, short uColumnNumber, byte[] pData, bool* pbIsNull);
        /// <summary>
        /// The length comes back through an int pointer, so a blob larger than int.MaxValue cannot
        /// be reported.
        /// </summary>
        [DllImport("bdpdbx25.dll", EntryPoint="ISQLCursor_getBlobSize")]
        public static extern unsafe int ISQLCursor_getBlobSize(int iHandle, short uColumnNumber, int* pulLength, bool* bIsNull);
        /// <summary>
        /// The null flag here is an int pointer, not a bool pointer as in ISQLCursor_getBlobSize.
        /// The caller must pass a four-byte int and test it for nonzero, and byte array pinning
        /// works as in the option getters.
        /// </summary>
        [DllImport("bdpdbx25.dll", EntryPoint="ISQLCursor_getBlob")]
        public static extern unsafe int ISQLCursor_getBlob(int iHandle, short uColumnNumber, byte[] pData, int* bIsNull, int* ulLength);
        [DllImport("bdpdbx25.dll", EntryPoint="ISQLCommand_setOption")]
        public static extern int ISQLCommand_setOption(int iCommandHandle, int Option, byte[] pValue);
        [DllImport("bdpdbx25.dll", EntryPoint="ISQLCommand_setInt32Option")]
        public static extern int ISQLCommand_setInt32Option(int iCommandHandle, int Option, int lValue);
        [DllImport("bdpdbx25.dll", EntryPoint="ISQLCommand_getOption")]
        public static extern unsafe int ISQLCommand_getOption(int iCommandHandle, int Option, byte[] PropValue, int MaxLength, short* pLength);
        /// <summary>
        /// Neither encode entry takes a handle. Each returns an int built by the native side from
        /// its component arguments.
        /// </summary>
        [DllImport("bdpdbx25.dll", EntryPoint="ISQLCommand_encodeTime")]
        public static extern int ISQLCommand_encodeTime(ushort iHour, ushort iMinute, ushort iSecond, ushort iFraction);
        [DllImport("bdpdbx25.dll", EntryPoint="ISQLCommand_encodeDate")]
        public static extern int ISQLCommand_encodeDate(ushort iMonth, ushort iDay, int iYear);
        /// <summary>
        /// bIsNull is a by-value bool, which .NET marshals by default as a four-byte Win32 BOOL,
        /// unlike the one-byte bool* flags elsewhere. The value itself is passed as a raw pointer
        /// in pBuffer, and ulLength carries its size.
        /// </summary>
        [DllImport("bdpdbx25.dll", EntryPoint="ISQLCommand_setParameter")]
        public static extern unsafe int ISQLCommand_setParameter(int iCommandHandle, short uParameterNumber, short uChildPos, int eParamType, short uLogType, short uSubType, int lMaxPrecision, int lMaxScale, int ulLength, void* pBuffer, bool bIsNull);
        /// <summary>
        /// CharSet affects only string, StringBuilder and char parameters. Since the value is a
        /// void*, the caller must encode the string bytes into pBuffer itself, and the Unicode
        /// variant below works the same way.
        /// </summary>
        [DllImport("bdpdbx25.dll", CharSet=CharSet.Ansi, EntryPoint="ISQLCommand_setStringParameter")]
        public static extern unsafe int ISQLCommand_setStringParameter(int iCommandHandle, short uParameterNumber, short uChildPos, int eParamType, short uLogType, short uSubType, int lMaxPrecision, int lMaxScale, int ulLength, void* pBuffer, bool bIsNull);
        [DllImport("bdpdbx25.dll", CharSet=CharSet.Unicode, EntryPoint="ISQLCommand_setWideStringParameter")]
        public static extern unsafe int ISQLCommand_setWideStringParameter(int iCommandHandle, short uParameterNumber, short uChildPos, int eParamType, short uLogType, short uSubType, int lMaxPrecision, int lMaxScale, int ulLength, void* pBuffer, bool bIsNull);
        /// <summary>
        /// The date and time setters take ushort parameter positions and a bool* null flag.
        /// setParameter and its siblings use short positions and a by-value bool instead.
        /// </summary>
        [DllImport("bdpdbx25.dll", EntryPoint="ISQLCommand_setDateParameter")]
        public static extern unsafe int ISQLCommand_setDateParameter(int iCommHandle, ushort uParameterNumber, ushort uChildPos, int eParamType, ushort iMonth, ushort iDay, short iYear, bool* bIsNull);
        [DllImport("bdpdbx25.dll", EntryPoint="ISQLCommand_setTimeParameter")]
        public static extern unsafe int ISQLCommand_setTimeParameter(int iCommHandle, ushort uParameterNumber, ushort uChildPos, int eParamType, ushort iHour, ushort iMinute, ushort iSecond, ushort iFraction, bool* bIsNull);
        /// <summary>
        /// With no CharSet, both Value and cDecSep marshal as ANSI. For example, passing "12,5"
        /// with ',' as cDecSep sends those characters as narrow bytes.
        /// </summary>
        [DllImport("bdpdbx25.dll", EntryPoint="ISQLCommand_setBcdParameterAsString")]
        public static extern unsafe int ISQLCommand_setBcdParameterAsString(int iCommandHandle, short uParameterNumber, short uChildPos, int eParamType, short uLogType, short uSubType, int lMaxPrecision, int lMaxScale, int ulLength, string Value, void* pData, bool bIsNull, char cDecSep);
        /// <summary>
        /// The year is a short and the fraction a uint, the only uint argument in this class.
        /// </summary>
        [DllImport("bdpdbx25.dll", EntryPoint="ISQLCommand_setDateTimeParameter")]
        public static extern unsafe int ISQLCommand_setDateTimeParameter(int iCommHandle, short uParameterNumber, short uChildPos, int eParamType, short year, ushort month, ushort day, ushort hour, ushort minute, ushort second, uint fraction, void* pData, bool bIsNull);
        /// <summary>
        /// plInd is an int pointer the native side writes for the parameter. pData has no declared
        /// layout, so ulLength must match the buffer the caller supplies.
        /// </summary>
        [DllImport("bdpdbx25.dll", EntryPoint="ISQLCommand_getParameter")]
        public static extern unsafe int ISQLCommand_getParameter(int iCommandHandle, short uParameterNumber, short uChildPos, void* pData, int ulLength, int* plInd);
        /// <summary>
        /// The Ansi and Unicode getters differ only in how the StringBuilder is marshaled. Unlike
        /// the cursor string readers, both pass an explicit ulLength.
        /// </summary>
        [DllImport("bdpdbx25.dll", CharSet=CharSet.Ansi, EntryPoint="ISQLCommand_getStringParameter")]
        public static extern unsafe int ISQLCommand_getStringParameter(int iCommandHandle, short uParameterNumber, short uChildPos, StringBuilder pData, int ulLength, int* plInd);
        [DllImport("bdpdbx25.dll", CharSet=CharSet.Unicode, EntryPoint="ISQLCommand_getWideStringParameter")]
        public static extern unsafe int ISQLCommand_getWideStringParameter(int iCommandHandle, short uParameterNumber, short uChildPos, StringBuilder pData, int ulLength, int* plInd);
        [DllImport("bdpdbx25.dll", EntryPoint="ISQLCommand_getBcdParameterAsString")]
        public static extern unsafe int ISQLCommand_getBcdParameterAsString(int iCommHandle, short uParameterNumber, short uChildPos, StringBuilder pszBcdData, int* plInd, char cDecSep);
        /// <summary>
        /// The date, time and datetime getters report the year through a ushort pointer, whereas
        /// ISQLCommand_setDateTimeParameter takes a short year and ISQLCursor_getDate writes a
        /// short. They report null through an int pointer.
        /// </summary>
        [DllImport("bdpdbx25.dll", EntryPoint="ISQLCommand_getDateTimeParameter")]
        public static extern unsafe int ISQLCommand_getDateTimeParameter(int iCommHandle, short uParameterNumber, short uChildPos, ushort* pyear, ushort* pmonth, ushort* pday, ushort* phour, ushort* pminute, ushort* psecond, uint* pfraction, void* pData, int* bIsNull);
        [DllImport("bdpdbx25.dll", EntryPoint="ISQLCommand_getDateParameter")]
        public static extern unsafe int ISQLCommand_getDateParameter(int iCommHandle, short uParameterNumber, short uChildPos, ushort* pyear, ushort* pmonth, ushort* pday, void* pData, int* bIsNull);
        [DllImport("bdpdbx25.dll", EntryPoint="ISQLCommand_getTimeParameter")]
        public static extern unsafe int ISQLCommand_getTimeParameter(int iCommHandle, short uParameterNumber, short uChildPos, ushort* phour, ushort* pminute, ushort* psecond, ushort* pfraction, void* pData, int* bIsNull);
        /// <summary>
        /// The SQL text marshals as UTF-16, and ParamCount is a short, matching the short parameter
        /// numbers used by the setters.
        /// </summary>
        [DllImport("bdpdbx25.dll", CharSet=CharSet.Unicode, EntryPoint="ISQLCommand_prepare")]
        public static extern int ISQLCommand_prepare(int iCommandHandle, string SQL, short ParamCount);
        /// <summary>
        /// On return, the int at iCursorHandle holds the cursor that the ISQLCursor_* entries read
        /// and ISQLCursor_Release frees.
        /// </summary>
        [DllImport("bdpdbx25.dll", EntryPoint="ISQLCommand_execute")]
        public static extern unsafe int ISQLCommand_execute(int iCommandHandle, int* iCursorHandle);
        /// <summary>
        /// iCursorHandle is passed by value, not through a pointer, so no cursor handle comes back
        /// through this call.
        /// </summary>
        [DllImport("bdpdbx25.dll", CharSet=CharSet.Unicode, EntryPoint="ISQLCommand_executeImmediate")]
        public static extern int ISQLCommand_executeImmediate(int iCommandHandle, string SQL, int iCursorHandle);
        /// <summary>
        /// This writes another cursor handle from the same command, read and released like the one
        /// from ISQLCommand_execute.
        /// </summary>
        [DllImport("bdpdbx25.dll", EntryPoint="ISQLCommand_getNextCursor")]
        public static extern unsafe int ISQLCommand_getNextCursor(int iCommandHandle, int* iCursorHandle);
        [DllImport("bdpdbx25.dll", EntryPoint="ISQLCommand_getRowsAffected")]
        public static extern unsafe int ISQLCommand_getRowsAffected(int iCommandHandle, int* piRows);
        /// <summary>
        /// close and Release are separate entries that each take only the command handle.
        /// </summary>
        [DllImport("bdpdbx25.dll", EntryPoint="ISQLCommand_close")]
        public static extern int ISQLCommand_close(int iCommandHandle);
        [DllImport("bdpdbx25.dll", EntryPoint="ISQLCommand_Release")]
        public static extern int ISQLCommand_Release(int iCommandHandle);
        /// <summary>
        /// Follows the same sizing rule as the other error-message readers: set the StringBuilder's
        /// Capacity from ISQLCommand_getErrorMessageLen first, because no length is passed.
        /// </summary>
        [DllImport("bdpdbx25.dll", CharSet=CharSet.Unicode, EntryPoint="ISQLCommand_getErrorMessage")]
        public static extern int ISQLCommand_getErrorMessage(int iCommandHandle, StringBuilder Error);
        [DllImport("bdpdbx25.dll", EntryPoint="ISQLCommand_getErrorMessageLen")]
        public static extern unsafe int ISQLCommand_getErrorMessageLen(int iCommandHandle, short* pErrorLen);
    }
}
