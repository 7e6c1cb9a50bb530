/*
 * Converts DBX values, value-type metadata, readers and byte streams to JSON and back. TableToJSON
 * walks a reader row by row and calls DBXToJSON for each cell. DBXToJSON in turn calls TableToJSON
 * for nested tables and StreamToJSON for blobs. JSONToDBX picks a branch first by the JSON node's
 * class and then by the target data type, and writes the result into a writable value. TParams
 * carries the target, the input node and the node to free at the end, and SetObject or the table
 * branch clear DataToFree when the value takes over the node. The remaining members forward to
 * TObjectHelper.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using ZaldeTix.Units;
using Elrevia.Delphi;
using TClass = Elrevia.Delphi.ClassReference;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;

namespace ZaldeTix
{
	[TUnitNameAttribute("ZaldeTix.DBXJSONCommon")]
	public partial class TDBXJSONTools
	{
		/// <summary>
		/// Compared with the target value type's SubType in JSONToDBX; on a match, a JSON object is
		/// stored as a clone instead of going through SetObject.
		/// </summary>
		private const int JsonValueSubType = 40;

		/// <summary>
		/// Shared state for one JSONToDBX call, passed by ref to SetObject so that it can clear
		/// DataToFree.
		/// </summary>
		private struct TParams
		{
			public TDBXWritableValue Value;
			public TJSONValue Data;
			/// <summary>
			/// The node JSONToDBX frees on a normal exit, or null once the target value or a reader
			/// has taken it over.
			/// </summary>
			public TJSONValue DataToFree;
		}

		/// <summary>
		/// Writes the 13 metadata fields in a fixed positional order that JSONToValueType reads
		/// back by index, so the two methods must change together. Hidden becomes true for any
		/// nonzero value, and Size and Precision are written as doubles.
		/// </summary>
		public static TJSONArray ValueTypeToJSON([In] TDBXValueType DataType)
		{
			return new TJSONArray()
				.Add(DataType.Name)
				.Add(DataType.DataType)
				.Add(DataType.Ordinal)
				.Add(DataType.SubType)
				.Add(DataType.Scale)
				.Add((double)DataType.Size)
				.Add((double)DataType.Precision)
				.Add(DataType.ChildPosition)
				.Add(DataType.Nullable)
				.Add((int)DataType.Hidden != 0)
				.Add(DataType.ParameterDirection)
				.Add(DataType.ValueParameter)
				.Add(DataType.Literal);
		}

		/// <summary>
		/// Reads indexes 0 to 12 in the order ValueTypeToJSON writes them. Each flag is true only
		/// when its node is TJSONTrue, so any other node reads as false, and a true Hidden is
		/// stored as -1.
		/// </summary>
		public static TDBXValueType JSONToValueType([In] TJSONArray JsonArray)
		{
			return new TDBXValueType
			{
				Name = (JsonArray.Get(0) as TJSONString).Value(),
				DataType = (JsonArray.Get(1) as TJSONNumber).AsInt,
				Ordinal = (JsonArray.Get(2) as TJSONNumber).AsInt,
				SubType = (JsonArray.Get(3) as TJSONNumber).AsInt,
				Scale = (JsonArray.Get(4) as TJSONNumber).AsInt,
				Size = (JsonArray.Get(5) as TJSONNumber).AsInt,
				Precision = (JsonArray.Get(6) as TJSONNumber).AsInt,
				ChildPosition = (JsonArray.Get(7) as TJSONNumber).AsInt,
				Nullable = JsonArray.Get(8) is TJSONTrue,
				Hidden = (LongBool)(JsonArray.Get(9) is TJSONTrue ? -1 : 0),
				ParameterDirection = (JsonArray.Get(10) as TJSONNumber).AsInt,
				ValueParameter = JsonArray.Get(11) is TJSONTrue,
				Literal = JsonArray.Get(12) is TJSONTrue,
			};
		}

		/// <summary>
		/// Builds an object with a "table" array of column metadata plus one value array per
		/// column, keyed by column name. A null reader gives an empty object.
		/// </summary>
		public static TJSONObject TableToJSON([In] TDBXReader Value, [In] int RowCount, [In] bool IsLocalConnection)
		{
			TJSONObject result;
			if (Value == null)
			{
				result = new TJSONObject();
			}
			else
			{
				var json = new TJSONObject();
				var columnCount = Value.ColumnCount;
				// A negative column count becomes a zero-length array, so no column is processed.
				var jsonColumnValues = new TJSONArray[columnCount < 0 ? 0 : columnCount];
				var jsonColumns = new TJSONArray();
				json.AddPair("table", jsonColumns);
				var addColumn = true;
				// Next() runs before the row limit is checked. With RowCount 2: i=2 reads row 1,
				// i=1 reads row 2, then at i=0 Next() is still called before i > 0 stops the loop.
				for (var i = RowCount; Value.Next() && i > 0; --i)
				{
					for (var j = 0; j < columnCount; ++j)
					{
						// Column arrays and metadata are created only while the first row is
						// processed. A reader with no rows therefore yields just an empty "table"
						// array.
						if (addColumn)
						{
							jsonColumnValues[j] = new TJSONArray();
							json.AddPair(((TDBXValueList)Value)[j].Name, jsonColumnValues[j]);
							jsonColumns.AddElement(ValueTypeToJSON(((TDBXValueList)Value)[j]));
						}
						var jsonDbxValue = DBXToJSON(Value[j], ((TDBXValueList)Value)[j].DataType, IsLocalConnection);
						jsonColumnValues[j].AddElement(jsonDbxValue);
					}
					addColumn = false;
				}
				// The reader is always closed here, but it is freed only for a local connection.
				Value.Close();
				if (IsLocalConnection)
				{
					Value.Free();
				}
				result = json;
			}
			return result;
		}

		/// <summary>
		/// A null value gives null, not a JSON null node, while a value holding SQL null gives
		/// TJSONNull.
		/// </summary>
		public static TJSONValue DBXToJSON([In] TDBXValue Value, [In] int DataType, [In] bool IsLocalConnection)
		{
			TJSONValue result;
			if (Value == null)
			{
				result = null;
			}
			else if (Value.IsNull())
			{
				result = new TJSONNull();
			}
			else
			{
				switch (DataType)
				{
					case TDBXDataTypes.JsonValueType:
						result = Value.GetJSONValue(false);
						break;
					// These types pass through AsDouble, so every one of them becomes a
					// double-based JSON number.
					case TDBXDataTypes.Int16Type:
					case TDBXDataTypes.Int32Type:
					case TDBXDataTypes.DoubleType:
					case TDBXDataTypes.BcdType:
					case TDBXDataTypes.UInt16Type:
					case TDBXDataTypes.UInt32Type:
					case TDBXDataTypes.CurrencyType:
					case TDBXDataTypes.Int8Type:
						result = new TJSONNumber(Value.AsDouble);
						break;
					// The 64-bit types go through AsInt64 rather than double, which keeps integers
					// above 2^53 exact.
					case TDBXDataTypes.Int64Type:
					case TDBXDataTypes.UInt64Type:
						result = new TJSONNumber(Value.AsInt64);
						break;
					case TDBXDataTypes.SingleType:
						result = new TJSONNumber((double)Value.AsSingle);
						break;
					case TDBXDataTypes.UInt8Type:
						result = new TJSONNumber((int)Value.AsUInt8);
						break;
					case TDBXDataTypes.BooleanType:
						if (Value.GetBoolean())
						{
							result = new TJSONTrue();
						}
						else
						{
							result = new TJSONFalse();
						}
						break;
					case TDBXDataTypes.AnsiStringType:
					case TDBXDataTypes.DateType:
					case TDBXDataTypes.TimeType:
					case TDBXDataTypes.DateTimeType:
					case TDBXDataTypes.TimeStampType:
					case TDBXDataTypes.WideStringType:
						result = new TJSONString(Value.AsString);
						break;
					case TDBXDataTypes.TableType:
						if (IsLocalConnection)
						{
							// A nested table has no row limit, and only the local case passes
							// false to GetDBXReader.
							result = TableToJSON(Value.GetDBXReader(false), int.MaxValue, IsLocalConnection);
						}
						else
						{
							result = TableToJSON(Value.GetDBXReader(), int.MaxValue, IsLocalConnection);
						}
						break;
					case TDBXDataTypes.BlobType:
					case TDBXDataTypes.BinaryBlobType:
						// Serializes the whole blob stream from offset 0 as an array of byte
						// numbers.
						result = StreamToJSON(Value.GetStream(true), 0, int.MaxValue);
						break;
					case TDBXDataTypes.UnknownType:
					default:
						// Unknown and unlisted types raise an error that names the data type.
						throw new TDBXError(0, SysUtils.Format(DBXCommonResStrs.SNoConversionToJSON, new object[] { TDBXValueType.DataTypeName(DataType) }));
				}
			}
			return result;
		}

		/// <summary>
		/// When OwnsJSONValue is true, Data is freed after conversion unless a branch hands it to
		/// the value or to a table reader.
		/// </summary>
		public static void JSONToDBX([In] TJSONValue Data, [In] TDBXWritableValue Value, [In] int DataType, [In] bool IsLocalConnection, [In] [DefaultParameterValue(false)] bool OwnsJSONValue)
		{
			TParams LParams = new TParams
			{
				Value = Value,
				Data = Data,
				DataToFree = OwnsJSONValue ? Data : null,
			};
			if (LParams.Data == null)
			{
				LParams.Value.SetNull();
			}
			else if (LParams.Data is TJSONNull)
			{
				// A JSON null becomes a stored object only for JSON targets and SQL null for every
				// other type.
				if (DataType == TDBXDataTypes.JsonValueType)
				{
					SetObject(ref LParams);
				}
				else
				{
					LParams.Value.SetNull();
				}
			}
			else if (LParams.Data is TJSONNumber)
			{
				switch (DataType)
				{
					case TDBXDataTypes.AnsiStringType:
					case TDBXDataTypes.Int16Type:
					case TDBXDataTypes.Int32Type:
					case TDBXDataTypes.UInt16Type:
					case TDBXDataTypes.UInt32Type:
					case TDBXDataTypes.Int64Type:
					case TDBXDataTypes.UInt64Type:
					case TDBXDataTypes.TimeStampType:
					case TDBXDataTypes.WideStringType:
					case TDBXDataTypes.Int8Type:
					case TDBXDataTypes.UInt8Type:
						// Integer, string and timestamp targets receive the number's text and
						// leave parsing to the value.
						LParams.Value.AsString = (LParams.Data as TJSONNumber).Value();
						break;
					case TDBXDataTypes.DoubleType:
					case TDBXDataTypes.BcdType:
					case TDBXDataTypes.CurrencyType:
					case TDBXDataTypes.SingleType:
						LParams.Value.AsDouble = (LParams.Data as TJSONNumber).AsDouble;
						break;
					case TDBXDataTypes.BooleanType:
						// Only a number whose AsInt is exactly 1 gives true, so 2 or 0 both give
						// false.
						LParams.Value.AsBoolean = (LParams.Data as TJSONNumber).AsInt == 1;
						break;
					case TDBXDataTypes.JsonValueType:
						SetObject(ref LParams);
						break;
					default:
						throw new TDBXError(0, SysUtils.Format(DBXCommonResStrs.SNoConversionToDBX, new object[] { LParams.Data.ToString(), TDBXValueType.DataTypeName(DataType) }));
				}
			}
			else if (LParams.Data is TJSONString)
			{
				switch (DataType)
				{
					case TDBXDataTypes.AnsiStringType:
						// The text is encoded with Encoding.Default before it is stored as an
						// AnsiString.
						LParams.Value.SetAnsiString(new AnsiString
						{
							Data = System.Text.Encoding.Default.GetBytes((LParams.Data as TJSONString).Value()),
						});
						break;
					case TDBXDataTypes.DateType:
					case TDBXDataTypes.TimeType:
					case TDBXDataTypes.DateTimeType:
					case TDBXDataTypes.TimeStampType:
					case TDBXDataTypes.WideStringType:
						LParams.Value.AsString = (LParams.Data as TJSONString).Value();
						break;
					case TDBXDataTypes.Int16Type:
					case TDBXDataTypes.Int32Type:
					case TDBXDataTypes.DoubleType:
					case TDBXDataTypes.BcdType:
					case TDBXDataTypes.UInt16Type:
					case TDBXDataTypes.UInt32Type:
					case TDBXDataTypes.Int64Type:
					case TDBXDataTypes.CurrencyType:
					case TDBXDataTypes.SingleType:
					case TDBXDataTypes.Int8Type:
						// Boolean text becomes 1 or 0. Otherwise floating types parse the text
						// with JsonToFloat, while integer types receive it as a string.
						if (TDBXPlatform.IsBoolean((LParams.Data as TJSONString).Value()))
						{
							var LBool = SysUtils.StrToBool((LParams.Data as TJSONString).Value(), false);
							if (LBool)
							{
								LParams.Value.AsDouble = 1;
							}
							else
							{
								LParams.Value.AsDouble = 0;
							}
						}
						else if (DataType == TDBXDataTypes.DoubleType || DataType == TDBXDataTypes.BcdType || DataType == TDBXDataTypes.CurrencyType || DataType == TDBXDataTypes.SingleType)
						{
							LParams.Value.AsDouble = TDBXPlatform.JsonToFloat((LParams.Data as TJSONString).Value());
						}
						else
						{
							LParams.Value.AsString = (LParams.Data as TJSONString).Value();
						}
						break;
					case TDBXDataTypes.BooleanType:
						LParams.Value.AsBoolean = SysUtils.StrToBool((LParams.Data as TJSONString).Value(), false);
						break;
					case TDBXDataTypes.UInt8Type:
						if (TDBXPlatform.IsBoolean((LParams.Data as TJSONString).Value()))
						{
							var LBool = SysUtils.StrToBool((LParams.Data as TJSONString).Value(), false);
							if (LBool)
							{
								LParams.Value.AsUInt8 = 1;
							}
							else
							{
								LParams.Value.AsUInt8 = 0;
							}
						}
						else
						{
							// The int is cast to byte unchecked, so "300" becomes 300 - 256 = 44.
							LParams.Value.AsUInt8 = (byte)SysUtils.StrToInt((LParams.Data as TJSONString).Value());
						}
						break;
					case TDBXDataTypes.JsonValueType:
						SetObject(ref LParams);
						break;
					case TDBXDataTypes.UnknownType:
					default:
						throw new TDBXError(0, SysUtils.Format(DBXCommonResStrs.SNoConversionToDBX, new object[] { LParams.Data.ToString(), TDBXValueType.DataTypeName(DataType) }));
				}
			}
			else if (LParams.Data is TJSONTrue || LParams.Data is TJSONFalse)
			{
				// True and false map to 1 and 0 for numeric, UInt8 and timestamp targets, and to
				// BoolToStr text for string targets.
				var LTrue = LParams.Data is TJSONTrue;
				int LValue;
				if (LTrue)
				{
					LValue = 1;
				}
				else
				{
					LValue = 0;
				}
				switch (DataType)
				{
					case TDBXDataTypes.BooleanType:
						LParams.Value.AsBoolean = LTrue;
						break;
					case TDBXDataTypes.Int16Type:
					case TDBXDataTypes.Int32Type:
					case TDBXDataTypes.DoubleType:
					case TDBXDataTypes.BcdType:
					case TDBXDataTypes.UInt16Type:
					case TDBXDataTypes.UInt32Type:
					case TDBXDataTypes.Int64Type:
					case TDBXDataTypes.UInt64Type:
					case TDBXDataTypes.CurrencyType:
					case TDBXDataTypes.SingleType:
					case TDBXDataTypes.Int8Type:
						LParams.Value.AsDouble = LValue;
						break;
					case TDBXDataTypes.UInt8Type:
						LParams.Value.AsUInt8 = (byte)LValue;
						break;
					case TDBXDataTypes.TimeStampType:
						// A timestamp receives the DateTime value 1 or 0.
						LParams.Value.AsDateTime = LValue;
						break;
					case TDBXDataTypes.AnsiStringType:
						LParams.Value.SetAnsiString(new AnsiString
						{
							Data = System.Text.Encoding.Default.GetBytes(SysUtils.BoolToStr(LTrue, false)),
						});
						break;
					case TDBXDataTypes.WideStringType:
						LParams.Value.SetWideString(SysUtils.BoolToStr(LTrue, false));
						break;
					case TDBXDataTypes.JsonValueType:
						SetObject(ref LParams);
						break;
					default:
						throw new TDBXError(0, SysUtils.Format(DBXCommonResStrs.SNoConversionToDBX, new object[] { LParams.Data.ToString(), TDBXValueType.DataTypeName(DataType) }));
				}
			}
			else if (LParams.Data is TJSONObject)
			{
				switch (DataType)
				{
					case TDBXDataTypes.TableType:
						// The table reader wraps the object and receives OwnsJSONValue, so
						// DataToFree is cleared to keep this method from freeing the node as well.
						LParams.Value.SetDBXReader(new TDBXJSONTableReader(null, LParams.Data as TJSONObject, OwnsJSONValue), true);
						LParams.DataToFree = null;
						break;
					case TDBXDataTypes.JsonValueType:
						if (LParams.Value.ValueType.SubType == JsonValueSubType)
						{
							// The value stores a clone and owns it only for a non-local
							// connection. The original node still follows the DataToFree rule.
							LParams.Value.SetObjectValue(LParams.Data.Clone() as TJSONValue, IsLocalConnection == false);
						}
						else
						{
							SetObject(ref LParams);
						}
						break;
					default:
						throw new TDBXError(0, SysUtils.Format(DBXCommonResStrs.SNoConversionToDBX, new object[] { LParams.Data.ToString(), TDBXValueType.DataTypeName(DataType) }));
				}
			}
			else if (LParams.Data is TJSONArray)
			{
				switch (DataType)
				{
					case TDBXDataTypes.BlobType:
					case TDBXDataTypes.BinaryBlobType:
						// The byte stream is owned by the value only when the connection is not
						// local.
						LParams.Value.SetStream(JSONToStream(LParams.Data as TJSONArray), IsLocalConnection == false);
						break;
					case TDBXDataTypes.JsonValueType:
						SetObject(ref LParams);
						break;
					default:
						throw new TDBXError(0, SysUtils.Format(DBXCommonResStrs.SNoConversionToDBX, new object[] { LParams.Data.ToString(), TDBXValueType.DataTypeName(DataType) }));
				}
			}
			else
			{
				// Any other node class cannot be converted and raises an error.
				throw new TDBXError(0, SysUtils.Format(DBXCommonResStrs.SNoJSONConversion, new object[] { LParams.Data.ToString() }));
			}
			// Runs only on a normal exit, and frees the input only if no branch took it over.
			if (LParams.DataToFree != null)
			{
				LParams.DataToFree.Free();
			}
		}

		/// <summary>
		/// Reads one byte at a time from the stream's current position and skips the first Offset
		/// bytes. It then appends up to ByteCount bytes and stops early at end of stream. With
		/// Offset 2, ByteCount 3 and a 10-byte stream, bytes 2, 3 and 4 are added after five reads.
		/// A null stream gives an empty array.
		/// </summary>
		public static TJSONArray StreamToJSON([In] TStream Stream, [In] int Offset, [In] int ByteCount)
		{
			TJSONArray result;
			var OutputJSON = new TJSONArray();
			if (Stream == null)
			{
				result = OutputJSON;
			}
			else
			{
				var ByteData = new byte[1];
				var PositionInStream = 0;
				var BytesAdded = 0;
				while (BytesAdded < ByteCount)
				{
					try
					{
						if (Stream.Read(ref ByteData[0], 1) > 0)
						{
							if (PositionInStream >= Offset)
							{
								OutputJSON.Add((int)ByteData[0]);
								++BytesAdded;
							}
						}
						else
						{
							break;
						}
					}
					catch (System.Exception E)
					{
						// Read failures are rethrown as TDBXError, with the original exception
						// kept as the inner exception.
						throw new TDBXError(0, E.Message, E);
					}
					++PositionInStream;
				}
				result = OutputJSON;
			}
			return result;
		}

		/// <summary>
		/// Every element must be a number from 0 to 255 or a TDBXError is raised. For example, [72,
		/// 256] fails at index 1. An empty array gives an empty stream.
		/// </summary>
		public static TStream JSONToStream([In] TJSONArray Data)
		{
			var OutputBytes = new byte[Data.Size()];
			for (var i = 0; i < Data.Size(); ++i)
			{
				if (Data.Get(i) is TJSONNumber)
				{
					var num = Data.Get(i) as TJSONNumber;
					var Number = num.AsInt;
					if (Number >= 0 && Number <= 255)
					{
						OutputBytes[i] = (byte)Number;
					}
					else
					{
						throw new TDBXError(0, DBXCommonResStrs.SInvalidJsonStream);
					}
				}
				else
				{
					throw new TDBXError(0, DBXCommonResStrs.SInvalidJsonStream);
				}
			}
			return new TBytesStream(OutputBytes);
		}

		/// <summary>
		/// This and the following members forward to TObjectHelper. The static ones cast the Meta
		/// argument to TClass first.
		/// </summary>
		public void Free()
		{
			TObjectHelper.Free(this);
		}

		[return: TAliasTypeAttribute(typeof(TClass))]
		public TClass ClassType()
		{
			return TObjectHelper.ClassType(this);
		}

		public static string ClassName(Meta Self)
		{
			return TObjectHelper.ClassName((TClass)Self);
		}

		public static bool ClassNameIs(Meta Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs((TClass)Self, Name);
		}

		[return: TAliasTypeAttribute(typeof(TClass))]
		public static TClass ClassParent(Meta Self)
		{
			return TObjectHelper.ClassParent((TClass)Self);
		}

		public static Type ClassInfo(Meta Self)
		{
			return TObjectHelper.ClassInfo((TClass)Self);
		}

		public static bool InheritsFrom(Meta Self, TClass AClass)
		{
			return TObjectHelper.InheritsFrom((TClass)Self, AClass);
		}

		public static MemberInfo MethodAddress(Meta Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress((TClass)Self, AName);
		}

		public static string MethodName(Meta Self, MemberInfo ACode)
		{
			return TObjectHelper.MethodName((TClass)Self, ACode);
		}

		public object FieldAddress([In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}

		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}

		/// <summary>
		/// Forces DBXJSONCommon's static constructor to run before this class is used.
		/// </summary>
		static TDBXJSONTools()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DBXJSONCommon).TypeHandle);
		}

		public TDBXJSONTools()
		{
		}

		/// <summary>
		/// When Data is the node scheduled for freeing, the value takes it over with ownership and
		/// DataToFree is cleared. Otherwise the node is stored without ownership and the caller
		/// keeps it.
		/// </summary>
		private static void SetObject([In] ref TParams LParams)
		{
			if (object.Equals(LParams.DataToFree, LParams.Data))
			{
				LParams.DataToFree = null;
				LParams.Value.SetObjectValue(LParams.Data, true);
			}
			else
			{
				LParams.Value.SetObjectValue(LParams.Data, false);
			}
		}
	}
}
