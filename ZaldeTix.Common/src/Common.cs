using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Resources;
using System.Text;

namespace ZaldeTix.Common
{
	/// <summary>
	/// Messages of the BDP provider and its drivers, looked up by key. The key stands for its
	/// message where the resources are not there.
	/// </summary>
	public sealed class BdpResources
	{
		private static ResourceManager m_Resources = new ResourceManager("ZaldeTix.Common.BdpResources", typeof(BdpResources).Assembly);

		private BdpResources() {}

		public static string GetString(string key)
		{
			try
			{
				string s = m_Resources.GetString(key);
				if (s != null)
					return s;
			}
			catch (MissingManifestResourceException) {}
			return key;
		}
	}

	/// <summary>The error a BDP provider or driver raises.</summary>
	[Serializable]
	public class BdpException : Exception
	{
		public BdpException() {}
		public BdpException(string message) : base(message) {}
		public BdpException(string message, Exception inner) : base(message, inner) {}

		public BdpException(string message, int errorCode) : base(message)
		{
			m_ErrorCode = errorCode;
		}

		private int m_ErrorCode;

		/// <summary>The driver's error code, 0 where none was given.</summary>
		public int ErrorCode
		{
			get { return m_ErrorCode; }
		}

		/// <summary>The errors the exception carries: itself, then each inner exception.</summary>
		public System.Collections.Generic.IList<Exception> Errors
		{
			get
			{
				System.Collections.Generic.List<Exception> errors = new System.Collections.Generic.List<Exception>();
				for (Exception e = this; e != null; e = e.InnerException)
					errors.Add(e);
				return errors;
			}
		}
	}

	/// <summary>The code a driver call returns when it succeeds.</summary>
	public sealed class BdpReturnCode
	{
		public const int success = 0;

		private BdpReturnCode() {}
	}

	/// <summary>The direction of a procedure parameter as the driver's metadata lists it.</summary>
	public enum BdpParamType
	{
		ptUnknown = 0,
		ptInput = 1,
		ptOutput = 2,
		ptInputOutput = 3,
		ptReturnValue = 4,
		INPUT = ptInput,
		OUTPUT = ptOutput,
		INPUT_OUTPUT = ptInputOutput,
		RETURN = ptReturnValue
	}

	/// <summary>A property category whose name is a key into the BDP resources.</summary>
	[AttributeUsage(AttributeTargets.All)]
	public sealed class LocalizableCategoryAttribute : CategoryAttribute
	{
		public LocalizableCategoryAttribute(string category) : base(category) {}

		protected override string GetLocalizedString(string value)
		{
			return BdpResources.GetString(value);
		}
	}

	/// <summary>A description whose text is a key into the BDP resources.</summary>
	[AttributeUsage(AttributeTargets.All)]
	public sealed class LocalizableDescriptionAttribute : DescriptionAttribute
	{
		private bool m_Localized;

		public LocalizableDescriptionAttribute(string description) : base(description) {}

		public override string Description
		{
			get
			{
				if (!m_Localized)
				{
					m_Localized = true;
					DescriptionValue = BdpResources.GetString(base.Description);
				}
				return base.Description;
			}
		}
	}

	/// <summary>The BDP data types, by which parameters and columns are passed to a driver.</summary>
	public enum BdpType
	{
		Unknown = 0,
		String = 1,
		Int16 = 2,
		Int32 = 3,
		Boolean = 4,
		Double = 5,
		Single = 6,
		Date = 7,
		Time = 8,
		DateTime = 9,
		Blob = 10,
		Decimal = 11,
		Int64 = 12,
		Binary = 13,
		Guid = 14,
		Cursor = 15,
		TimeStamp = 16,
		Float = 17,
		BCD = 18,
		UInt16 = 19,
		UInt32 = 20,
		Byte = 21,
		Char = 22,
		VarChar = 23,
		WideString = 24,
		VarBinary = 25,
		Memo = 26,
		BinaryObject = 27,
		OleObject = 28,
		BigDecimal = 29,
		Object = 30
	}

	/// <summary>Which columns an update or delete names in its WHERE clause.</summary>
	public enum BdpUpdateMode
	{
		upWhereAll = 0,
		upWhereChanged = 1,
		upWhereKeyOnly = 2,
		Full = upWhereAll,
		UpdateChanged = upWhereChanged,
		KeyOnly = upWhereKeyOnly,
		All = upWhereAll,
		Key = upWhereKeyOnly,
		Normal = upWhereAll,
		Optimized = 3,
		Merge = 4,
		Insert = 5
	}

	/// <summary>The kind of SQL a resolver generates.</summary>
	public enum SqlCommandTypes
	{
		Select = 0,
		Insert = 1,
		Update = 2,
		Delete = 3,
		SelectCommand = Select,
		InsertCommand = Insert,
		UpdateCommand = Update,
		DeleteCommand = Delete
	}

	/// <summary>Properties of a driver connection.</summary>
	public enum ConnectionProps
	{
		RoleName,
		Tracing,
		cpCommandOptions,
		cpSchemaName
	}

	/// <summary>Properties of a driver command.</summary>
	public enum CommandProps
	{
		csSQLNATIVEPREPARE
	}

	/// <summary>Properties of a driver cursor.</summary>
	public enum CursorProps
	{
		None
	}

	/// <summary>The direction of a stored procedure parameter, passed to the driver that writes its call.</summary>
	public class BdpSPParam
	{
		private ParameterDirection m_Direction;

		public BdpSPParam(ParameterDirection direction)
		{
			m_Direction = direction;
		}

		public ParameterDirection Direction
		{
			get { return m_Direction; }
		}
	}

	/// <summary>A date and time as the drivers pass it: seven fields in sequence.</summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential)]
	public struct BdpTimeStamp
	{
		public short year;
		public short month;
		public short day;
		public short hour;
		public short minute;
		public short second;
		public short fraction;

		public BdpTimeStamp(short year, short month, short day, short hour, short minute, short second, short fraction)
		{
			this.year = year;
			this.month = month;
			this.day = day;
			this.hour = hour;
			this.minute = minute;
			this.second = second;
			this.fraction = fraction;
		}
	}

	/// <summary>A driver's connection: the class a BDP provider loads by assembly name.</summary>
	public interface ISQLConnection
	{
		int Connect(string database, string userName, string passWord, string hostName);
		int SetOptions(string options);
		int ChangeDatabase(string database, string userName, string passWord, bool bConnected);
		int Disconnect();
		int FreeConnect();
		ISQLCommand GetSQLCommand();
		int BeginTransaction(int ilTransID, int Isolation);
		int Commit(int ilTransID);
		int Rollback(int ilTransID);
		int GetErrorMessage(ref StringBuilder ErrorMessage);
		ZaldeTix.Schema.ISQLMetaData GetMetaData();
		ISQLResolver GetResolver();
		void SetProperty(ConnectionProps eConnProp, object Value);
		void GetProperty(ConnectionProps eConnProp, out object Value);
	}

	/// <summary>A driver's command.</summary>
	public interface ISQLCommand
	{
		int SetOptions(string[] CommOptions);
		void SetProperty(CommandProps eCommProp, object Value);
		int Prepare(string SQL, Int16 iParamCount);
		int PrepareProc(string SQL, Int16 iParamCount);
		int GetStoredProcedureSQL(StringBuilder SQL, ArrayList ParamList);
		int SetParameter(Int16 uParamNumber, Int16 uChildPos, ParameterDirection eParamDir, BdpType uType, BdpType subType, int lMaxPrecision,
			int lMaxScale, int Length, Object Value, bool bIsNull);
		int GetParameter(Int16 uParamNumber, Int16 uChildPos, ref Object Value, ref bool bIsNull);
		int Execute(out ISQLCursor SQLCur, ref Int16 ResultCols);
		int GetRowsAffected(ref int lRowsAffected);
		int GetErrorMessage(ref StringBuilder ErrorMessage);
		int Close();
		int Release();
	}

	/// <summary>A driver's cursor over the rows of a result.</summary>
	public interface ISQLCursor
	{
		int GetRowsAffected(ref int lRowsAffected);
		int Next();
		int GetNextResult(out ISQLCursor SQLCur, ref Int16 nResultCols);
		int Release();
		short GetColumnCount();
		int GetColumnName(short uCol, ref string szColName);
		int GetColumnTypeName(short uCol, ref string szTypeName);
		int GetColumnType(short uCol, ref short uType, ref short uSubType);
		int GetColumnLength(Int16 uCol, ref int ulLength);
		int GetErrorMessage(ref StringBuilder ErrorMessage);
		int GetIsNull(Int16 uColumn, ref int iInd);
		int GetBlobSize(Int16 uColumn, ref long lBlobSize, ref int iInd);
		int GetBlob(Int16 uColumn, ref byte[] buffer, ref int iInd, int iLength);
		int GetDecimalAsString(Int16 uCol, StringBuilder Data, ref int iInd);
		int GetShort(Int16 uColumn, ref Int16 Data, ref int iInd);
		int GetLong(Int16 uColumn, ref int Data, ref int iInd);
		int GetInt64(Int16 uColumn, ref long Data, ref int iInd);
		int GetDouble(Int16 uColumn, ref double Data, ref int iInd);
		int GetFloat(Int16 uColumn, ref float Data, ref int iInd);
		int GetString(Int16 uColumn, ref string Data, ref int iInd);
		int GetTimeStamp(Int16 uColumn, ref System.DateTime Data, ref int iInd);
	}

	/// <summary>Writes the SQL that resolves a changed row back to its table.</summary>
	public interface ISQLResolver
	{
		string QuotePrefix { get; set; }
		string QuoteSuffix { get; set; }
		string[] ReadOnly { get; set; }
		string[] ExcludeFilter { get; set; }
		DataRow Row { get; set; }
		string GetInsertSQL(IDbConnection Conn, IDbCommand Command, DataRowCollection columns, string TableName);
		string GetUpdateSQL(IDbConnection Conn, IDbCommand Command, DataRowCollection columns, string TableName, BdpUpdateMode UpdateMode);
		string GetDeleteSQL(IDbConnection Conn, IDbCommand Command, DataRowCollection columns, string TableName, BdpUpdateMode UpdateMode);
		string GetSelectSQL(IDbConnection Conn, DataRowCollection columns, string TableName);
		string GetRefreshSQL(IDbConnection Conn, IDbCommand Command, DataRowCollection columns, string TableName);
	}

	public delegate void BdpTracingEventHandler(object sender, BdpTracingEventArgs e);

	/// <summary>A line of a driver's trace.</summary>
	public class BdpTracingEventArgs : EventArgs
	{
		private string m_Message;

		public BdpTracingEventArgs(string message)
		{
			m_Message = message;
		}

		public string Message
		{
			get { return m_Message; }
		}
	}
}
