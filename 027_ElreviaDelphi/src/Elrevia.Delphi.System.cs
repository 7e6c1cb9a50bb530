namespace Elrevia.Delphi
{
	using global::System;
	using global::System.Runtime.CompilerServices;
	using global::System.Runtime.InteropServices;
	using global::System.Collections;
	using global::System.ComponentModel;
	using global::System.Reflection;
	using global::System.Security.Permissions;

	[TUnitName("Elrevia.Delphi.System")]
	[AttributeUsage(AttributeTargets.Property|AttributeTargets.Field|AttributeTargets.Parameter|AttributeTargets.ReturnValue)]
	public class TAliasTypeAttribute : Attribute
	{
		/// <summary>
		/// Set only by the constructor and read through AliasType; nothing else in this class
		/// changes it.
		/// </summary>
		private Type FAliasType;

		[Browsable(false)]
		public Type AliasType
		{
			get
			{
				Type result = FAliasType;
				return result;
			}
		}

		public TAliasTypeAttribute(Type AAliasType)
			: base()
		{
			FAliasType = AAliasType;
		}

		/// <summary>
		/// RunClassConstructor runs the unit's static constructor at most once, so this is cheap
		/// when repeated by every type below.
		/// </summary>
		static TAliasTypeAttribute()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public class AliasTypeAttributeFactory : ClassReference
		{
			public static AliasTypeAttributeFactory Instance;

			public AliasTypeAttributeFactory()
				: base()
			{
				// Records the handle of the type this metaclass object stands for.
				FInstanceTypeHandle = typeof(TAliasTypeAttribute).TypeHandle;
			}

			/// <summary>
			/// Instance is assigned before the outer type's static constructor is forced, so it
			/// exists by the time that code runs.
			/// </summary>
			static AliasTypeAttributeFactory()
			{
				Instance = new AliasTypeAttributeFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TAliasTypeAttribute).TypeHandle);
			}
			public virtual Object Create(Type AAliasType)
			{
				Object result = new TAliasTypeAttribute(AAliasType);
				return result;
			}
		}
	}

	/// <summary>
	/// GetOriginalType reports ClassReference, the .NET type that metaclass values actually have,
	/// rather than TClass itself.
	/// </summary>
	public class TClass : TAliasTypeBase
	{
		public TClass()
			: base()
		{
		}

		public Type GetOriginalType()
		{
			Type result = typeof(ClassReference);
			return result;
		}
	}

	/// <summary>
	/// Instance members forward to TObjectHelper with this; the static members are class methods,
	/// taking the factory as Self in place of the metaclass and forwarding it as a ClassReference.
	/// </summary>
	[TUnitName("Elrevia.Delphi.System")]
	public class TAliasTypeBase 
	{
		public  void Free()
		{
			TObjectHelper.Free(this);
		}

		public ClassReference ClassType()
		{
			ClassReference result = TObjectHelper.ClassType(this);
			return result;
		}


		/// <summary>
		/// Same result as TObjectHelper.ClassName for the factory, so the name comes from the type
		/// whose handle the factory recorded.
		/// </summary>
		[TMethod(4u)]
		public static String ClassName(AliasTypeBaseFactory Self)
		{
			String result = TObjectHelper.ClassName(Self);
			return result;
		}

		[TMethod(4u)]
		public static Boolean ClassNameIs(AliasTypeBaseFactory Self, [In] String Name)
		{
			Boolean result = TObjectHelper.ClassNameIs(Self, Name);
			return result;
		}

		[TMethod(4u)]
		public static ClassReference ClassParent(AliasTypeBaseFactory Self)
		{
			ClassReference result = TObjectHelper.ClassParent(Self);
			return result;
		}

		[TMethod(4u)]
		public static Type ClassInfo(AliasTypeBaseFactory Self)
		{
			Type result = TObjectHelper.ClassInfo(Self);
			return result;
		}

		[TMethod(4u)]
		public static Boolean InheritsFrom(AliasTypeBaseFactory Self, ClassReference AClass)
		{
			Boolean result = TObjectHelper.InheritsFrom(Self, AClass);
			return result;
		}

		[TMethod(4u)]
		public static MemberInfo MethodAddress(AliasTypeBaseFactory Self, [In] String AName)
		{
			MemberInfo result = TObjectHelper.MethodAddress(Self, AName);
			return result;
		}

		[TMethod(4u)]
		public static String MethodName(AliasTypeBaseFactory Self, MemberInfo ACode)
		{
			String result = TObjectHelper.MethodName(Self, ACode);
			return result;
		}

		/// <summary>
		/// Returns field metadata, not a field value; see TObjectHelper.FieldAddress.
		/// </summary>
		public Object FieldAddress([In] String AName)
		{
			Object result = TObjectHelper.FieldAddress(this, AName);
			return result;
		}

		/// <summary>
		/// Message is passed by reference because the handler may replace it; see
		/// TObjectHelper.Dispatch for when the change is copied back.
		/// </summary>
		public  void Dispatch(ref Object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}


		static TAliasTypeBase()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
		}

		public TAliasTypeBase()
			: base()
		{
		}


		[ComVisible(false)]
		[CLSCompliant(false)]
		public class AliasTypeBaseFactory : ClassReference
		{
			public static AliasTypeBaseFactory Instance;

			public AliasTypeBaseFactory()
				: base()
			{
				FInstanceTypeHandle = typeof(TAliasTypeBase).TypeHandle;
			}

			static AliasTypeBaseFactory()
			{
				Instance = new AliasTypeBaseFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TAliasTypeBase).TypeHandle);
			}
			public virtual Object Create()
			{
				Object result = new TAliasTypeBase();
				return result;
			}
		}
	}

	[TUnitName("Elrevia.Delphi.System")]
	[AttributeUsage(AttributeTargets.Class)]
	public class TClassHelperAttribute : Attribute
	{
		/// <summary>
		/// Target type of the helper, given to both constructors.
		/// </summary>
		private Type FHelperFor;
		/// <summary>
		/// Stays null when the one-argument constructor is used.
		/// </summary>
		private Type FHelperIntf;

		[Browsable(false)]
		public Type HelperFor
		{
			get
			{
				Type result = FHelperFor;
				return result;
			}
		}

		[Browsable(false)]
		public Type HelperIntf
		{
			get
			{
				Type result = FHelperIntf;
				return result;
			}
		}


		public TClassHelperAttribute(Type AHelperFor)
			: base()
		{
			FHelperFor = AHelperFor;
			FHelperIntf = null;
		}


		public TClassHelperAttribute(Type AHelperFor, Type AHelperIntf)
			: base()
		{
			FHelperFor = AHelperFor;
			FHelperIntf = AHelperIntf;
		}

		static TClassHelperAttribute()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
		}


		[CLSCompliant(false)]
		[ComVisible(false)]
		public class ClassHelperAttributeFactory : ClassReference
		{
			public static ClassHelperAttributeFactory Instance;

			public ClassHelperAttributeFactory()
				: base()
			{
				FInstanceTypeHandle = typeof(TClassHelperAttribute).TypeHandle;
			}

			static ClassHelperAttributeFactory()
			{
				Instance = new ClassHelperAttributeFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TClassHelperAttribute).TypeHandle);
			}
			public virtual Object Create(Type AHelperFor)
			{
				Object result = new TClassHelperAttribute(AHelperFor);
				return result;
			}

			public virtual Object Create(Type AHelperFor, Type AHelperIntf)
			{
				Object result = new TClassHelperAttribute(AHelperFor, AHelperIntf);
				return result;
			}
		}

	}

	/// <summary>
	/// Helper for every Object: each operation is a static method with Self as first argument, and
	/// the Instance wrappers at the end apply the same operations to FInstance.
	/// </summary>
	[CLSCompliant(false)]
	[TClassHelper(typeof(Object))]
	[ComVisible(false)]
	[TUnitName("Elrevia.Delphi.System")]
	public class TObjectHelper : TClassHelperBase
	{
		[TMethod(32u)]
		public static void Free(Object Self)
		{
			// Only IDisposable objects are acted on; null and non-disposable objects are left
			// alone. The order is the object's own BeforeFree notice, then the unit-wide
			// VCLFreeNotify hook, then Dispose.
			if ((Self != null) && (Self is IDisposable))
			{
				IFreeNotify VCLComObj = Self as IFreeNotify;
				if (VCLComObj != null)
					VCLComObj.BeforeFree();
				if (Elrevia.Delphi.Units.System.VCLFreeNotify != null)
					Elrevia.Delphi.Units.System.VCLFreeNotify(Self);
				((IDisposable) (Self)).Dispose();
			}
		}

		[TMethod(32u)]
		public static ClassReference ClassType(Object Self)
		{
			// Turns Self into a ClassReference through PtrOf, takes its instance type and looks up
			// the registered ClassReference for that type handle.
			ClassReference result = Elrevia.Delphi.Units.System.GetClassReference(TObjectHelper.ClassInfo(Elrevia.Delphi.Units.System.PtrOf(Self)).TypeHandle);
			return result;
		}

		[TMethod(36u)]
		public static String ClassName(ClassReference Self)
		{
			String result;
			Type LType;
			// Starts from the short .NET type name, without its namespace.
			LType = Self.InstanceType();
			result = LType.Name;
			// With TraditionalClassNames on, typeof(Object) gives "TObject", typeof(Guid) gives
			// "TGUID" and typeof(ClassReference) gives "TClass"; the VCLGetClassName hook then
			// receives the type and that name and may replace it. Both steps are skipped when the
			// flag is off.
			if (Elrevia.Delphi.Units.System.TraditionalClassNames)
			{
				if (LType.Equals(typeof(Object)))
					result = "TObject";
				else
					if (LType.Equals(typeof(Guid)))
						result = "TGUID";
					else
						if (LType.Equals(typeof(ClassReference)))
							result = "TClass";
				if (Elrevia.Delphi.Units.System.VCLGetClassName != null)
					result = Elrevia.Delphi.Units.System.VCLGetClassName(LType, result);
			}
			return result;
		}

		[TMethod(36u)]
		public static Boolean ClassNameIs(ClassReference Self, [In] String Name)
		{
			Boolean result = false;
			// Case-insensitive, so "tobject" matches "TObject"; a null Name compares as unequal
			// and gives false.
			result = String.Compare(TObjectHelper.ClassName(Self), Name, true) == 0;
			return result;
		}

		[TMethod(36u)]
		public static ClassReference ClassParent(ClassReference Self)
		{
			// The parent comes from ClassReference's own ClassParent, not from reflection here.
			ClassReference result = Self.ClassParent();
			return result;
		}

		[TMethod(36u)]
		public static Type ClassInfo(ClassReference Self)
		{
			Type result = Self.InstanceType();
			return result;
		}

		[TMethod(36u)]
		public static Boolean InheritsFrom(ClassReference Self, ClassReference AClass)
		{
			Boolean result = false;
			Type LClassInfo = null;
			Type LAClassInfo = null;
			// A null on either side gives false instead of throwing.
			if ((Self == null) || (AClass == null))
				return result;
			LClassInfo = TObjectHelper.ClassInfo(Self);
			LAClassInfo = TObjectHelper.ClassInfo(AClass);
			// IsAssignableFrom makes a class inherit from itself and also counts interfaces its
			// type implements, so InheritsFrom(X, X) is true.
			result = LAClassInfo.IsAssignableFrom(LClassInfo);
			return result;
		}

		[TMethod(36u)]
		public static MemberInfo MethodAddress(ClassReference Self, [In] String AName)
		{
			Type FType;
			MemberInfo result = null;
			// ProxySystemSupport gets the first chance; its result stands when it returns true.
			// Otherwise a null or empty name gives null, and any other name is looked up by
			// reflection.
			if ((Elrevia.Delphi.Units.System.ProxySystemSupport == null) || !Elrevia.Delphi.Units.System.ProxySystemSupport.GetMethodAddress(Self, AName, out result))
				if ((AName != null ? AName.Length : 0) > 0)
					try
					{
						// Only instance methods, public or not, are searched. GetMethod throws
						// AmbiguousMatchException when the name is overloaded, and the handler
						// below then walks from the instance type up its base types, taking the
						// first declared method with that name, so the most derived declaration
						// wins.
						result = Self.InstanceType().GetMethod(AName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.InvokeMethod);
					}
					catch (AmbiguousMatchException e)
					{
						// CurrentException holds the ambiguity error only while the fallback
						// search runs and is cleared after it.
						Elrevia.Delphi.Units.System.CurrentException = e;
						for (FType = Self.InstanceType(); (result == null) && (FType != null); FType = FType.BaseType)
							result = FindDeclaredMethod(FType, AName);
						Elrevia.Delphi.Units.System.CurrentException = null;
					}
				else result = null;
			return result;
		}

		/// <summary>
		/// Name comparison is exact and case-sensitive; DeclaredOnly leaves inherited methods to
		/// the caller's walk up the base types.
		/// </summary>
		private static MethodInfo FindDeclaredMethod(Type AType, String AName)
		{
			foreach (MethodInfo LMethod in AType.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.InvokeMethod))
				if (LMethod.Name == AName)
					return LMethod;
			return null;
		}

		[TMethod(36u)]
		public static String MethodName(ClassReference Self, MemberInfo ACode)
		{
			String result = null;
			// Returns an empty string, never null, when ACode is null, has an empty name or no
			// declaring type, or is declared on a type that is neither Self's type nor assignable
			// from it. A method declared on a base class of Self's type returns its name; one
			// declared only on a derived class returns "".
			if ((ACode == null) || (Elrevia.Delphi.Units.System.CompareStr(ACode.Name, "") == 0) || (ACode.DeclaringType == null) || (!ACode.DeclaringType.Equals(TObjectHelper.ClassInfo(Self)) && !ACode.DeclaringType.IsAssignableFrom(TObjectHelper.ClassInfo(Self))))
				result = "";
			else
				result = ACode.Name;
			return result;
		}

		[TMethod(32u)]
		public static Object FieldAddress(Object Self, [In] String AName)
		{
			Object result = null;
			// Returns the FieldInfo from GetField(name), which finds public instance and static
			// fields only, or null when no such field exists or the name is empty.
			if ((AName != null ? AName.Length : 0) > 0)
				result = Self.GetType().GetField(AName);
			else result = null;
			return result;
		}

		[TMethod(32u)]
		public static void Dispatch(Object Self, ref Object Message)
		{
			// One-element argument array shared by both Invoke calls; a by-ref handler parameter
			// writes its new value back into LArgs[0].
			Object[] LArgs = new Object[1];
			Int32 LMsgID = 0;
			Boolean LChanged = false;
			Exception e;
			Type LType;
			MethodInfo LMethod = null;
			MethodInfo LDefault = null;
			Type LMsgType = null;
			MethodTable LMetaData;
			// The message ID picks the handler; Message itself is the object passed to it.
			LMsgID = Elrevia.Delphi.Units.System.GetMessageID(Message);
			LType = Self.GetType();
			if (LType != null)
				do 
				{
					// MethodMaps is created lazily and caches one MethodTable per type handle, so
					// each type's methods are scanned only once.
					if (Elrevia.Delphi.Units.System.MethodMaps == null)
						Elrevia.Delphi.Units.System.MethodMaps = new Hashtable();
					LMetaData = (MethodTable) Elrevia.Delphi.Units.System.MethodMaps[LType.TypeHandle];
					if (LMetaData == null)
					{
						LMetaData = new MethodTable(LType);
						Elrevia.Delphi.Units.System.MethodMaps[LType.TypeHandle] = LMetaData;
					}
					
					// The first type on the way up that has a handler for the ID wins, so a
					// derived class overrides its base.
					LMethod = LMetaData[LMsgID];
					if (LMethod != null)
					{
						// MethodTable keeps only one-parameter methods, so index 0 always exists;
						// a ref parameter is unwrapped to its element type for the instance check.
						LMsgType = LMethod.GetParameters()[0].ParameterType;
						if (LMsgType.IsByRef)
							LMsgType = LMsgType.GetElementType();
						LChanged = false;
						// A message of another type is converted with Convert.ChangeType; for
						// example an Int32 message sent to a handler taking Int64 is passed as an
						// Int64. LChanged then stops the handler's changes from being copied back,
						// since they apply to the converted copy.
						if (LMsgType.IsInstanceOfType(Message))
							LArgs[0] = Message;
						else
						{
							LChanged = true;
							LArgs[0] = global::System.Convert.ChangeType(Message, LMsgType, global::System.Globalization.NumberFormatInfo.InvariantInfo);
						}
						
						try
						{
							LMethod.Invoke(Self, LArgs);
						}
						catch (Exception LError)
						{
							// Reflection wraps the handler's exception in
							// TargetInvocationException; CurrentException keeps the wrapper, while
							// the loop unwraps to the innermost exception and throws that.
							Elrevia.Delphi.Units.System.CurrentException = LError;
							e = LError;
							while ((e is TargetInvocationException) && ((e as TargetInvocationException).InnerException != null))
								e = (e as TargetInvocationException).InnerException;
							throw e;
						}
						
						if (!LChanged)
							Message = LArgs[0];
						return;
					}
					else
					{
						// Keeps the DefaultHandler of the most derived type that declares one,
						// because later types on the way up are only used while LDefault is still
						// null.
						if (LDefault == null)
							LDefault = LMetaData.Default;
					}
					
					LType = LType.BaseType;
				} while (!(LType == null));
			
			// Runs only when no type in the chain had a handler for the ID; the message is passed
			// without conversion and the result is always copied back.
			if (LDefault != null)
			{
				LArgs[0] = Message;
				try
				{
					LDefault.Invoke(Self, LArgs);
				}
				catch (Exception LError)
				{
					Elrevia.Delphi.Units.System.CurrentException = LError;
					e = LError;
					while ((e is TargetInvocationException) && ((e as TargetInvocationException).InnerException != null))
						e = (e as TargetInvocationException).InnerException;
					throw e;
				}
				
				Message = LArgs[0];
			}
		}


		public TObjectHelper()
			: base()
		{
		}

		/// <summary>
		/// These wrappers apply the static operations to FInstance, which must be set before they
		/// are called.
		/// </summary>
		[TMethod(129u)]
		public  void InstanceDispatch(ref Object Message)
		{
			Dispatch(this.FInstance, ref Message);
		}

		[TMethod(129u)]
		public Object InstanceFieldAddress([In] String AName)
		{
			Object result = FieldAddress(FInstance, AName);
			return result;
		}

		[TMethod(129u)]
		public ClassReference InstanceClassType()
		{
			ClassReference result = ClassType(FInstance);
			return result;
		}

		[TMethod(129u)]
		public  void InstanceFree()
		{
			Free(this.FInstance);
		}
	}


	[TUnitName("Elrevia.Delphi.System")]
	public class TClassHelperBase 
	{
		/// <summary>
		/// Object the helper acts on for the Instance wrappers; nothing in this class sets it.
		/// </summary>
		public Object FInstance;

		static TClassHelperBase()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
		}

		public TClassHelperBase()
			: base()
		{
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public class ClassHelperBaseFactory : ClassReference
		{
			public static ClassHelperBaseFactory Instance;

			public ClassHelperBaseFactory()
				: base()
			{
				FInstanceTypeHandle = typeof(TClassHelperBase).TypeHandle;
			}

			static ClassHelperBaseFactory()
			{
				Instance = new ClassHelperBaseFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TClassHelperBase).TypeHandle);
			}
			public virtual Object Create()
			{
				Object result = new TClassHelperBase();
				return result;
			}

		}
	}

	[AttributeUsage(AttributeTargets.Constructor|AttributeTargets.Method)]
	[TUnitName("Elrevia.Delphi.System")]
	public class TMethodAttribute : Attribute
	{
		/// <summary>
		/// Flags passed as the attribute argument, stored unchanged.
		/// </summary>
		private UInt32 FValue;

		[Browsable(false)]
		public UInt32 Value
		{
			get
			{
				UInt32 result = FValue;
				return result;
			}
		}

		public TMethodAttribute(UInt32 AValue)
			: base()
		{
			FValue = AValue;
		}

		/// <summary>
		/// The same flags given as an enum value (method kind, member attributes), as code from
		/// other compilers writes them.
		/// </summary>
		public TMethodAttribute(Object AValue)
			: this(Convert.ToUInt32(AValue, global::System.Globalization.CultureInfo.InvariantCulture))
		{
		}

		/// <summary>
		/// Static constructor runs the unit's class constructor, as the other types here do.
		/// </summary>
		static TMethodAttribute()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public class MethodAttributeFactory : ClassReference
		{
			public static MethodAttributeFactory Instance;

			public MethodAttributeFactory()
				: base()
			{
				FInstanceTypeHandle = typeof(TMethodAttribute).TypeHandle;
			}

			static MethodAttributeFactory()
			{
				Instance = new MethodAttributeFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TMethodAttribute).TypeHandle);
			}
			/// <summary>
			/// Only the UInt32 constructor is reachable through the factory.
			/// </summary>
			public virtual Object Create(UInt32 AValue)
			{
				Object result = new TMethodAttribute(AValue);
				return result;
			}
		}
	}


	[AttributeUsage(AttributeTargets.Method, AllowMultiple = false)]
	[TUnitName("Elrevia.Delphi.System")]
	public class MessageMethodAttribute : Attribute
	{
		/// <summary>
		/// Internal, so other code in the assembly can set the ID without the constructor.
		/// </summary>
		internal Int32 FID;

		[Browsable(false)]
		public Int32 ID
		{
			get
			{
				Int32 result = FID;
				return result;
			}
		}

		/// <summary>
		/// The ID is the key under which MethodTable registers the tagged method.
		/// </summary>
		public MessageMethodAttribute(Int32 AID)
			: base()
		{
			FID = AID;
		}

		static MessageMethodAttribute()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
		}

		[CLSCompliant(false)]
		[ComVisible(false)]
		public class MessageMethodAttributeFactory : ClassReference
		{
			public static MessageMethodAttributeFactory Instance;

			public MessageMethodAttributeFactory()
				: base()
			{
				FInstanceTypeHandle = typeof(MessageMethodAttribute).TypeHandle;
			}

			static MessageMethodAttributeFactory()
			{
				Instance = new MessageMethodAttributeFactory();
				RuntimeHelpers.RunClassConstructor(typeof(MessageMethodAttribute).TypeHandle);
			}
			public virtual Object Create(Int32 AID)
			{
				Object result = new MessageMethodAttribute(AID);
				return result;
			}
		}
	}

	/// <summary>
	/// Per-type lookup table built by Dispatch: message ID to handler method, plus the type's
	/// DefaultHandler.
	/// </summary>
	internal class MethodTable
	{
		internal Hashtable FMethods;
		internal MethodInfo FDefault;

		[IndexerName("Items")]
		[Browsable(false)]
		public MethodInfo this[Int32 Index]
		{
			get
			{
				MethodInfo result = GetItems(Index);
				return result;
			}
		}

		[Browsable(false)]
		public MethodInfo Default
		{
			get
			{
				MethodInfo result = FDefault;
				return result;
			}
		}

		internal MethodInfo GetItems(Int32 Index)
		{
			// Hashtable returns null for a missing key, so an unknown ID gives null rather than
			// throwing, and Dispatch moves on to the base type.
			MethodInfo result = ((MethodInfo) (FMethods[Index]));
			return result;
		}

		[ReflectionPermission(SecurityAction.Assert, MemberAccess=true, TypeInformation=true)]
		public MethodTable(Type ClassType)
		{
			FMethods = new Hashtable();
			// DeclaredOnly keeps inherited methods out; Dispatch reaches them by building tables
			// for the base types.
			MethodInfo[] LMethods = ClassType.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (LMethods != null)
				foreach (MethodInfo LMethod in LMethods)
				{
					// A tagged method with other than exactly one parameter is ignored. When two
					// methods carry the same ID, the later one in GetMethods order overwrites the
					// earlier.
					Object[] LAttributes = LMethod.GetCustomAttributes(typeof(MessageMethodAttribute), false);
					if ((LAttributes != null ? LAttributes.Length : 0) > 0)
					{
						ParameterInfo[] LParams = LMethod.GetParameters();
						if ((LParams != null ? LParams.Length : 0) == 1)
							foreach (Object LAttribute in LAttributes)
								FMethods[((MessageMethodAttribute) (LAttribute)).ID] = LMethod;
					}
				}
			
			// The default handler must be public, declared on this type and take one parameter;
			// any other match is dropped to null.
			FDefault = ClassType.GetMethod("DefaultHandler", BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public);
			if (FDefault != null)
			{
				ParameterInfo[] LParams = FDefault.GetParameters();
				if ((LParams != null ? LParams.Length : 0) != 1)
					FDefault = null;
			}
		}

		/// <summary>
		/// MethodTable carries its own forwarding copies of the TObject operations, like
		/// TAliasTypeBase.
		/// </summary>
		public void Free()
		{
			TObjectHelper.Free(this);
		}

		[return: TAliasType(typeof(ClassReference))]
		public ClassReference ClassType()
		{
			ClassReference result = TObjectHelper.ClassType(this);
			return result;
		}

		/// <summary>
		/// Class methods take MethodTableFactory as Self and pass it on as a ClassReference.
		/// </summary>
		[TMethod(4u)]
		public static String ClassName(MethodTableFactory Self)
		{
			String result = TObjectHelper.ClassName(Self);
			return result;
		}

		[TMethod(4u)]
		public static Boolean ClassNameIs(MethodTableFactory Self, [In] String Name)
		{
			Boolean result = TObjectHelper.ClassNameIs(Self, Name);
			return result;
		}

		[TMethod(4u)]
		[return: TAliasType(typeof(ClassReference))]
		public static ClassReference ClassParent(MethodTableFactory Self)
		{
			ClassReference result = TObjectHelper.ClassParent(Self);
			return result;
		}

		[TMethod(4u)]
		public static Type ClassInfo(MethodTableFactory Self)
		{
			Type result = TObjectHelper.ClassInfo(Self);
			return result;
		}

		[TMethod(4u)]
		public static Boolean InheritsFrom(MethodTableFactory Self, ClassReference AClass)
		{
			Boolean result = TObjectHelper.InheritsFrom(Self, AClass);
			return result;
		}

		[TMethod(4u)]
		public static MemberInfo MethodAddress(MethodTableFactory Self, [In] String AName)
		{
			MemberInfo result = TObjectHelper.MethodAddress(Self, AName);
			return result;
		}

		[TMethod(4u)]
		public static String MethodName(MethodTableFactory Self, MemberInfo ACode)
		{
			String result = TObjectHelper.MethodName(Self, ACode);
			return result;
		}

		public Object FieldAddress([In] String AName)
		{
			Object result = TObjectHelper.FieldAddress(this, AName);
			return result;
		}

		public void Dispatch(ref Object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}

		/// <summary>
		/// Static constructor runs the unit's class constructor before the table is used.
		/// </summary>
		static MethodTable()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public class MethodTableFactory : ClassReference
		{
			public static MethodTableFactory Instance;

			public MethodTableFactory()
				: base()
			{
				FInstanceTypeHandle = typeof(MethodTable).TypeHandle;
			}

			static MethodTableFactory()
			{
				Instance = new MethodTableFactory();
				RuntimeHelpers.RunClassConstructor(typeof(MethodTable).TypeHandle);
			}
			public virtual Object Create(Type ClassType)
			{
				Object result = new MethodTable(ClassType);
				return result;
			}
		}
	}

	/// <summary>
	/// Same forwarding pattern as TAliasTypeBase and MethodTable: instance members pass this,
	/// static members pass the factory.
	/// </summary>
	internal class ObjectBase
	{
		public ObjectBase()
			: base()
		{
		}

		public void Free()
		{
			TObjectHelper.Free(this);
		}

		[return: TAliasType(typeof(ClassReference))]
		public ClassReference ClassType()
		{
			ClassReference result = TObjectHelper.ClassType(this);
			return result;
		}

		/// <summary>
		/// The factory stands in for the metaclass, so the name comes from the type whose handle it
		/// recorded.
		/// </summary>
		[TMethod(4u)]
		public static String ClassName(ObjectBaseFactory Self)
		{
			String result = TObjectHelper.ClassName(Self);
			return result;
		}

		[TMethod(4u)]
		public static Boolean ClassNameIs(ObjectBaseFactory Self, [In] String Name)
		{
			Boolean result = TObjectHelper.ClassNameIs(Self, Name);
			return result;
		}

		[TMethod(4u)]
		[return: TAliasType(typeof(ClassReference))]
		public static ClassReference ClassParent(ObjectBaseFactory Self)
		{
			ClassReference result = TObjectHelper.ClassParent(Self);
			return result;
		}

		[TMethod(4u)]
		public static Type ClassInfo(ObjectBaseFactory Self)
		{
			Type result = TObjectHelper.ClassInfo(Self);
			return result;
		}

		[TMethod(4u)]
		public static Boolean InheritsFrom(ObjectBaseFactory Self, ClassReference AClass)
		{
			Boolean result = TObjectHelper.InheritsFrom(Self, AClass);
			return result;
		}

		[TMethod(4u)]
		public static MemberInfo MethodAddress(ObjectBaseFactory Self, [In] String AName)
		{
			MemberInfo result = TObjectHelper.MethodAddress(Self, AName);
			return result;
		}

		[TMethod(4u)]
		public static String MethodName(ObjectBaseFactory Self, MemberInfo ACode)
		{
			String result = TObjectHelper.MethodName(Self, ACode);
			return result;
		}

		public Object FieldAddress([In] String AName)
		{
			Object result = TObjectHelper.FieldAddress(this, AName);
			return result;
		}

		public void Dispatch(ref Object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}

		static ObjectBase()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public class ObjectBaseFactory : ClassReference
		{
			public static ObjectBaseFactory Instance;

			public ObjectBaseFactory()
				: base()
			{
				FInstanceTypeHandle = typeof(ObjectBase).TypeHandle;
			}

			static ObjectBaseFactory()
			{
				Instance = new ObjectBaseFactory();
				RuntimeHelpers.RunClassConstructor(typeof(ObjectBase).TypeHandle);
			}
			public virtual Object Create()
			{
				Object result = new ObjectBase();
				return result;
			}
		}
	}


	/// <summary>
	/// AllowMultiple is true, so a type may carry several unit names.
	/// </summary>
	[TUnitName("Elrevia.Delphi.System")]
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Interface | AttributeTargets.Enum | AttributeTargets.Delegate, AllowMultiple = true)]
	public class TUnitNameAttribute : Attribute
	{
		internal String FUnitName;

		[Browsable(false)]
		public String UnitName
		{
			get
			{
				String result = FUnitName;
				return result;
			}
		}

		public TUnitNameAttribute(String AName)
			: base()
		{
			// The name is stored as given, including null.
			FUnitName = AName;
		}

		static TUnitNameAttribute()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public class UnitNameAttributeFactory : ClassReference
		{
			public static UnitNameAttributeFactory Instance;

			public UnitNameAttributeFactory()
				: base()
			{
				FInstanceTypeHandle = typeof(TUnitNameAttribute).TypeHandle;
			}

			static UnitNameAttributeFactory()
			{
				Instance = new UnitNameAttributeFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TUnitNameAttribute).TypeHandle);
			}
			public virtual Object Create(String AName)
			{
				Object result = new TUnitNameAttribute(AName);
				return result;
			}
		}

	}

	[TUnitName("Elrevia.Delphi.System")]
	[AttributeUsage(AttributeTargets.Enum)]
	public class TSubrangeAttribute : Attribute
	{
		static TSubrangeAttribute()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
		}

		/// <summary>
		/// The parameterless constructor leaves MinValue and MaxValue at 0.
		/// </summary>
		public TSubrangeAttribute()
			: base()
		{
		}

		/// <summary>
		/// Bounds are set only through the two-argument constructor.
		/// </summary>
		public long MinValue { get; }
		public long MaxValue { get; }

		public TSubrangeAttribute(long AMinValue, long AMaxValue)
			: base()
		{
			MinValue = AMinValue;
			MaxValue = AMaxValue;
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public class SubrangeAttributeFactory : ClassReference
		{
			public static SubrangeAttributeFactory Instance;

			public SubrangeAttributeFactory()
				: base()
			{
				FInstanceTypeHandle = typeof(TSubrangeAttribute).TypeHandle;
			}

			static SubrangeAttributeFactory()
			{
				Instance = new SubrangeAttributeFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TSubrangeAttribute).TypeHandle);
			}
			/// <summary>
			/// The factory uses only the parameterless constructor, so attributes it creates have
			/// both bounds at 0.
			/// </summary>
			public virtual Object Create()
			{
				Object result = new TSubrangeAttribute();
				return result;
			}
		}
	}
}
