/*
 * Describes table columns and declares the abstract row contract that table storage is built on. A
 * TDBXColumnDescriptor holds a column's name, caption, numeric type code, data size and hidden
 * flag, and when no size is given its constructors derive one from the type code. TDBXRowStorage
 * declares ordinal-indexed getters and setters for each value type, null-state queries, and
 * column-to-column copy and compare. It exposes its column descriptors, metadata collection name
 * and index, and original row through properties that forward to protected abstract methods. Both
 * classes forward a fixed set of object helpers to TObjectHelper.
 */
using System;
using System.ComponentModel;
using Elrevia.Delphi;
using System.Reflection;
using System.Runtime.InteropServices;

namespace ZaldeTix
{
	[TUnitName("ZaldeTix.DBXTableStorage")]
	public partial class TDBXColumnDescriptor
	{
		/// <summary>
		/// Numeric column type code that DefaultDataSize maps to a size; changing it later through
		/// ColumnType leaves FDataSize as it was.
		/// </summary>
		internal int FColumnType;
		/// <summary>
		/// Zero when the type code has no default in DefaultDataSize and no size was passed in.
		/// </summary>
		internal int FDataSize;
		internal string FColumnName;
		internal string FColumnCaption;
		/// <summary>
		/// Only the four-argument constructor, the copy constructor and the Hidden setter assign
		/// this; otherwise it stays false.
		/// </summary>
		internal bool FHidden;
		
		/// <summary>
		/// Default size that DefaultDataSize returns for type code 1; the wide default below is
		/// what it returns for code 26.
		/// </summary>
		internal const byte DefaultAnsiDataSize = 128;
		internal const ushort DefaultWideDataSize = 256;
		
		/// <summary>
		/// Derives the size from the type code, so ("ID", "Id", 6) gets DataSize 4 and Hidden stays
		/// false.
		/// </summary>
		public TDBXColumnDescriptor([In] string ColumnName, [In] string ColumnCaption, [In] int ColumnType)
		{
			FColumnName = ColumnName;
			FColumnCaption = ColumnCaption;
			FColumnType = ColumnType;
			FDataSize = DefaultDataSize(ColumnType);
		}
		
		/// <summary>
		/// Same as the three-argument form plus the hidden flag; for example, type code 26 gives
		/// DataSize 256.
		/// </summary>
		public TDBXColumnDescriptor([In] string ColumnName, [In] string ColumnCaption, [In] int ColumnType, [In] bool Hidden)
		{
			FColumnName = ColumnName;
			FColumnCaption = ColumnCaption;
			FColumnType = ColumnType;
			FHidden = Hidden;
			FDataSize = DefaultDataSize(ColumnType);
		}
		
		/// <summary>
		/// Uses the name as the caption and takes the size as given, with no call to
		/// DefaultDataSize, so a size of 0 stays 0; Hidden stays false.
		/// </summary>
		public TDBXColumnDescriptor([In] string ColumnName, [In] int ColumnType, [In] int DataSize)
		{
			FColumnName = ColumnName;
			FColumnCaption = ColumnName;
			FColumnType = ColumnType;
			FDataSize = DataSize;
		}
		
		/// <summary>
		/// Copies all five fields one by one; a null Descriptor throws NullReferenceException on
		/// the first field read.
		/// </summary>
		public TDBXColumnDescriptor(TDBXColumnDescriptor Descriptor)
		{
			FColumnName = Descriptor.FColumnName;
			FColumnCaption = Descriptor.FColumnCaption;
			FColumnType = Descriptor.FColumnType;
			FDataSize = Descriptor.FDataSize;
			FHidden = Descriptor.FHidden;
		}
		
		/// <summary>
		/// Leaves name and caption null, type code and size 0, and Hidden false until the
		/// properties are set.
		/// </summary>
		public TDBXColumnDescriptor()
		{
		}
		
		/// <summary>
		/// Reads only its argument and no instance state; codes 4 and 28 give 1, 5 gives 2, 6 gives
		/// 4, 18 gives 8, 26 gives 256 and 1 gives 128.
		/// </summary>
		internal int DefaultDataSize(int ColumnType)
		{
			int Result;
			switch (ColumnType)
			{
				case 4: 
				case 28: 
					Result = 1;
					break;
				case 5: 
					Result = 2;
					break;
				case 6: 
					Result = 4;
					break;
				case 18: 
					Result = 8;
					break;
				case 26: 
					Result = DefaultWideDataSize;
					break;
				case 1: 
					Result = DefaultAnsiDataSize;
					break;
				// Every other code, negative ones included, gets size 0; such columns need the
				// constructor that takes DataSize, or DataSize set afterward.
				default: 
					Result = 0;
					break;
			}
			return Result;
		}
		
		/// <summary>
		/// Browsable(false) keeps it out of designer property grids. Setting a new code does not
		/// recompute DataSize: a column built with code 6 keeps size 4 after ColumnType is set to
		/// 26.
		/// </summary>
		[Browsable(false)]
		public int ColumnType
		{
			get
			{
				int Result = FColumnType;
				return Result;
			}
			
			set
			{
				FColumnType = value;
			}
		}

		/// <summary>
		/// The setter stores any value as given, with no check against ColumnType.
		/// </summary>
		[Browsable(false)]
		public int DataSize
		{
			get
			{
				int Result = FDataSize;
				return Result;
			}
			
			set
			{
				FDataSize = value;
			}
		}
		
		[Browsable(false)]
		public string ColumnCaption
		{
			get
			{
				string Result = FColumnCaption;
				return Result;
			}
			
			set
			{
				FColumnCaption = value;
			}
		}

		[Browsable(false)]
		public string ColumnName
		{
			get
			{
				string Result = FColumnName;
				return Result;
			}
			
			set
			{
				FColumnName = value;
			}
		}
		
		[Browsable(false)]
		public bool Hidden
		{
			get
			{
				bool Result = FHidden;
				return Result;
			}
			
			set
			{
				FHidden = value;
			}
		}
		
		/// <summary>
		/// Forwarded to TObjectHelper, like the class-level members below.
		/// </summary>
		public void Free()
		{
			TObjectHelper.Free(this);
		}
			
		[return: TAliasType(typeof(ClassReference))]
		public ClassReference ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		
		/// <summary>
		/// Each static class-level member casts its MetaClass argument to ClassReference and hands
		/// it, with any other argument, to the matching TObjectHelper method.
		/// </summary>
		[TMethod(4u)]
		public static string ClassName(TDBXColumnDescriptor.MetaClass Self)
		{
			return TObjectHelper.ClassName((ClassReference)Self);
		}
		
		[TMethod(4u)]
		public static bool ClassNameIs(TDBXColumnDescriptor.MetaClass Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs((ClassReference)Self, Name);
		}
		
		[TMethod(4u)]
		[return: TAliasType(typeof(ClassReference))]
		public static ClassReference ClassParent(TDBXColumnDescriptor.MetaClass Self)
		{
			return TObjectHelper.ClassParent((ClassReference)Self);
		}
		
		[TMethod(4u)]
		public static Type ClassInfo(TDBXColumnDescriptor.MetaClass Self)
		{
			return TObjectHelper.ClassInfo((ClassReference)Self);
		}
		
		[TMethod(4u)]
		public static bool InheritsFrom(TDBXColumnDescriptor.MetaClass Self, ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom((ClassReference)Self, AClass);
		}
		
		[TMethod(4u)]
		public static MemberInfo MethodAddress(TDBXColumnDescriptor.MetaClass Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress((ClassReference)Self, AName);
		}
		
		[TMethod(4u)]
		public static string MethodName(TDBXColumnDescriptor.MetaClass Self, MemberInfo ACode)
		{
			return TObjectHelper.MethodName((ClassReference)Self, ACode);
		}
		
		/// <summary>
		/// FieldAddress and Dispatch pass the instance itself rather than its class.
		/// </summary>
		public object FieldAddress([In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
	}

	[TUnitName("ZaldeTix.DBXTableStorage")]
	public abstract partial class TDBXRowStorage
	{
		/// <summary>
		/// Takes no arguments and sets no state; columns and values are left to subclasses.
		/// </summary>
		public TDBXRowStorage()
		{
		}
		
		public abstract TDBXColumnDescriptor[] CopyColumns();
		/// <summary>
		/// Values are addressed by a column ordinal, and this maps a column name to that ordinal.
		/// </summary>
		public abstract int FindOrdinal([In] string ColumnName);
		/// <summary>
		/// CopyTo and EqualTo pair a column of this row with a column of another storage, so the
		/// two ordinals can differ, for example ordinal 0 here against ordinal 2 of Target.
		/// </summary>
		public abstract void CopyTo([In] int Ordinal, [In] TDBXRowStorage Target, [In] int TargetOrdinal);
		public abstract bool EqualTo([In] int Ordinal, [In] TDBXRowStorage Target, [In] int TargetOrdinal);
		/// <summary>
		/// Most value types get four members: a getter, a getter with a fallback value, a GetAs
		/// variant and a setter. Unsigned bytes are carried in a short, and decimal, timestamp and
		/// stream values are carried as object.
		/// </summary>
		public abstract short GetUnsignedByte(int Ordinal);
		public abstract short GetUnsignedByte(int Ordinal, short DefaultValue);
		public abstract short GetAsUnsignedByte(int Ordinal);
		public abstract void SetUnsignedByte(int Ordinal, short Value);
		public abstract byte GetByte(int Ordinal);
		public abstract byte GetByte(int Ordinal, byte DefaultValue);
		public abstract byte GetAsByte(int Ordinal);
		public abstract void SetByte(int Ordinal, byte Value);
		public abstract short GetInt16(int Ordinal);
		public abstract short GetInt16(int Ordinal, short DefaultValue);
		public abstract short GetAsInt16(int Ordinal);
		public abstract void SetInt16(int Ordinal, short Value);
		public abstract int GetInt32(int Ordinal);
		public abstract int GetInt32(int Ordinal, int DefaultValue);
		public abstract int GetAsInt32(int Ordinal);
		public abstract void SetInt32(int Ordinal, int Value);
		public abstract long GetInt64(int Ordinal);
		public abstract long GetInt64(int Ordinal, long DefaultValue);
		public abstract long GetAsInt64(int Ordinal);
		public abstract void SetInt64(int Ordinal, long Value);
		public abstract bool GetBoolean(int Ordinal);
		public abstract bool GetBoolean(int Ordinal, bool DefaultValue);
		public abstract bool GetAsBoolean(int Ordinal);
		public abstract void SetBoolean(int Ordinal, bool Value);
		public abstract float GetFloat(int Ordinal);
		public abstract float GetFloat(int Ordinal, float DefaultValue);
		public abstract float GetAsFloat(int Ordinal);
		public abstract void SetFloat(int Ordinal, float Value);
		public abstract double GetDouble(int Ordinal);
		public abstract double GetDouble(int Ordinal, double DefaultValue);
		public abstract double GetAsDouble(int Ordinal);
		public abstract void SetDouble(int Ordinal, double Value);
		public abstract string GetString(int Ordinal);
		public abstract string GetString(int Ordinal, [In] string DefaultValue);
		public abstract string GetAsString(int Ordinal);
		public abstract void SetString(int Ordinal, [In] string Value);
		public abstract object GetDecimal(int Ordinal);
		public abstract object GetDecimal(int Ordinal, object DefaultValue);
		public abstract object GetAsDecimal(int Ordinal);
		public abstract void SetDecimal(int Ordinal, object Value);
		/// <summary>
		/// Timestamp, stream and byte-array values have no overload with a fallback value, and
		/// object values have no GetAs variant.
		/// </summary>
		public abstract object GetTimestamp(int Ordinal);
		public abstract object GetAsTimestamp(int Ordinal);
		public abstract void SetTimestamp(int Ordinal, object Value);
		public abstract object GetStream(int Ordinal);
		public abstract object GetAsStream(int Ordinal);
		public abstract void SetStream(int Ordinal, object Value);
		public abstract byte[] GetByteArray(int Ordinal);
		public abstract byte[] GetAsByteArray(int Ordinal);
		public abstract void SetByteArray(int Ordinal, byte[] Value);
		public abstract object GetObject(int Ordinal);
		public abstract object GetObject(int Ordinal, object DefaultValue);
		public abstract void SetObject(int Ordinal, object Value);
		/// <summary>
		/// Null state comes in an assigned and an unassigned form, each with its own query; SetNull
		/// and the protected setters below change it.
		/// </summary>
		public abstract bool IsNull(int Ordinal);
		public abstract void SetNull(int Ordinal);
		public abstract bool IsAssignedNull(int Ordinal);
		public abstract bool IsUnassignedNull(int Ordinal);
		/// <summary>
		/// Protected hooks behind the public properties that follow; subclasses implement these,
		/// not the properties.
		/// </summary>
		protected internal abstract TDBXColumnDescriptor[] GetColumns();
		protected internal abstract void SetColumns([In] TDBXColumnDescriptor[] Columns);
		protected internal abstract string GetMetaDataCollectionName();
		protected internal abstract int GetMetaDataCollectionIndex();
		protected internal abstract TDBXRowStorage GetOriginalRow();
		protected internal abstract void SetAssignedNull(int Ordinal);
		protected internal abstract void SetUnassignedNull(int Ordinal);
		
		/// <summary>
		/// Both accessors forward to the protected hooks, so the subclass decides what happens to
		/// the array that is set or returned.
		/// </summary>
		[Browsable(false)]
		public TDBXColumnDescriptor[] Columns
		{
			get
			{
				TDBXColumnDescriptor[] Result = GetColumns();
				return Result;
			}
			
			[param: In]
			set
			{
				SetColumns(value);
			}
		}
		
		/// <summary>
		/// Read-only; forwards to its hook, as the two read-only properties below do.
		/// </summary>
		[Browsable(false)]
		public string MetaDataCollectionName
		{
			get
			{
				string Result = GetMetaDataCollectionName();
				return Result;
			}
		}
		
		[Browsable(false)]
		public int MetaDataCollectionIndex
		{
			get
			{
				int Result = GetMetaDataCollectionIndex();
				return Result;
			}
		}
		
		[Browsable(false)]
		public TDBXRowStorage OriginalRow
		{
			get
			{
				TDBXRowStorage Result = GetOriginalRow();
				return Result;
			}
		}
		
		/// <summary>
		/// Write-only, and the assigned value is an ordinal, not a flag: row.AssignedNull = 3 calls
		/// SetAssignedNull(3) for column 3.
		/// </summary>
		[Browsable(false)]
		public int AssignedNull
		{
			set
			{
				SetAssignedNull(value);
			}
		}
		
		/// <summary>
		/// Write-only like AssignedNull; assigning an ordinal calls SetUnassignedNull for that
		/// column.
		/// </summary>
		[Browsable(false)]
		public int UnassignedNull
		{
			set
			{
				SetUnassignedNull(value);
			}
		}
		
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		
		[return: TAliasType(typeof(ClassReference))]
		public ClassReference ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		
		/// <summary>
		/// Same MetaClass-to-ClassReference forwarding as in TDBXColumnDescriptor.
		/// </summary>
		[TMethod(4u)]
		public static string ClassName(TDBXRowStorage.MetaClass Self)
		{
			return TObjectHelper.ClassName((ClassReference)Self);
		}
		
		[TMethod(4u)]
		public static bool ClassNameIs(TDBXRowStorage.MetaClass Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs((ClassReference)Self, Name);
		}
		
		[TMethod(4u)]
		[return: TAliasType(typeof(ClassReference))]
		public static ClassReference ClassParent(TDBXRowStorage.MetaClass Self)
		{
			return TObjectHelper.ClassParent((ClassReference)Self);
		}
		
		[TMethod(4u)]
		public static Type ClassInfo(TDBXRowStorage.MetaClass Self)
		{
			return TObjectHelper.ClassInfo((ClassReference)Self);
		}
		
		[TMethod(4u)]
		public static bool InheritsFrom(TDBXRowStorage.MetaClass Self, ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom((ClassReference)Self, AClass);
		}
		
		[TMethod(4u)]
		public static MemberInfo MethodAddress(TDBXRowStorage.MetaClass Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress((ClassReference)Self, AName);
		}
		
		[TMethod(4u)]
		public static string MethodName(TDBXRowStorage.MetaClass Self, MemberInfo ACode)
		{
			return TObjectHelper.MethodName((ClassReference)Self, ACode);
		}
		
		public object FieldAddress([In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
	}
}
