/*
 * Holds a command's parameters and the arguments of an update error. A parameter only stores what
 * it is given, with the BDP type and subtype standing in for DbType. The collection keeps
 * parameters in an ArrayList in the order they were added and finds them by name without regard to
 * case. The error arguments carry the failing row, the server's table and the message, plus two
 * choices a handler may change.
 */
using System;
using System.Collections;
using System.Data;

namespace ZaldeTix.Common
{
	/// <summary>A parameter of a BDP command, with the BDP type it is passed to the driver as.</summary>
	public sealed class BdpParameter : MarshalByRefObject, IDbDataParameter, ICloneable
	{
		/// <summary>
		/// Defaults for the parameterless constructor: an empty name, Unknown types, input
		/// direction, the current row version and a null value.
		/// </summary>
		private string m_Name = "";
		private BdpType m_Type = BdpType.Unknown;
		private BdpType m_SubType = BdpType.Unknown;
		private int m_Size;
		private ParameterDirection m_Direction = ParameterDirection.Input;
		private bool m_Nullable;
		private byte m_Precision;
		private byte m_Scale;
		/// <summary>
		/// Set only through MaxPrecision; no constructor takes it.
		/// </summary>
		private int m_MaxPrecision;
		private string m_SourceColumn = "";
		private DataRowVersion m_SourceVersion = DataRowVersion.Current;
		private object m_Value;

		public BdpParameter() {}

		public BdpParameter(string name, object value)
		{
			m_Name = name;
			m_Value = value;
		}

		public BdpParameter(string name, BdpType type, BdpType subType, int size, ParameterDirection direction, bool isNullable,
			byte precision, byte scale, string sourceColumn, DataRowVersion sourceVersion, object value)
		{
			m_Name = name;
			m_Type = type;
			m_SubType = subType;
			m_Size = size;
			m_Direction = direction;
			m_Nullable = isNullable;
			m_Precision = precision;
			m_Scale = scale;
			m_SourceColumn = sourceColumn;
			m_SourceVersion = sourceVersion;
			m_Value = value;
		}

		public BdpType BdpType { get { return m_Type; } set { m_Type = value; } }
		public BdpType BdpSubType { get { return m_SubType; } set { m_SubType = value; } }
		public int MaxPrecision { get { return m_MaxPrecision; } set { m_MaxPrecision = value; } }
		/// <summary>
		/// Always reports Object, and assignments are dropped; the BDP type properties carry the
		/// type instead.
		/// </summary>
		public DbType DbType { get { return DbType.Object; } set {} }
		public ParameterDirection Direction { get { return m_Direction; } set { m_Direction = value; } }
		public bool IsNullable { get { return m_Nullable; } set { m_Nullable = value; } }
		public string ParameterName { get { return m_Name; } set { m_Name = value; } }
		public string SourceColumn { get { return m_SourceColumn; } set { m_SourceColumn = value; } }
		public DataRowVersion SourceVersion { get { return m_SourceVersion; } set { m_SourceVersion = value; } }
		public object Value { get { return m_Value; } set { m_Value = value; } }
		public byte Precision { get { return m_Precision; } set { m_Precision = value; } }
		public byte Scale { get { return m_Scale; } set { m_Scale = value; } }
		public int Size { get { return m_Size; } set { m_Size = value; } }

		/// <summary>Takes the value the driver returns for an output parameter.</summary>
		public void OutValue(object value)
		{
			m_Value = value;
		}

		public object Clone()
		{
			// MemberwiseClone copies every field, and an ICloneable value is cloned once more, so
			// a byte[] value becomes a separate array while a string's Clone returns the same
			// string.
			BdpParameter p = (BdpParameter)MemberwiseClone();
			if (m_Value is ICloneable)
				p.m_Value = ((ICloneable)m_Value).Clone();
			return p;
		}

		public override string ToString()
		{
			return m_Name;
		}
	}

	/// <summary>The parameters of a BDP command, in the order they are bound.</summary>
	public sealed class BdpParameterCollection : MarshalByRefObject, IDataParameterCollection
	{
		private ArrayList m_List = new ArrayList();

		public BdpParameter this[int index]
		{
			get { return (BdpParameter)m_List[index]; }
			set { m_List[index] = value; }
		}

		public BdpParameter this[string name]
		{
			// An unknown name gives IndexOf -1, which the ArrayList rejects with
			// ArgumentOutOfRangeException; setting by name replaces an entry and never adds one.
			get { return (BdpParameter)m_List[IndexOf(name)]; }
			set { m_List[IndexOf(name)] = value; }
		}

		object IDataParameterCollection.this[string name]
		{
			get { return this[name]; }
			set { this[name] = (BdpParameter)value; }
		}

		object IList.this[int index]
		{
			get { return m_List[index]; }
			// The cast rejects anything that isn't a BdpParameter with InvalidCastException; null
			// passes.
			set { m_List[index] = (BdpParameter)value; }
		}

		public int Add(object value)
		{
			return m_List.Add((BdpParameter)value);
		}

		/// <summary>
		/// Names aren't checked for duplicates; when two parameters share a name, name lookups find
		/// the first.
		/// </summary>
		public BdpParameter Add(string name, BdpType type, BdpType subType, int size, ParameterDirection direction, bool isNullable,
			byte precision, byte scale, string sourceColumn, DataRowVersion sourceVersion, object value)
		{
			BdpParameter p = new BdpParameter(name, type, subType, size, direction, isNullable, precision, scale, sourceColumn, sourceVersion, value);
			m_List.Add(p);
			return p;
		}

		public bool Contains(string name) { return IndexOf(name) >= 0; }
		public bool Contains(object value) { return m_List.Contains(value); }

		public int IndexOf(string name)
		{
			// The comparison ignores case, so "@ID" finds a parameter named "@id".
			for (int i = 0; i < m_List.Count; i++)
				if (String.Compare(((BdpParameter)m_List[i]).ParameterName, name, true) == 0)
					return i;
			return -1;
		}

		public int IndexOf(object value) { return m_List.IndexOf(value); }
		/// <summary>
		/// An unknown name throws ArgumentOutOfRangeException, as the name indexer does.
		/// </summary>
		public void RemoveAt(string name) { m_List.RemoveAt(IndexOf(name)); }
		public void RemoveAt(int index) { m_List.RemoveAt(index); }
		public void Insert(int index, object value) { m_List.Insert(index, (BdpParameter)value); }
		public void Remove(object value) { m_List.Remove(value); }
		public void Clear() { m_List.Clear(); }
		public bool IsReadOnly { get { return false; } }
		public bool IsFixedSize { get { return false; } }
		public int Count { get { return m_List.Count; } }
		public bool IsSynchronized { get { return false; } }
		public object SyncRoot { get { return m_List.SyncRoot; } }
		public void CopyTo(Array array, int index) { m_List.CopyTo(array, index); }
		public IEnumerator GetEnumerator() { return m_List.GetEnumerator(); }
	}

	/// <summary>What an update error handler does with the row's data.</summary>
	public enum BdpOnErrorData
	{
		AcceptServerValues, RestoreData, KeepChanges
	}

	/// <summary>How an update goes on after an error.</summary>
	public enum BdpOnErrorProcess
	{
		RaiseException, RetryWithKey, AcceptDataChanges, OnExceptionProcess, Skip,
		/// <summary>
		/// An alias: BreakCurrentError has the same value as OnExceptionProcess, 3, so the two
		/// can't be told apart.
		/// </summary>
		BreakCurrentError = OnExceptionProcess
	}

	/// <summary>An error of an update: the row, the server's current values and the message.</summary>
	public class BdpUpdateErrorEventArgs : EventArgs
	{
		private DataTable m_ServerTable;
		private DataRow m_Row;
		private string m_Message;
		/// <summary>
		/// A handler that changes nothing leaves KeepChanges and RaiseException in place.
		/// </summary>
		private BdpOnErrorData m_OnErrorData = BdpOnErrorData.KeepChanges;
		private BdpOnErrorProcess m_OnErrorProcess = BdpOnErrorProcess.RaiseException;

		public BdpUpdateErrorEventArgs(DataTable serverTable, DataRow row, string message)
		{
			m_ServerTable = serverTable;
			m_Row = row;
			m_Message = message;
		}

		public DataTable ServerTable { get { return m_ServerTable; } }
		public DataRow Row { get { return m_Row; } }
		public string Message { get { return m_Message; } }
		public BdpOnErrorData OnErrorData { get { return m_OnErrorData; } set { m_OnErrorData = value; } }
		public BdpOnErrorProcess OnErrorProcess { get { return m_OnErrorProcess; } set { m_OnErrorProcess = value; } }
	}
}
