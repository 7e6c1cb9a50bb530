/*
 * Presents a driver cursor as a forward-only IDataReader. A typed read asks the cursor whether the
 * column is null, then asks its BDP type, then calls the matching getter, so GetFieldType and
 * GetValue must map each type alike. Checked cursor calls return a status, and any nonzero status
 * becomes a BdpException carrying the cursor's own message. Close releases the cursor and, under
 * CommandBehavior.CloseConnection, also closes the connection.
 */
using System;
using System.Data;
using System.Text;

namespace ZaldeTix.Common
{
	/// <summary>
	/// Reads the rows of a driver's cursor forward only, each value by the BDP type the driver
	/// gives its column.
	/// </summary>
	public sealed class BdpDataReader : MarshalByRefObject, IDataReader
	{
		/// <summary>
		/// The current result's cursor, which NextResult replaces and Close releases. When it is
		/// null there are no rows: Read is false and FieldCount is 0.
		/// </summary>
		private ISQLCursor m_Cursor;
		private IDbConnection m_Connection;
		private IDbCommand m_Command;
		private ISQLCommand m_SQLCommand;
		private CommandBehavior m_Behavior;
		private bool m_Closed;

		public BdpDataReader(ISQLCursor cursor, IDbConnection connection, IDbCommand command, ISQLCommand sqlCommand)
			: this(cursor, connection, command, sqlCommand, CommandBehavior.Default) {}

		public BdpDataReader(ISQLCursor cursor, IDbConnection connection, IDbCommand command, ISQLCommand sqlCommand, CommandBehavior behavior)
		{
			m_Cursor = cursor;
			m_Connection = connection;
			m_Command = command;
			m_SQLCommand = sqlCommand;
			m_Behavior = behavior;
		}

		private void Check(int error)
		{
			if (error != 0)
			{
				StringBuilder message = new StringBuilder();
				m_Cursor.GetErrorMessage(ref message);
				throw new BdpException(message.ToString());
			}
		}

		public int FieldCount
		{
			get { return m_Cursor == null ? 0 : m_Cursor.GetColumnCount(); }
		}

		public bool Read()
		{
			// Next's status doesn't go through Check: 0 means a row is current, and any other
			// status, whether end of data or an error, just returns false.
			return m_Cursor != null && m_Cursor.Next() == 0;
		}

		public bool NextResult()
		{
			ISQLCursor next;
			short cols = 0;
			// The old cursor is released only after a non-null next cursor comes back with status
			// 0, so when there is no further result the reader stays on the current one.
			if (m_Cursor == null || m_Cursor.GetNextResult(out next, ref cols) != 0 || next == null)
				return false;
			m_Cursor.Release();
			m_Cursor = next;
			return true;
		}

		public string GetName(int i)
		{
			string name = "";
			Check(m_Cursor.GetColumnName((short)i, ref name));
			return name;
		}

		public string GetDataTypeName(int i)
		{
			string name = "";
			Check(m_Cursor.GetColumnTypeName((short)i, ref name));
			return name;
		}

		private BdpType GetBdpType(int i)
		{
			short type = 0, subType = 0;
			Check(m_Cursor.GetColumnType((short)i, ref type, ref subType));
			// The subtype is fetched but not used; the main type alone picks the CLR type.
			return (BdpType)type;
		}

		public Type GetFieldType(int i)
		{
			switch (GetBdpType(i))
			{
				case BdpType.Int16: return typeof(short);
				// Unsigned types widen to the next larger signed type so that their full range
				// fits: UInt16 values up to 65535 become int, and UInt32 values up to 4294967295
				// become long.
				case BdpType.Int32: case BdpType.UInt16: return typeof(int);
				case BdpType.Int64: case BdpType.UInt32: return typeof(long);
				case BdpType.Double: return typeof(double);
				case BdpType.Single: case BdpType.Float: return typeof(float);
				case BdpType.Decimal: case BdpType.BCD: case BdpType.BigDecimal: return typeof(decimal);
				case BdpType.Date: case BdpType.Time: case BdpType.DateTime: case BdpType.TimeStamp: return typeof(DateTime);
				case BdpType.Blob: case BdpType.Binary: case BdpType.VarBinary: case BdpType.BinaryObject: case BdpType.OleObject: return typeof(byte[]);
				case BdpType.Boolean: return typeof(bool);
				default: return typeof(string);
			}
		}

		public bool IsDBNull(int i)
		{
			int ind = 0;
			Check(m_Cursor.GetIsNull((short)i, ref ind));
			return ind != 0;
		}

		public object GetValue(int i)
		{
			if (IsDBNull(i))
				return DBNull.Value;
			short col = (short)i;
			int ind = 0;
			switch (GetBdpType(i))
			{
				case BdpType.Int16: { short v = 0; Check(m_Cursor.GetShort(col, ref v, ref ind)); return v; }
				case BdpType.Int32: case BdpType.UInt16: { int v = 0; Check(m_Cursor.GetLong(col, ref v, ref ind)); return v; }
				case BdpType.Int64: case BdpType.UInt32: { long v = 0; Check(m_Cursor.GetInt64(col, ref v, ref ind)); return v; }
				case BdpType.Double: { double v = 0; Check(m_Cursor.GetDouble(col, ref v, ref ind)); return v; }
				case BdpType.Single: case BdpType.Float: { float v = 0; Check(m_Cursor.GetFloat(col, ref v, ref ind)); return v; }
				case BdpType.Decimal: case BdpType.BCD: case BdpType.BigDecimal:
				{
					StringBuilder v = new StringBuilder();
					Check(m_Cursor.GetDecimalAsString(col, v, ref ind));
					// The driver gives decimals as text, which is parsed with the invariant
					// culture, so "1234.50" reads as 1234.50m whatever the thread's culture.
					return Decimal.Parse(v.ToString(), System.Globalization.CultureInfo.InvariantCulture);
				}
				case BdpType.Date: case BdpType.Time: case BdpType.DateTime: case BdpType.TimeStamp:
				{ DateTime v = DateTime.MinValue; Check(m_Cursor.GetTimeStamp(col, ref v, ref ind)); return v; }
				case BdpType.Blob: case BdpType.Binary: case BdpType.VarBinary: case BdpType.BinaryObject: case BdpType.OleObject:
				{
					long size = 0;
					Check(m_Cursor.GetBlobSize(col, ref size, ref ind));
					// The size is read first so that the buffer is exactly that long; a size of
					// zero gives an empty array, not DBNull.
					byte[] v = new byte[size];
					Check(m_Cursor.GetBlob(col, ref v, ref ind, (int)size));
					return v;
				}
				// Booleans travel as shorts: 0 is false and any other value is true.
				case BdpType.Boolean: { short v = 0; Check(m_Cursor.GetShort(col, ref v, ref ind)); return v != 0; }
				default: { string v = null; Check(m_Cursor.GetString(col, ref v, ref ind)); return v; }
			}
		}

		public int GetValues(object[] values)
		{
			// Fills no more slots than both sides have: a 3-slot array read against 5 columns gets
			// columns 0 to 2, and the call returns 3.
			int n = Math.Min(values.Length, FieldCount);
			for (int i = 0; i < n; i++)
				values[i] = GetValue(i);
			return n;
		}

		public int GetOrdinal(string name)
		{
			// The search is linear and ignores case, and the first match wins, so "NAME" finds a
			// column called name. FieldCount and each name are asked of the cursor again on every
			// step.
			for (int i = 0; i < FieldCount; i++)
				if (String.Compare(GetName(i), name, true) == 0)
					return i;
			throw new IndexOutOfRangeException(name);
		}

		/// <summary>The result's columns: name, ordinal, size, type, provider type and nullability.</summary>
		public DataTable GetSchemaTable()
		{
			DataTable table = ZaldeTix.Schema.BdpMetaDataHelper.GetSchemaTable();
			for (int i = 0; i < FieldCount; i++)
			{
				DataRow row = table.NewRow();
				int length = 0;
				m_Cursor.GetColumnLength((short)i, ref length);
				row["ColumnName"] = GetName(i);
				row["ColumnOrdinal"] = i;
				row["ColumnSize"] = length;
				row["DataType"] = GetFieldType(i);
				row["ProviderType"] = (int)GetBdpType(i);
				// This flag and the three below are fixed values, not read from the driver.
				row["AllowDBNull"] = true;
				row["IsReadOnly"] = false;
				row["IsKeyColumn"] = false;
				row["IsUnique"] = false;
				table.Rows.Add(row);
			}
			return table;
		}

		public void Close()
		{
			// A second Close, or Dispose after Close, does nothing, so the cursor is released at
			// most once.
			if (m_Closed)
				return;
			m_Closed = true;
			if (m_Cursor != null)
				m_Cursor.Release();
			if ((m_Behavior & CommandBehavior.CloseConnection) != 0 && m_Connection != null)
				m_Connection.Close();
		}

		public void Dispose() { Close(); }
		public int Depth { get { return 0; } }
		public bool IsClosed { get { return m_Closed; } }
		public int RecordsAffected
		{
			get
			{
				int rows = -1;
				if (m_Cursor != null)
					m_Cursor.GetRowsAffected(ref rows);
				return rows;
			}
		}

		public object this[int i] { get { return GetValue(i); } }
		public object this[string name] { get { return GetValue(GetOrdinal(name)); } }
		/// <summary>
		/// These helpers convert GetValue's object, so a null column makes Convert throw
		/// InvalidCastException, except in GetString, which turns DBNull into "".
		/// </summary>
		public bool GetBoolean(int i) { return Convert.ToBoolean(GetValue(i)); }
		public byte GetByte(int i) { return Convert.ToByte(GetValue(i)); }
		public long GetBytes(int i, long fieldOffset, byte[] buffer, int bufferoffset, int length)
		{
			// The whole blob is fetched on every call. Example: a 10-byte value read with
			// fieldOffset 8 and length 5 copies 2 bytes and returns 2; with a null buffer the call
			// returns 10.
			byte[] v = (byte[])GetValue(i);
			if (buffer == null)
				return v.Length;
			int n = (int)Math.Min(length, v.Length - fieldOffset);
			Array.Copy(v, fieldOffset, buffer, bufferoffset, n);
			return n;
		}
		public char GetChar(int i) { return Convert.ToChar(GetValue(i)); }
		public long GetChars(int i, long fieldoffset, char[] buffer, int bufferoffset, int length)
		{
			string v = GetString(i);
			if (buffer == null)
				return v.Length;
			int n = (int)Math.Min(length, v.Length - fieldoffset);
			v.CopyTo((int)fieldoffset, buffer, bufferoffset, n);
			return n;
		}
		public IDataReader GetData(int i) { throw new NotSupportedException(); }
		public DateTime GetDateTime(int i) { return Convert.ToDateTime(GetValue(i)); }
		public decimal GetDecimal(int i) { return Convert.ToDecimal(GetValue(i)); }
		public double GetDouble(int i) { return Convert.ToDouble(GetValue(i)); }
		public float GetFloat(int i) { return Convert.ToSingle(GetValue(i)); }
		public Guid GetGuid(int i) { return (Guid)GetValue(i); }
		public short GetInt16(int i) { return Convert.ToInt16(GetValue(i)); }
		public int GetInt32(int i) { return Convert.ToInt32(GetValue(i)); }
		public long GetInt64(int i) { return Convert.ToInt64(GetValue(i)); }
		public string GetString(int i) { return Convert.ToString(GetValue(i)); }
	}
}
