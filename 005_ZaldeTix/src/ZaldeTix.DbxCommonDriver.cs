/*
 * Holds small support types that share one pattern: each forces the DBXPlatform unit's class
 * constructor to run from its own static constructor before it is first used.
 * TDSInvocationMetadata carries a response's code, message, content, content type, a close-session
 * flag and a query-parameter list, and it owns that list until Dispose. TDBXTokenizer splits a
 * string on a set of delimiter characters, and TBaseTransportFactoryTools reads a string result by
 * calling a method found by name on a fresh instance. TBaseTransportFilterItem holds one change
 * handler, and TBaseFilterProperties keeps name/value pairs. TDBXStringStore and TDBXObjectStore
 * map names to strings and to owned objects; the string store compares keys through
 * TDBXEqualityComparer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Elrevia.Vcl.Classes;
namespace ZaldeTix
{
	[TUnitName("ZaldeTix.DBXPlatform")]
	public partial class TDSInvocationMetadata : IDisposable
	{
		/// <summary>
		/// Plain backing fields for the properties below; none of the setters checks its value.
		/// </summary>
		internal int FResponseCode;
		internal string FResponseMessage;
		internal string FResponseContent;
		internal string FResponseContentType;
		internal bool FCloseSession;
		/// <summary>
		/// Created in the constructor and released by Dispose, so it is null after disposal and the
		/// QueryParams getter then returns null.
		/// </summary>
		internal TStrings FQueryParams;
		/// <summary>
		/// Guards Dispose so the query list is freed at most once, even if Dispose is called again.
		/// </summary>
		protected internal bool Disposed_;
		
		public TDSInvocationMetadata() : base()
		{
			{
				FQueryParams = new TStringList();
			}
		}
		
		[TIdentifier("Destroy")]
		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				// FreeAndNil takes its argument by ref as object, so the typed field goes through
				// an object local and is written back afterwards.
				System.Object queryParams = FQueryParams;
				SysUtils.FreeAndNil(ref queryParams);
				// Copies back whatever FreeAndNil left in the local, so the field no longer points
				// at the freed list.
				FQueryParams = (TStrings)queryParams;
				Disposed_ = true;
			}
		}
		
		[Browsable(false)]
		public int ResponseCode
		{
			get
			{
				return FResponseCode;
			}
			
			set
			{
				FResponseCode = value;
			}
		}
		
		[Browsable(false)]
		public string ResponseMessage
		{
			get
			{
				return FResponseMessage;
			}
			
			set
			{
				FResponseMessage = value;
			}
		}
		
		[Browsable(false)]
		public string ResponseContent
		{
			get
			{
				return FResponseContent;
			}
			
			set
			{
				FResponseContent = value;
			}
		}
		
		[Browsable(false)]
		public string ResponseContentType
		{
			get
			{
				return FResponseContentType;
			}
			
			set
			{
				FResponseContentType = value;
			}
		}
		
		[Browsable(false)]
		public bool CloseSession
		{
			get
			{
				return FCloseSession;
			}
			
			set
			{
				FCloseSession = value;
			}
		}
		
		/// <summary>
		/// Read-only: callers add to or change the owned list in place but cannot replace it.
		/// </summary>
		[Browsable(false)]
		public TStrings QueryParams
		{
			get
			{
				return FQueryParams;
			}
		}
		
		/// <summary>
		/// Free and the class-level wrappers that follow (ClassName, ClassParent, InheritsFrom,
		/// MethodAddress and the rest) only forward to TObjectHelper with this instance or with the
		/// metaclass passed as Self; the other classes here repeat the same set.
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
		
		[TMethod(0x4)]
		public static string ClassName(TDSInvocationMetadata.TDSInvocationMetadataMeta Self)
		{
			return TObjectHelper.ClassName(Self);
		}
		
		[TMethod(0x4)]
		public static bool ClassNameIs(TDSInvocationMetadata.TDSInvocationMetadataMeta Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		
		[TMethod(0x4)]
		[return: TAliasType(typeof(ClassReference))]
		public static ClassReference ClassParent(TDSInvocationMetadata.TDSInvocationMetadataMeta Self)
		{
			return TObjectHelper.ClassParent(Self);
		}
		
		[TMethod(0x4)]
		public static Type ClassInfo(TDSInvocationMetadata.TDSInvocationMetadataMeta Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}
		
		[TMethod(0x4)]
		public static bool InheritsFrom(TDSInvocationMetadata.TDSInvocationMetadataMeta Self, ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		
		[TMethod(0x4)]
		public static MemberInfo MethodAddress(TDSInvocationMetadata.TDSInvocationMetadataMeta Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}
		
		[TMethod(0x4)]
		public static string MethodName(TDSInvocationMetadata.TDSInvocationMetadataMeta Self, MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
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
		/// Running the DBXPlatform unit's class constructor first means its static state is set up
		/// before any member of this type runs; each class in this file repeats this step.
		/// </summary>
		static TDSInvocationMetadata()
		{
			RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXPlatform).TypeHandle);
		}
	}
	
	
	
	[TUnitName("ZaldeTix.DBXPlatform")]
	public partial class TDBXInt32Object : IDisposable
	{
		/// <summary>
		/// Dispose only sets this flag, because the boxed integer holds nothing that needs
		/// releasing.
		/// </summary>
		protected internal bool Disposed_;
		internal int FValue;
		
		public TDBXInt32Object([In] int Value) : base()
		{
			{
				FValue = Value;
			}
		}
		
		[TIdentifier("Destroy")]
		public virtual void Dispose()
		{
			// The flag is the only effect, so a second call changes nothing.
			if (!Disposed_)
			{
				Disposed_ = true;
			}
		}
		
		/// <summary>
		/// Returns the integer fixed at construction; no member here changes it.
		/// </summary>
		public int IntValue()
		{
			return FValue;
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
		
		[TMethod(0x4)]
		public static string ClassName(TDBXInt32Object.TDBXInt32ObjectMeta Self)
		{
			return TObjectHelper.ClassName(Self);
		}
		
		[TMethod(0x4)]
		public static bool ClassNameIs(TDBXInt32Object.TDBXInt32ObjectMeta Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		
		[TMethod(0x4)]
		[return: TAliasType(typeof(ClassReference))]
		public static ClassReference ClassParent(TDBXInt32Object.TDBXInt32ObjectMeta Self)
		{
			return TObjectHelper.ClassParent(Self);
		}
		
		[TMethod(0x4)]
		public static Type ClassInfo(TDBXInt32Object.TDBXInt32ObjectMeta Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}
		
		[TMethod(0x4)]
		public static bool InheritsFrom(TDBXInt32Object.TDBXInt32ObjectMeta Self, ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		
		[TMethod(0x4)]
		public static MemberInfo MethodAddress(TDBXInt32Object.TDBXInt32ObjectMeta Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}
		
		[TMethod(0x4)]
		public static string MethodName(TDBXInt32Object.TDBXInt32ObjectMeta Self, MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}
		
		public object FieldAddress([In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		
		static TDBXInt32Object()
		{
			RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXPlatform).TypeHandle);
		}
	}
	
	
	
	[TUnitName("ZaldeTix.DBXPlatform")]
	public partial class TDBXTokenizer
	{
		/// <summary>
		/// The string being split. A null value counts as length 0 and gives no tokens.
		/// </summary>
		internal string FOriginal;
		/// <summary>
		/// Each character of this string counts as a separator; a run of several of them acts as
		/// one boundary.
		/// </summary>
		internal string FDelimiters;
		/// <summary>
		/// A 1-based scan position into FOriginal, shared by HasMoreTokens and NextToken; it only
		/// moves forward, so a tokenizer cannot be rewound.
		/// </summary>
		internal int FNextPos;
		
		public TDBXTokenizer([In] string Original, [In] string Delimiters) : base()
		{
			{
				FOriginal = Original;
				FDelimiters = Delimiters;
				// Starts at 1 because positions follow 1-based string indexing; the character at
				// FNextPos is read as FOriginal[FNextPos - 1].
				FNextPos = 1;
			}
		}
		
		/// <summary>
		/// Has a side effect: it moves FNextPos past any leading delimiters, so after a true result
		/// FNextPos points at the first character of the next token.
		/// </summary>
		public bool HasMoreTokens()
		{
			char ch;
			bool found;
			{
				found = false;
				// The bound FNextPos <= length follows 1-based positions, so a value of length + 1
				// means the scan is past the end.
				while (FNextPos <= (FOriginal?.Length ?? 0))
				{
					ch = FOriginal[FNextPos - 1];
					// A negative index from StringIndexOf is treated as "not a delimiter", which
					// marks the start of a token.
					if (ZaldeTix.Units.DBXPlatform.StringIndexOf(FDelimiters, ch) < 0)
					{
						found = true;
						break;
					}
					FNextPos++;
				}
				// False once only delimiters remain or the end is reached; FNextPos then rests
				// past the end, so later calls also return false.
				return found;
			}
		}
		
		/// <summary>
		/// Example with Original "a,,b" and Delimiters ",": the first call returns "a" and stops at
		/// position 2, the second skips positions 2 and 3 and returns "b", and every later call
		/// returns "".
		/// </summary>
		public string NextToken()
		{
			char ch;
			int start;
			// This call also skips the delimiters before the token, so the scan below starts on a
			// non-delimiter character.
			if (!HasMoreTokens())
			{
				// An empty string marks exhaustion; no token can be empty, because HasMoreTokens
				// has already placed FNextPos on a non-delimiter.
				return "";
			}
			start = FNextPos;
			{
				while (FNextPos <= (FOriginal?.Length ?? 0))
				{
					ch = FOriginal[FNextPos - 1];
					if (ZaldeTix.Units.DBXPlatform.StringIndexOf(FDelimiters, ch) < 0)
					{
						// Extends the token one character at a time until a delimiter or the end
						// of the string.
						FNextPos++;
					}
					else
					{
						break;
					}
				}
				// Copies FNextPos - start characters from the 1-based start. FNextPos is left on
				// the ending delimiter, which the next HasMoreTokens call skips.
				return Elrevia.Delphi.Units.System.Copy(FOriginal, start, FNextPos-start);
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
		
		[TMethod(0x4)]
		public static string ClassName(TDBXTokenizer.TDBXTokenizerMeta Self)
		{
			return TObjectHelper.ClassName(Self);
		}
		
		[TMethod(0x4)]
		public static bool ClassNameIs(TDBXTokenizer.TDBXTokenizerMeta Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		
		[TMethod(0x4)]
		[return: TAliasType(typeof(ClassReference))]
		public static ClassReference ClassParent(TDBXTokenizer.TDBXTokenizerMeta Self)
		{
			return TObjectHelper.ClassParent(Self);
		}
		
		[TMethod(0x4)]
		public static Type ClassInfo(TDBXTokenizer.TDBXTokenizerMeta Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}
		
		[TMethod(0x4)]
		public static bool InheritsFrom(TDBXTokenizer.TDBXTokenizerMeta Self, ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		
		[TMethod(0x4)]
		public static MemberInfo MethodAddress(TDBXTokenizer.TDBXTokenizerMeta Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}
		
		[TMethod(0x4)]
		public static string MethodName(TDBXTokenizer.TDBXTokenizerMeta Self, MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}
		
		public object FieldAddress([In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		
		static TDBXTokenizer()
		{
			RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXPlatform).TypeHandle);
		}
	}
	
	
	
	[TUnitName("ZaldeTix.DBXPlatform")]
	public partial class TFactoryObject
	{
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		
		[return: TAliasType(typeof(ClassReference))]
		public ClassReference ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		
		[TMethod(0x4)]
		public static string ClassName(TFactoryObject.TFactoryObjectMeta Self)
		{
			return TObjectHelper.ClassName(Self);
		}
		
		[TMethod(0x4)]
		public static bool ClassNameIs(TFactoryObject.TFactoryObjectMeta Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		
		[TMethod(0x4)]
		[return: TAliasType(typeof(ClassReference))]
		public static ClassReference ClassParent(TFactoryObject.TFactoryObjectMeta Self)
		{
			return TObjectHelper.ClassParent(Self);
		}
		
		[TMethod(0x4)]
		public static Type ClassInfo(TFactoryObject.TFactoryObjectMeta Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}
		
		[TMethod(0x4)]
		public static bool InheritsFrom(TFactoryObject.TFactoryObjectMeta Self, ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		
		[TMethod(0x4)]
		public static MemberInfo MethodAddress(TFactoryObject.TFactoryObjectMeta Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}
		
		[TMethod(0x4)]
		public static string MethodName(TFactoryObject.TFactoryObjectMeta Self, MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}
		
		public object FieldAddress([In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		
		static TFactoryObject()
		{
			RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXPlatform).TypeHandle);
		}
		
		/// <summary>
		/// A public parameterless constructor, so factory classes derived from this one can be
		/// created through their metaclass without arguments.
		/// </summary>
		public TFactoryObject() : base()
		{
			{
			}
		}
	}
	
	
	
	[TUnitName("ZaldeTix.DBXPlatform")]
	public partial class TBaseTransportFactoryTools
	{
		[TMethod(0x4)]
		/// <summary>
		/// The string that the method of that name (case ignored) gives on an object of the class:
		/// a transport filter class's "id".
		/// </summary>
		public static string InvokeStringFunction(TBaseTransportFactoryTools.TBaseTransportFactoryToolsMeta Self, TFactoryObject.TFactoryObjectMeta objClass, string methodName)
		{
			// A new instance is built from the passed metaclass for this single call, and it is
			// freed before returning.
			object Obj = objClass.__n44d8890f883820620ec58307();
			// Only a public instance method with no parameters matches, and case is ignored when
			// comparing its name.
			MethodInfo Method = Obj.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase, null, Type.EmptyTypes, null);
			// The returned value is cast to string, so the named method has to return a string or
			// null.
			string Result = (string)Method.Invoke(Obj, null);
			// The temporary object is freed before the value is returned, so the caller holds only
			// the string.
			TObjectHelper.Free(Obj);
			return Result;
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
		
		[TMethod(0x4)]
		public static string ClassName(TBaseTransportFactoryTools.TBaseTransportFactoryToolsMeta Self)
		{
			return TObjectHelper.ClassName(Self);
		}
		
		[TMethod(0x4)]
		public static bool ClassNameIs(TBaseTransportFactoryTools.TBaseTransportFactoryToolsMeta Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		
		[TMethod(0x4)]
		[return: TAliasType(typeof(ClassReference))]
		public static ClassReference ClassParent(TBaseTransportFactoryTools.TBaseTransportFactoryToolsMeta Self)
		{
			return TObjectHelper.ClassParent(Self);
		}
		
		[TMethod(0x4)]
		public static Type ClassInfo(TBaseTransportFactoryTools.TBaseTransportFactoryToolsMeta Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}
		
		[TMethod(0x4)]
		public static bool InheritsFrom(TBaseTransportFactoryTools.TBaseTransportFactoryToolsMeta Self, ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		
		[TMethod(0x4)]
		public static MemberInfo MethodAddress(TBaseTransportFactoryTools.TBaseTransportFactoryToolsMeta Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}
		
		[TMethod(0x4)]
		public static string MethodName(TBaseTransportFactoryTools.TBaseTransportFactoryToolsMeta Self, MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}
		
		public object FieldAddress([In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		
		static TBaseTransportFactoryTools()
		{
			RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXPlatform).TypeHandle);
		}
		
		public TBaseTransportFactoryTools() : base()
		{
			{
			}
		}
	}
	
	
	
	[TUnitName("ZaldeTix.DBXPlatform")]
	public partial class TBaseTransportFilterItem : TCollectionItem
	{
		/// <summary>
		/// A single handler slot rather than a multicast list: at most one listener is called on a
		/// change.
		/// </summary>
		internal TNotifyEvent FEvent;
		
		/// <summary>
		/// Calls the handler with this item as the sender; nothing happens while no handler is set.
		/// </summary>
		protected internal void NotifyChange()
		{
			if (FEvent != null)
			{
				FEvent(this);
			}
		}
		
		public TBaseTransportFilterItem(TCollection Collection) : base(Collection)
		{
		}
		
		/// <summary>
		/// Takes the handler the owning collection currently holds. A handler set on the collection
		/// later does not reach this item until this method runs again.
		/// </summary>
		public void OnChangeNotify(TBaseTransportFilterCollection filter)
		{
			set_OnChange(filter.get_OnChange());
		}
		
		/// <summary>
		/// Synchronized locks on the item, so getting and setting the handler do not interleave
		/// across threads.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnChange()
		{
			return FEvent;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnChange(TNotifyEvent Value)
		{
			FEvent = Value;
		}
		
		[Browsable(false)]
		public event TNotifyEvent OnChange
		{
			// Adding replaces any handler already set, so a second subscriber drops the first.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnChange(value);
			}
			
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				// Clears the slot only when the given delegate is the current one, so removing
				// some other handler has no effect.
				if (get_OnChange() == value)
				{
					set_OnChange(null);
				}
			}
		}
		
		static TBaseTransportFilterItem()
		{
			RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXPlatform).TypeHandle);
		}
	}
	
	
	
	[TUnitName("ZaldeTix.DBXPlatform")]
	public partial class TBaseFilterProperties : TStringList
	{
		/// <summary>
		/// Returns the part of entry Index before the list's NameValueSeparator, which pairs with
		/// how Add builds entries.
		/// </summary>
		public string GetName(int Index)
		{
			return get_Names(Index);
		}
		
		/// <summary>
		/// Returns the part of entry Index after the separator.
		/// </summary>
		public string GetValue(int Index)
		{
			return get_ValueFromIndex(Index);
		}
		
		public void Add([In] string Name, [In] string Value)
		{
			// Joins name and value with the list's current NameValueSeparator. With '=' as the
			// separator, Add("level", "3") stores "level=3", which GetName and GetValue split back
			// into "level" and "3".
			base.Add(Name+Elrevia.Delphi.Units.System.__n52585a4b315c98648166f32b(base.NameValueSeparator)+Value);
		}
		
		static TBaseFilterProperties()
		{
			RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXPlatform).TypeHandle);
		}
		
		public TBaseFilterProperties() : base()
		{
			{
			}
		}
		
		public TBaseFilterProperties(bool OwnsObjects) : base(OwnsObjects)
		{
			{
			}
		}
	}
	
	
	
	[TUnitName("ZaldeTix.DBXPlatform")]
	public partial class TDBXStringStore : System.Collections.Hashtable
	{
		internal string GetString([In] string Name)
		{
			// Hashtable's indexer returns null for a key it lacks, so an unknown name reads as a
			// null string rather than throwing.
			return (string)((Hashtable)this)[Name];
		}
		
		/// <summary>
		/// Assigning to an existing key replaces its value, and assigning to a new key adds it, so
		/// each name has one entry.
		/// </summary>
		internal void SetString([In] string Name, [In] string Value)
		{
			((Hashtable)this)[Name] = Value;
		}
		
		/// <summary>
		/// Passing TDBXEqualityComparer makes key matching use the keys' own Equals and
		/// GetHashCode; for string keys that is an ordinal, case-sensitive comparison.
		/// </summary>
		public TDBXStringStore() : base(new TDBXEqualityComparer())
		{
		}
		
		public bool Contains([In] string Name)
		{
			return base.ContainsKey(Name);
		}
		
		[IndexerName("Strings")]
		[Browsable(false)]
		public string this[[In] string Name]
		{
			get
			{
				return GetString(Name);
			}
			
			[param: In]
			set
			{
				SetString(Name, value);
			}
		}
		
		static TDBXStringStore()
		{
			RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXPlatform).TypeHandle);
		}
	}
	
	
	
	[TUnitName("ZaldeTix.DBXPlatform")]
	public partial class TDBXObjectStore : TStringList
	{
		/// <summary>
		/// Looks a name up through TStringList.IndexOf and returns the object paired with it, or
		/// null if the name is absent.
		/// </summary>
		internal object GetObjectFromName([In] string Name)
		{
			int index = IndexOf(Name);
			if (index < 0)
			{
				return null;
			}
			else
			{
				return get_Objects(index);
			}
		}
		
		/// <summary>
		/// Adds a new name/object pair, or replaces the object of an existing name. The object it
		/// replaces is not freed here.
		/// </summary>
		internal void SetObjectByName([In] string Name, [In] object Value)
		{
			int index = IndexOf(Name);
			if (index < 0)
			{
				AddObject(Name, Value);
			}
			else
			{
				set_Objects(index, Value);
			}
		}
		
		/// <summary>
		/// The store owns its objects: each stored object is freed and its slot set to null before
		/// the names are cleared, and the flag stops a second pass.
		/// </summary>
		[TIdentifier("Destroy")]
		public virtual void Destroy()
		{
			if (!Disposed_)
			{
				for (int i = 0; i <= Count - 1; i++)
				{
					TObjectHelper.Free(GetObject(i));
					// Setting the slot to null after freeing means Clear and any later read find
					// no reference to a freed object.
					PutObject(i, null);
				}
				Clear();
				Disposed_ = true;
			}
		}
		
		/// <summary>
		/// Matches names the same way IndexOf does in the lookups above, so it agrees with the
		/// indexer on which names exist.
		/// </summary>
		public bool ContainsKey([In] string Name)
		{
			return IndexOf(Name) >= 0;
		}
		
		[IndexerName("Objects")]
		[Browsable(false)]
		public object this[[In] string Name]
		{
			get
			{
				return GetObjectFromName(Name);
			}
			
			[param: In]
			set
			{
				SetObjectByName(Name, value);
			}
		}
		
		/// <summary>
		/// A fresh enumerator over the stored names each call; it walks the list itself and is not
		/// a copy of it.
		/// </summary>
		public TStringsEnumerator Keys()
		{
			TStringsEnumerator Result = new TStringsEnumerator(this);
			return Result;
		}
		
		static TDBXObjectStore()
		{
			RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXPlatform).TypeHandle);
		}
		
		public TDBXObjectStore() : base()
		{
			{
			}
		}
		
		public TDBXObjectStore(bool OwnsObjects) : base(OwnsObjects)
		{
			{
			}
		}
	}
	
	internal partial class TDBXEqualityComparer : IEqualityComparer
	{
		/// <summary>
		/// Passes equality to the first key's own Equals, so the matching rules come from the key
		/// type.
		/// </summary>
		public bool Equals(object X, object Y)
		{
			return X.Equals(Y);
		}
		
		/// <summary>
		/// Uses the key's own hash code, which keeps hashing consistent with Equals above as
		/// Hashtable requires.
		/// </summary>
		public int GetHashCode(object Obj)
		{
			return Obj.GetHashCode();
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
		
		[TMethod(0x4)]
		public static string ClassName(TDBXEqualityComparer.Meta Self)
		{
			return TObjectHelper.ClassName(Self);
		}
		
		[TMethod(0x4)]
		public static bool ClassNameIs(TDBXEqualityComparer.Meta Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		
		[TMethod(0x4)]
		[return: TAliasType(typeof(ClassReference))]
		public static ClassReference ClassParent(TDBXEqualityComparer.Meta Self)
		{
			return TObjectHelper.ClassParent(Self);
		}
		
		[TMethod(0x4)]
		public static Type ClassInfo(TDBXEqualityComparer.Meta Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}
		
		[TMethod(0x4)]
		public static bool InheritsFrom(TDBXEqualityComparer.Meta Self, ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		
		[TMethod(0x4)]
		public static MemberInfo MethodAddress(TDBXEqualityComparer.Meta Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}
		
		[TMethod(0x4)]
		public static string MethodName(TDBXEqualityComparer.Meta Self, MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}
		
		public object FieldAddress([In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		
		static TDBXEqualityComparer()
		{
			RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXPlatform).TypeHandle);
		}
		
		public TDBXEqualityComparer() : base()
		{
			{
			}
		}
	}
}
