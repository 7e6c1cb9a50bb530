/*
 * Registers transport filter classes by id in a shared store, creates filter instances from those
 * ids, and defines a cipher filter and helpers for a five-byte packet header. RegisterFilter first
 * calls Instance(), whose constructor creates the static store FRegisteredFilters, so registration
 * must come before CreateFilter, UnregisterFilter or RegisteredFiltersId can use the store.
 * Removing the last id frees the factory, which drops both the store and the singleton, and the
 * next registration builds them again. TTransportCypherFilter builds a new TPC1Cypher for every
 * operation: its own key encrypts and the peer's key decrypts. TTransportFilterTools writes and
 * reads a header of one marker byte followed by a big-endian 32-bit length.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Classes;
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using Tclass_of_TObject = Elrevia.Delphi.ClassReference;
using TMemberKind = Elrevia.Vcl.TMethodKind;
namespace ZaldeTix
{
	[TUnitName("ZaldeTix.DBXTransport")]
	public partial class TTransportFilterFactory : IDisposable
	{
		/// <summary>
		/// Set by Dispose so that a second Dispose call does not free the store or clear the
		/// singleton again.
		/// </summary>
		protected internal bool Disposed_;
		/// <summary>
		/// Shared singleton: created on demand by Instance() and reset to null by Dispose.
		/// CreateFilter treats null as "nothing registered".
		/// </summary>
		internal static ZaldeTix.TTransportFilterFactory FSingleton;
		/// <summary>
		/// Static map from filter id to filter metaclass. It is replaced each time the constructor
		/// runs and set to null when Dispose frees it.
		/// </summary>
		internal static ZaldeTix.TDBXObjectStore FRegisteredFilters;
		public static ZaldeTix.TTransportFilterFactory Instance()
		{
			if (ZaldeTix.TTransportFilterFactory.FSingleton == null)
			{
				ZaldeTix.TTransportFilterFactory.FSingleton = new ZaldeTix.TTransportFilterFactory();
			}
			// The same object is returned until Dispose clears FSingleton; after that, the next
			// call builds a new factory, which also builds a new empty store.
			ZaldeTix.TTransportFilterFactory result = ZaldeTix.TTransportFilterFactory.FSingleton;
			return result;
		}
		public static ZaldeTix.TTransportFilter CreateFilter([In] string FilterId)
		{
			TFactoryObject.TMetaClass Data;
			ZaldeTix.TTransportFilter result;
			// With no singleton there is no store to search, so null is returned; this happens
			// before any registration and after the last id has been unregistered.
			if (ZaldeTix.TTransportFilterFactory.FSingleton == null)
			{
				result = null;
			}
			else
			{
				// The stored object is turned back into a class reference and narrowed to the
				// TFactoryObject metaclass. Anything that is not such a metaclass gives null and
				// leads to the null result below.
				Data = Elrevia.Delphi.Units.System.ToClassReference(ZaldeTix.TTransportFilterFactory.FRegisteredFilters[FilterId]) as TFactoryObject.TMetaClass;
				if (Data != null)
				{
					try
					{
						// The "as" casts give null rather than throwing when the created object is
						// not a TTransportFilter. CurrentException is cleared after a successful
						// creation.
						result = Data.Create() as ZaldeTix.TFactoryObject as ZaldeTix.TTransportFilter;
						Elrevia.Delphi.Units.System.CurrentException = null;
					}
					catch (Exception EClassCast)
					{
						// Any exception from construction is recorded briefly in CurrentException,
						// then cleared, and the caller gets null instead of the exception.
						Elrevia.Delphi.Units.System.CurrentException = EClassCast;
						Exception E = EClassCast;
						Elrevia.Delphi.Units.System.CurrentException = null;
						result = null;
					}
				}
				else
				{
					result = null;
				}
			}
			return result;
		}
		public static void RegisterFilter([In] string FilterId, [In] [TAliasType(typeof(TFactoryObject.TMetaClass))] TFactoryObject.TMetaClass FilterClass)
		{
			// Calling Instance() ensures that FRegisteredFilters exists before the assignment
			// below.
			ZaldeTix.TTransportFilterFactory Factory = ZaldeTix.TTransportFilterFactory.Instance();
			ZaldeTix.TTransportFilterFactory.FRegisteredFilters[FilterId] = FilterClass;
		}
		public static void RegisterFilter([In] [TAliasType(typeof(TFactoryObject.TMetaClass))] TFactoryObject.TMetaClass FilterClass)
		{
			ZaldeTix.TTransportFilterFactory Factory = ZaldeTix.TTransportFilterFactory.Instance();
			// The key comes from calling the class's "id" string function through
			// TBaseTransportFactoryTools.InvokeStringFunction, so the id is never passed by hand.
			ZaldeTix.TTransportFilterFactory.FRegisteredFilters[TBaseTransportFactoryTools.InvokeStringFunction(TBaseTransportFactoryTools.TBaseTransportFactoryToolsMeta.ri, FilterClass, "id")] = FilterClass;
		}
		public static void UnregisterFilter([In] string FilterId)
		{
			// IndexOf gives -1 for an id that is not registered, and in that case nothing is
			// deleted.
			int Index = ZaldeTix.TTransportFilterFactory.FRegisteredFilters.IndexOf(FilterId);
			if (Index > -1)
			{
				ZaldeTix.TTransportFilterFactory.FRegisteredFilters.Delete(Index);
			}
			// After the last entry is removed the factory frees itself (Dispose), which nulls both
			// FRegisteredFilters and FSingleton. A later RegisterFilter recreates them.
			if (ZaldeTix.TTransportFilterFactory.FRegisteredFilters.Count == 0)
			{
				ZaldeTix.TTransportFilterFactory.Instance().Free();
			}
		}
		public static void UnregisterFilter([In] [TAliasType(typeof(TFactoryObject.TMetaClass))] TFactoryObject.TMetaClass FilterClass)
		{
			// The same lookup as the string overload, except that the id is read from the class's
			// "id" function, so it must match the id used at registration.
			int Index = ZaldeTix.TTransportFilterFactory.FRegisteredFilters.IndexOf(TBaseTransportFactoryTools.InvokeStringFunction(TBaseTransportFactoryTools.TBaseTransportFactoryToolsMeta.ri, FilterClass, "id"));
			if (Index > -1)
			{
				ZaldeTix.TTransportFilterFactory.FRegisteredFilters.Delete(Index);
			}
			if (ZaldeTix.TTransportFilterFactory.FRegisteredFilters.Count == 0)
			{
				ZaldeTix.TTransportFilterFactory.Instance().Free();
			}
		}
		public static string[] RegisteredFiltersId()
		{
			TStringsEnumerator Enumerator;
			string[] Result;
			int Count;
			string[] S;
			string[] RC_ = default(string[]);
			{
				string[] RC___2 = RC_;
				// The result array has exactly one slot per registered id. Data starts as null, so
				// nothing is copied and every slot starts empty.
				int RC__2_ = ZaldeTix.TTransportFilterFactory.FRegisteredFilters.Count;
				string[] Data = RC___2;
				int NewSize = RC__2_;
				if (RC__2_ < 0)
				{
					NewSize = 0;
				}
				string[] Result2 = new string[NewSize];
				string[] NewArray = Result2;
				if (RC__2_ > 0 && Data != null)
				{
					int NumberElements;
					if ((NumberElements = Data.Length) > RC__2_)
					{
						NumberElements = RC__2_;
					}
					if (NumberElements > 0)
					{
						global::System.Array.Copy(Data, NewArray, NumberElements);
					}
				}
				RC_ = NewArray;
			}
			S = RC_;
			Count = 0;
			Enumerator = ZaldeTix.TTransportFilterFactory.FRegisteredFilters.Keys();
			while (Enumerator.MoveNext())
			{
				// Count starts at 0 and is passed to IncrAfter on each step, so the ids fill the
				// array from index 0 in the order the Keys enumerator returns them.
				S[global::ZaldeTix.Units.DBXPlatform.IncrAfter(ref Count)] = Enumerator.Current;
			}
			Result = S;
			return Result;
		}
		public TTransportFilterFactory()
		{
			// Each construction replaces the shared store with a new empty one, so the
			// registrations live only as long as this factory.
			ZaldeTix.TTransportFilterFactory.FRegisteredFilters = new ZaldeTix.TDBXObjectStore();
		}
		[TIdentifier("Destroy")]
		public virtual void Dispose()
		{
			object TempObj_;
			if (!Disposed_)
			{
				// FreeAndNil works on an object variable, so the store is copied out, freed, and
				// the resulting reference is written back to the static field.
				TempObj_ = ZaldeTix.TTransportFilterFactory.FRegisteredFilters;
				Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref TempObj_);
				ZaldeTix.TTransportFilterFactory.FRegisteredFilters = TempObj_ as ZaldeTix.TDBXObjectStore;
				// Clearing the singleton makes CreateFilter return null until a new registration
				// runs Instance() again.
				ZaldeTix.TTransportFilterFactory.FSingleton = null;
				Disposed_ = true;
			}
		}
		/// <summary>
		/// This and the members below forward to TObjectHelper and give the class the Free,
		/// ClassType and class-info calls used elsewhere, such as Instance().Free().
		/// </summary>
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		[return: TAliasType(typeof(Tclass_of_TObject))]
		public Tclass_of_TObject ClassType()
		{
			Tclass_of_TObject result = TObjectHelper.ClassType(this);
			return result;
		}
		[TMethod(TMemberKind.mkFunction)]
		public static string ClassName(ZaldeTix.TTransportFilterFactory.TMetaClass Self)
		{
			string result = TObjectHelper.ClassName(Self);
			return result;
		}
		[TMethod(TMemberKind.mkFunction)]
		public static bool ClassNameIs(ZaldeTix.TTransportFilterFactory.TMetaClass Self, [In] string Name)
		{
			bool result = TObjectHelper.ClassNameIs(Self, Name);
			return result;
		}
		[return: TAliasType(typeof(Tclass_of_TObject))]
		[TMethod(TMemberKind.mkFunction)]
		public static Tclass_of_TObject ClassParent(ZaldeTix.TTransportFilterFactory.TMetaClass Self)
		{
			Tclass_of_TObject result = TObjectHelper.ClassParent(Self);
			return result;
		}
		[TMethod(TMemberKind.mkFunction)]
		public static Type ClassInfo(ZaldeTix.TTransportFilterFactory.TMetaClass Self)
		{
			Type result = TObjectHelper.ClassInfo(Self);
			return result;
		}
		[TMethod(TMemberKind.mkFunction)]
		public static bool InheritsFrom(ZaldeTix.TTransportFilterFactory.TMetaClass Self, Tclass_of_TObject AClass)
		{
			bool result = TObjectHelper.InheritsFrom(Self, AClass);
			return result;
		}
		[TMethod(TMemberKind.mkFunction)]
		public static MemberInfo MethodAddress(ZaldeTix.TTransportFilterFactory.TMetaClass Self, [In] string AName)
		{
			MemberInfo result = TObjectHelper.MethodAddress(Self, AName);
			return result;
		}
		[TMethod(TMemberKind.mkFunction)]
		public static string MethodName(ZaldeTix.TTransportFilterFactory.TMetaClass Self, MemberInfo ACode)
		{
			string result = TObjectHelper.MethodName(Self, ACode);
			return result;
		}
		public object FieldAddress([In] string AName)
		{
			object result = TObjectHelper.FieldAddress(this, AName);
			return result;
		}
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
	}
	[TUnitName("ZaldeTix.DBXTransport")]
	public sealed class TTransportCypherFilter : ZaldeTix.TTransportFilter
	{
		/// <summary>
		/// Own key, used by ProcessInput to encrypt. It is set through SetParameterValue("Key") or
		/// created on demand by GetClearKey.
		/// </summary>
		internal string FCypherKey;
		/// <summary>
		/// The peer's key, received through SetConfederateParameter("Key"). It is used to decrypt
		/// in ProcessOutput and to check the peer's "CODE" value.
		/// </summary>
		internal string FConfederateKey;
		/// <summary>
		/// Parameter names are matched exactly with CompareString, so "key" and "Key" are different
		/// names.
		/// </summary>
		internal const string Key = "Key";
		internal const string Code = "CODE";
		internal const string Filterunit = "FilterUnit";
		public override string GetParameterValue([In] string ParamName)
		{
			int LoopCounterB_;
			int LoopCounterA_;
			ZaldeTix.TPC1Cypher Cypher;
			string result;
			byte[] ControlData = null;
			if (Elrevia.Delphi.Units.System.CompareString(ZaldeTix.TTransportCypherFilter.Key, ParamName) == 0)
			{
				// Reading "Key" goes through ClearKey, which creates and stores a key if none is
				// set yet, so reading this parameter fixes the key for later processing.
				result = ClearKey;
			}
			else if (Elrevia.Delphi.Units.System.CompareString(ZaldeTix.TTransportCypherFilter.Code, ParamName) == 0)
			{
				byte[] RC_ = ControlData;
				// ControlData is always null at this point, so the copy below never runs and the
				// buffer is a fresh 256-byte array.
				byte[] RC___1 = new byte[256];
				byte[] RC__2_ = RC___1;
				byte[] Data = RC_;
				byte[] Data_Copy = RC__2_;
				if (Data != null)
				{
					int NumberElements;
					if ((NumberElements = Data.Length) > 256)
					{
						NumberElements = 256;
					}
					if (NumberElements > 0)
					{
						global::System.Array.Copy(Data, Data_Copy, NumberElements);
					}
				}
				ControlData = RC__2_;
				Cypher = SetUp(FCypherKey);
				LoopCounterA_ = 0;
				LoopCounterB_ = (ControlData != null ? ControlData.Length : 0) - 1;
				if (LoopCounterB_ >= LoopCounterA_)
				{
					++LoopCounterB_;
					do
					{
						// Byte i of the control block is the encryption of the value i, for i from
						// 0 to 255. The peer checks this block in SetConfederateParameter by
						// decrypting it back to 0..255.
						ControlData[LoopCounterA_] = Cypher.Cypher((byte)LoopCounterA_);
						++LoopCounterA_;
					}
					while (!(LoopCounterA_ == LoopCounterB_));
				}
				TearDown(Cypher);
				// The 256 encrypted bytes are turned into a string with TTransportFilter.Encode so
				// they can be sent as a parameter value.
				result = TTransportFilter.Encode(ControlData, 0, ControlData != null ? ControlData.Length : 0);
			}
			else if (Elrevia.Delphi.Units.System.CompareString(ZaldeTix.TTransportCypherFilter.Filterunit, ParamName) == 0)
			{
				result = "DbxSocketChannelNative";
			}
			else
			{
				result = null;
			}
			return result;
		}
		public override byte[] ProcessInput([In] byte[] Data)
		{
			int LoopCounterB_;
			int LoopCounterA_;
			// A new cypher is built from the own key on every call and freed at the end. If
			// FCypherKey is nil, SetUp uses the default TPC1Cypher constructor.
			ZaldeTix.TPC1Cypher Cypher = SetUp(FCypherKey);
			LoopCounterA_ = 0;
			// The loop bound becomes Length-1 and is raised by one to form an exclusive end, so
			// indices 0..Length-1 are visited. A null or empty buffer skips the loop.
			LoopCounterB_ = (Data != null ? Data.Length : 0) - 1;
			if (LoopCounterB_ >= LoopCounterA_)
			{
				++LoopCounterB_;
				do
				{
					// The buffer is encrypted in place and the same array is returned, so the
					// caller's array is changed.
					Data[LoopCounterA_] = Cypher.Cypher(Data[LoopCounterA_]);
					++LoopCounterA_;
				}
				while (!(LoopCounterA_ == LoopCounterB_));
			}
			TearDown(Cypher);
			byte[] result = Data;
			return result;
		}
		public override byte[] ProcessOutput([In] byte[] Data)
		{
			int LoopCounterB_;
			int LoopCounterA_;
			// Decrypts with the peer's key, so the peer must have encrypted with the key it sent
			// as its "Key" parameter.
			ZaldeTix.TPC1Cypher Cypher = SetUp(FConfederateKey);
			LoopCounterA_ = 0;
			LoopCounterB_ = (Data != null ? Data.Length : 0) - 1;
			if (LoopCounterB_ >= LoopCounterA_)
			{
				++LoopCounterB_;
				do
				{
					Data[LoopCounterA_] = Cypher.Decypher(Data[LoopCounterA_]);
					++LoopCounterA_;
				}
				while (!(LoopCounterA_ == LoopCounterB_));
			}
			TearDown(Cypher);
			byte[] result = Data;
			return result;
		}
		public override bool SetParameterValue([In] string ParamName, [In] string ParamValue)
		{
			if (Elrevia.Delphi.Units.System.CompareString(ZaldeTix.TTransportCypherFilter.Key, ParamName) == 0)
			{
				// Only "Key" is stored; other names are ignored, but true is still returned.
				FCypherKey = ParamValue;
			}
			bool result = true;
			return result;
		}
		public override bool SetConfederateParameter([In] string ParamName, [In] string ParamValue)
		{
			int LoopCounterB_;
			int LoopCounterA_;
			ZaldeTix.TPC1Cypher Cypher;
			bool result;
			byte[] Control;
			if (Elrevia.Delphi.Units.System.CompareString(ZaldeTix.TTransportCypherFilter.Code, ParamName) == 0)
			{
				// The peer's control block is decoded and decrypted with FConfederateKey. The
				// peer's "Key" must therefore be set before "CODE" for the check to use the right
				// key.
				Control = ZaldeTix.TTransportFilter.Decode(ParamValue);
				Cypher = SetUp(FConfederateKey);
				LoopCounterA_ = 0;
				LoopCounterB_ = (Control != null ? Control.Length : 0) - 1;
				if (LoopCounterB_ >= LoopCounterA_)
				{
					++LoopCounterB_;
					do
					{
						// Byte i must decrypt to i truncated to a byte, for example 0 at index 0
						// and 255 at index 255. The first mismatch frees the cypher and returns
						// false.
						if ((byte)LoopCounterA_ != Cypher.Decypher(Control[LoopCounterA_]))
						{
							TearDown(Cypher);
							result = false;
							return result;
						}
						++LoopCounterA_;
					}
					while (!(LoopCounterA_ == LoopCounterB_));
				}
				TearDown(Cypher);
			}
			// This runs after the "CODE" check and is a separate test, so a "Key" parameter saves
			// the peer key and returns true.
			if (Elrevia.Delphi.Units.System.CompareString(ZaldeTix.TTransportCypherFilter.Key, ParamName) == 0)
			{
				FConfederateKey = ParamValue;
			}
			result = true;
			return result;
		}
		public override string Id()
		{
			string result = "PC1";
			return result;
		}
		protected internal string GetClearKey()
		{
			string result;
			ZaldeTix.TPC1Cypher Cypher;
			if (ZaldeTix.Units.DBXPlatform.StringIsNil(FCypherKey))
			{
				// With no own key, a cypher is made without a key and its EncryptionKey is kept as
				// FCypherKey, so later calls and ProcessInput reuse that same key.
				Cypher = SetUp(null);
				try
				{
					FCypherKey = Cypher.EncryptionKey;
				}
				finally
				{
					TearDown(Cypher);
				}
			}
			result = FCypherKey;
			return result;
		}
		protected internal override string[] GetUserParameters()
		{
			string[] RC_ = default(string[]);
			{
				string[] RC___1 = RC_;
				// One slot, filled with "Key" below. Data is null, so nothing is copied into it.
				int RC__2_ = 1;
				string[] Data = RC___1;
				int NewSize = RC__2_;
				if (RC__2_ < 0)
				{
					NewSize = 0;
				}
				string[] Result2 = new string[NewSize];
				string[] NewArray = Result2;
				if (RC__2_ > 0 && Data != null)
				{
					int NumberElements;
					if ((NumberElements = Data.Length) > RC__2_)
					{
						NumberElements = RC__2_;
					}
					if (NumberElements > 0)
					{
						global::System.Array.Copy(Data, NewArray, NumberElements);
					}
				}
				RC_ = NewArray;
			}
			string[] Result = RC_;
			Result[0] = global::ZaldeTix.TTransportCypherFilter.Key;
			return Result;
		}
		protected internal override string[] GetParameters()
		{
			string[] RC_ = default(string[]);
			{
				string[] RC___1 = RC_;
				// Three slots, filled with the three parameter names that GetParameterValue
				// answers.
				int RC__2_ = 3;
				string[] Data = RC___1;
				int NewSize = RC__2_;
				if (RC__2_ < 0)
				{
					NewSize = 0;
				}
				string[] Result2 = new string[NewSize];
				string[] NewArray = Result2;
				if (RC__2_ > 0 && Data != null)
				{
					int NumberElements;
					if ((NumberElements = Data.Length) > RC__2_)
					{
						NumberElements = RC__2_;
					}
					if (NumberElements > 0)
					{
						global::System.Array.Copy(Data, NewArray, NumberElements);
					}
				}
				RC_ = NewArray;
			}
			string[] Result = RC_;
			Result[0] = global::ZaldeTix.TTransportCypherFilter.Key;
			Result[1] = global::ZaldeTix.TTransportCypherFilter.Code;
			Result[2] = global::ZaldeTix.TTransportCypherFilter.Filterunit;
			return Result;
		}
		internal ZaldeTix.TPC1Cypher SetUp([In] string Key)
		{
			ZaldeTix.TPC1Cypher result;
			// A nil key chooses the parameterless TPC1Cypher constructor; any other string is
			// passed in as the key.
			if (ZaldeTix.Units.DBXPlatform.StringIsNil(Key))
			{
				result = new ZaldeTix.TPC1Cypher();
			}
			else
			{
				result = new ZaldeTix.TPC1Cypher(Key);
			}
			return result;
		}
		internal void TearDown([In] ZaldeTix.TPC1Cypher Cypher)
		{
			// Every SetUp is paired with a TearDown on each exit path, including the early return
			// in SetConfederateParameter.
			Cypher.Free();
		}
		internal string ClearKey
		{
			get
			{
				string result = GetClearKey();
				return result;
			}
		}
	}
	[TUnitName("ZaldeTix.DBXTransport")]
	public partial class TTransportFilterTools
	{
		/// <summary>
		/// Size of the header: one marker byte plus a four-byte length. Buffers given to NoFilter,
		/// HasNoFilter, the Encode*Length methods and DecodeDataLen need at least this many bytes.
		/// </summary>
		public const byte HeaderLen = 5;
		/// <summary>
		/// Marker bytes for the first header byte. DecodeDataLen accepts only HeaderFilter and
		/// HeaderPublicKey.
		/// </summary>
		internal const byte HeaderFilter = 13;
		internal const byte HeaderQuery = 5;
		internal const byte HeaderNoFilter = 6;
		internal const byte HeaderPublicKey = 7;
		public static byte[] FilterQuery([In] byte[] Buffer)
		{
			int LoopCounterB_;
			int LoopCounterA_;
			LoopCounterA_ = 0;
			LoopCounterB_ = (Buffer != null ? Buffer.Length : 0) - 1;
			if (LoopCounterB_ >= LoopCounterA_)
			{
				++LoopCounterB_;
				do
				{
					// Every byte of the buffer is set to the HeaderQuery value, in place, and the
					// same array is returned.
					Buffer[LoopCounterA_] = global::System.Convert.ToByte(5);
					++LoopCounterA_;
				}
				while (!(LoopCounterA_ == LoopCounterB_));
			}
			byte[] result = Buffer;
			return result;
		}
		public static bool IsFilterQuery([In] byte[] Buffer)
		{
			int LoopCounterB_;
			int LoopCounterA_;
			bool result;
			LoopCounterA_ = 0;
			LoopCounterB_ = (Buffer != null ? Buffer.Length : 0) - 1;
			if (LoopCounterB_ >= LoopCounterA_)
			{
				++LoopCounterB_;
				do
				{
					// The method returns true only if every byte equals the HeaderQuery value. A
					// null or empty buffer also gives true, because the loop never runs.
					if ((global::System.Convert.ToByte(5)) != Buffer[LoopCounterA_])
					{
						result = false;
						return result;
					}
					++LoopCounterA_;
				}
				while (!(LoopCounterA_ == LoopCounterB_));
			}
			result = true;
			return result;
		}
		public static byte[] NoFilter([In] byte[] Buffer)
		{
			// Writes the HeaderNoFilter marker followed by a zero length into the first five bytes
			// and leaves any bytes after them unchanged.
			Buffer[0] = global::System.Convert.ToByte(6);
			Buffer[1] = global::System.Convert.ToByte(0);
			Buffer[2] = global::System.Convert.ToByte(0);
			Buffer[3] = global::System.Convert.ToByte(0);
			Buffer[4] = global::System.Convert.ToByte(0);
			byte[] result = Buffer;
			return result;
		}
		public static bool HasNoFilter([In] byte[] Buffer)
		{
			bool result;
			// All five header bytes are checked, so a HeaderNoFilter marker with a non-zero length
			// does not count.
			if (Buffer[0] != 6 || Buffer[1] != 0 || Buffer[2] != 0 || Buffer[3] != 0 || Buffer[4] != 0)
			{
				result = false;
			}
			else
			{
				result = true;
			}
			return result;
		}
		public static bool HasPublicKey([In] byte[] Buffer)
		{
			// Only the first byte is compared with HeaderPublicKey, and the length bytes are not
			// checked.
			bool result = (byte)(((byte)(Buffer[0]) != global::System.Convert.ToByte(7) ? (byte)0 : (byte)1)) == (byte)1;
			return result;
		}
		public static bool HasPublicKeyCryptography([In] ZaldeTix.TTransportFilterCollection FilterList)
		{
			int LoopCounterB_;
			int LoopCounterA_;
			ZaldeTix.TTransportFilter Filter;
			bool result;
			LoopCounterA_ = 0;
			// The method returns true on the first filter whose PublicKeyCryptograph is set. An
			// empty collection gives false.
			LoopCounterB_ = ((TCollection)FilterList).Count - 1;
			if (LoopCounterB_ >= LoopCounterA_)
			{
				++LoopCounterB_;
				do
				{
					Filter = FilterList.GetFilter(LoopCounterA_);
					if (Filter.PublicKeyCryptograph)
					{
						result = true;
						return result;
					}
					++LoopCounterA_;
				}
				while (!(LoopCounterA_ == LoopCounterB_));
			}
			result = false;
			return result;
		}
		public static void EncodeDataLength([In] byte[] Data, [In] int Len)
		{
			Data[0] = global::System.Convert.ToByte(13);
			// The length is written big-endian after the HeaderFilter marker. For example, Len 300
			// gives the bytes 13, 0, 0, 1, 44.
			Data[1] = global::System.Convert.ToByte((int)(Len >> 24) & 255);
			Data[2] = global::System.Convert.ToByte((int)(Len >> 16) & 255);
			Data[3] = global::System.Convert.ToByte((int)(Len >> 8) & 255);
			Data[4] = global::System.Convert.ToByte((int)Len & 255);
		}
		public static void EncodePublicKeyLength([In] byte[] Data, [In] int Len)
		{
			// Same layout as EncodeDataLength, but with the HeaderPublicKey marker in the first
			// byte.
			Data[0] = global::System.Convert.ToByte(7);
			Data[1] = global::System.Convert.ToByte((int)(Len >> 24) & 255);
			Data[2] = global::System.Convert.ToByte((int)(Len >> 16) & 255);
			Data[3] = global::System.Convert.ToByte((int)(Len >> 8) & 255);
			Data[4] = global::System.Convert.ToByte((int)Len & 255);
		}
		public static int DecodeDataLen([In] byte[] Data)
		{
			int RC__1_;
			int Len;
			int result;
			// Reverses both Encode*Length methods. For example, 13, 0, 0, 1, 44 gives (1<<8)|44 =
			// 300. Any other marker gives -1, so a negative result can mean either an unknown
			// header or an encoded negative length.
			if ((Data[0] == 13 || Data[0] == 7))
			{
				Len = (Data[4] & 255);
				RC__1_ = (Data[1] & 255) << 24;
				Len = Len | RC__1_;
				RC__1_ = (Data[2] & 255) << 16;
				Len = Len | RC__1_;
				RC__1_ = (Data[3] & 255) << 8;
				Len = Len | RC__1_;
				result = Len;
			}
			else
			{
				result = -1;
			}
			return result;
		}
		/// <summary>
		/// These members forward to TObjectHelper in the same way as in TTransportFilterFactory.
		/// </summary>
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		[return: TAliasType(typeof(Tclass_of_TObject))]
		public Tclass_of_TObject ClassType()
		{
			Tclass_of_TObject result = TObjectHelper.ClassType(this);
			return result;
		}
		[TMethod(TMemberKind.mkFunction)]
		public static string ClassName(ZaldeTix.TTransportFilterTools.TMetaClass Self)
		{
			string result = TObjectHelper.ClassName(Self);
			return result;
		}
		[TMethod(TMemberKind.mkFunction)]
		public static bool ClassNameIs(ZaldeTix.TTransportFilterTools.TMetaClass Self, [In] string Name)
		{
			bool result = TObjectHelper.ClassNameIs(Self, Name);
			return result;
		}
		[return: TAliasType(typeof(Tclass_of_TObject))]
		[TMethod(TMemberKind.mkFunction)]
		public static Tclass_of_TObject ClassParent(ZaldeTix.TTransportFilterTools.TMetaClass Self)
		{
			Tclass_of_TObject result = TObjectHelper.ClassParent(Self);
			return result;
		}
		[TMethod(TMemberKind.mkFunction)]
		public static Type ClassInfo(ZaldeTix.TTransportFilterTools.TMetaClass Self)
		{
			Type result = TObjectHelper.ClassInfo(Self);
			return result;
		}
		[TMethod(TMemberKind.mkFunction)]
		public static bool InheritsFrom(ZaldeTix.TTransportFilterTools.TMetaClass Self, Tclass_of_TObject AClass)
		{
			bool result = TObjectHelper.InheritsFrom(Self, AClass);
			return result;
		}
		[TMethod(TMemberKind.mkFunction)]
		public static MemberInfo MethodAddress(ZaldeTix.TTransportFilterTools.TMetaClass Self, [In] string AName)
		{
			MemberInfo result = TObjectHelper.MethodAddress(Self, AName);
			return result;
		}
		[TMethod(TMemberKind.mkFunction)]
		public static string MethodName(ZaldeTix.TTransportFilterTools.TMetaClass Self, MemberInfo ACode)
		{
			string result = TObjectHelper.MethodName(Self, ACode);
			return result;
		}
		public object FieldAddress([In] string AName)
		{
			object result = TObjectHelper.FieldAddress(this, AName);
			return result;
		}
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
	}
}
