/*
 * Lets the VCL designer work with classes that exist only at design time. CreateSubType emits a
 * real subclass of a base component type into one shared dynamic assembly. The subclass gets
 * forwarding constructors, a Notification override that routes through notification hooks, and a
 * nested metaclass, and is then wrapped in a TProxyType that reports the designer's chosen class
 * and unit names. Static maps shared by all proxies record which types are proxied and the
 * method-property values stored per component instance. Each proxy also keeps named TMethodProxy
 * stubs that stand in for methods without code. The static constructor must run first: it builds
 * the assembly, resolves the notification methods the emitted code calls, and installs a
 * TProxyIntercept as the hook in the system and TypInfo units.
 */
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.TypInfo;


namespace Elrevia.Vcl.Design.Proxies {

internal partial class TProxyType : System.Reflection.TypeDelegator {
	/// <summary>
	/// The single dynamic assembly that holds every emitted proxy subtype and its metaclass. It is
	/// created RunAndSave so SaveIt can also write it to disk.
	/// </summary>
	private static System.Reflection.Emit.AssemblyBuilder dynamicAssembly;
	/// <summary>
	/// Module of dynamicAssembly in which CreateSubType defines each proxy type; the true argument
	/// at creation asks for symbol information.
	/// </summary>
	private static System.Reflection.Emit.ModuleBuilder dynamicModule;
	/// <summary>
	/// Numeric suffix for emitted type names. It starts at zero, grows by one per CreateSubType
	/// call and is never reset, so emitted names stay unique in the app domain.
	/// </summary>
	private static int typeCounter;
	/// <summary>
	/// Set by the first CreateMetaSubType call to the metaclass ancestor just below object, the
	/// class on which the two private fields below are looked up.
	/// </summary>
	private static System.Type metaBaseType;
	/// <summary>
	/// Private instance field that each emitted metaclass constructor sets to the token of the type
	/// it was built for.
	/// </summary>
	private static System.Reflection.FieldInfo instanceTypeHandleField;
	/// <summary>
	/// Private instance field that an emitted metaclass constructor sets to the parent metaclass
	/// singleton when the base type is itself an emitted proxy.
	/// </summary>
	private static System.Reflection.FieldInfo classParentField;
	/// <summary>
	/// Resolved once by the static constructor; every emitted Notification override calls these two
	/// methods, in this order.
	/// </summary>
	private static System.Reflection.MethodInfo handleNotificationMethod;
	private static System.Reflection.MethodInfo sendNotificationMethod;
	/// <summary>
	/// Keys are emitted subtypes (from CreateSubType) and existing types made proxies by
	/// ChangeToProxyType; values are their metaclass types. Membership here is what FindRealType
	/// and IsSubTyped test.
	/// </summary>
	private static System.Collections.Hashtable realTypeMap;
	/// <summary>
	/// Maps a component instance to the TInstanceRef holding its method-property values; an
	/// instance with no entry has nothing stored.
	/// </summary>
	private static System.Collections.Hashtable methodPropMap;
	/// <summary>
	/// Class name reported by Name and FullName in place of the emitted ProxyTypeN name.
	/// </summary>
	private string className;
	/// <summary>
	/// Unit name reported as Namespace and UnitName; it may be empty.
	/// </summary>
	private string proxyUnit;
	/// <summary>
	/// Per-proxy map from method name to its TMethodProxy stub, kept in step by CreateMethod,
	/// RenameMethod and DestroyMethod.
	/// </summary>
	private System.Collections.Hashtable methodMap;

	/// <summary>
	/// Applies AAttribute to the type being built through the attribute's constructor that takes
	/// one bool, found from AValue's runtime type (System.Boolean).
	/// </summary>
	[TMethod(4u)]
	protected static void CreateBoolAttribute(ce Self, System.Reflection.Emit.TypeBuilder ATypeBuilder, System.Type AAttribute, [DefaultParameterValue(true)] bool AValue) {
		System.Type VType;

		System.Reflection.ConstructorInfo VConstructorInfo;
		VType = AAttribute;
		VConstructorInfo = VType.GetConstructor(new System.Type[] { AValue.GetType() });
		ATypeBuilder.SetCustomAttribute(new System.Reflection.Emit.CustomAttributeBuilder(VConstructorInfo, new object[] { AValue }));
	}

	[TMethod(4u)]
	protected static System.Type CreateMetaSubType(ce Self, System.Type ABaseType, System.Type AType, System.Reflection.Emit.TypeBuilder ATypeBuilder) {
		System.Type VMetaType;
		// The base type's metaclass is the class of its class reference (the nested one that
		// keeps its Create overloads, else the plain ClassReference).
		VMetaType = Elrevia.Delphi.Units.System.ClassOfTypeHandle(ABaseType.TypeHandle).GetType();
		if (VMetaType == null) {
			throw new EProxyError(Elrevia.Delphi.Units.System.LoadResourceString(typeof(Unit), "Elrevia.Vcl.Design.Proxies:SCouldNotFindBaseMeta"));
		}	// if VMetaType = nil
		// Done once: the walk stops at the class whose base is object, and the two private fields
		// are looked up on it and cached for all later calls.
		if (metaBaseType == null) {
			metaBaseType=VMetaType;
			// Example: for object ← A ← B ← VMetaType the loop ends with metaBaseType = A.
			while (metaBaseType.BaseType != null) {
				if (metaBaseType.BaseType.Equals(typeof(object))) {
					break;
				}
				metaBaseType = metaBaseType.BaseType;
			}  // while metaBaseType.BaseType <> nil...
			instanceTypeHandleField=metaBaseType.GetField("FInstanceTypeHandle", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
			if (instanceTypeHandleField == null) {
				throw new EProxyError(Elrevia.Delphi.Units.System.LoadResourceString(typeof(Unit), "Elrevia.Vcl.Design.Proxies:SCouldNotFindTypeHandle"));
			}	// if instanceTypeHandleField = nil
			classParentField=metaBaseType.GetField("FClassParent", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
			if (classParentField == null) {
				throw new EProxyError(Elrevia.Delphi.Units.System.LoadResourceString(typeof(Unit), "Elrevia.Vcl.Design.Proxies:SCouldNotFindParent"));
			}	// if classParentField = nil
		}	// if not assigned(metaBaseType)
		System.Type VType;
		System.Reflection.Emit.TypeBuilder VTypeBuilder;
		System.Reflection.ConstructorInfo VBaseConstructor;
		System.Reflection.Emit.ConstructorBuilder VConstructorBuilder;
		System.Reflection.Emit.ConstructorBuilder VTypeInitializer;
		System.Reflection.Emit.ILGenerator VILEmitter;
		System.Reflection.FieldInfo VClassParentFieldInfo;
		System.Reflection.FieldInfo VInstanceField;
		VTypeBuilder=ATypeBuilder.DefineNestedType("@Meta" + ATypeBuilder.Name, System.Reflection.TypeAttributes.NestedPublic | System.Reflection.TypeAttributes.BeforeFieldInit, VMetaType);		// Decorate our Metaclass the same way
		CreateBoolAttribute(Self, VTypeBuilder, typeof(System.CLSCompliantAttribute), true);
		CreateBoolAttribute(Self, VTypeBuilder, typeof(System.Runtime.InteropServices.ComVisibleAttribute), true);		// Create "internal instance" field
		// Family | FamANDAssem gives access bits 4 | 2 = 6, the value of FieldAttributes.Public,
		// so the field is public. That lets the GetField lookup further down find it when this
		// metaclass is later the base of another one.
		VInstanceField = VTypeBuilder.DefineField("@Instance", VTypeBuilder, System.Reflection.FieldAttributes.Static | System.Reflection.FieldAttributes.Family | System.Reflection.FieldAttributes.FamANDAssem);		// code constructor to initialize type field
		VConstructorBuilder=VTypeBuilder.DefineConstructor(System.Reflection.MethodAttributes.Public 
			| System.Reflection.MethodAttributes.HideBySig, System.Reflection.CallingConventions.Standard, new System.Type[] { });
		VILEmitter=VConstructorBuilder.GetILGenerator();		VBaseConstructor=VMetaType.GetConstructor(new System.Type[] { });
		if (VBaseConstructor == null) {
			throw new EProxyError(Elrevia.Delphi.Units.System.LoadResourceString(typeof(Unit), "Elrevia.Vcl.Design.Proxies:SCouldNotFindConstructor"));
		}	// if VBaseConstructor = nil
		// Emitted constructor: calls the base metaclass's parameterless constructor, then stores
		// AType's RuntimeTypeHandle (ldtoken) into FInstanceTypeHandle.
		VILEmitter.Emit(System.Reflection.Emit.OpCodes.Ldarg_0);
		VILEmitter.Emit(System.Reflection.Emit.OpCodes.Call, VBaseConstructor);
		VILEmitter.Emit(System.Reflection.Emit.OpCodes.Ldarg_0);
		VILEmitter.Emit(System.Reflection.Emit.OpCodes.Ldtoken, AType);
		VILEmitter.Emit(System.Reflection.Emit.OpCodes.Stfld, instanceTypeHandleField);
		// This field is found when the base metaclass was itself emitted here, that is, when
		// ABaseType is an earlier proxy type. FClassParent then points at that proxy's metaclass
		// singleton, chaining proxy metaclasses together.
		VClassParentFieldInfo=VMetaType.GetField("@Instance", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static);
		if (VClassParentFieldInfo != null) {
			VILEmitter.Emit(System.Reflection.Emit.OpCodes.Ldarg_0);
			VILEmitter.Emit(System.Reflection.Emit.OpCodes.Ldsfld, VClassParentFieldInfo);
			VILEmitter.Emit(System.Reflection.Emit.OpCodes.Stfld, classParentField);
		}	// if VClassParentFieldInfo <> nil
		VILEmitter.Emit(System.Reflection.Emit.OpCodes.Ret);		// Code type constructor to initialize @Instance
		// Type initializer: creates one instance with the constructor above and keeps it in
		// @Instance, the value that child metaclasses read as their parent.
		VTypeInitializer = VTypeBuilder.DefineTypeInitializer();
		VILEmitter=VTypeInitializer.GetILGenerator();
		VILEmitter.Emit(System.Reflection.Emit.OpCodes.Newobj, VConstructorBuilder);
		VILEmitter.Emit(System.Reflection.Emit.OpCodes.Stsfld, VInstanceField);
		VILEmitter.Emit(System.Reflection.Emit.OpCodes.Ret);
		VType=VTypeBuilder.CreateType();
		return VType;
	}  // CreateMetaSubType

	/// <summary>
	/// Copies the public instance constructors of the nearest class, starting at ABaseType, that
	/// has any. The walk stops at the first class that yields constructors, so classes further up
	/// add none. Each copy has the same attributes and parameter types and forwards every argument
	/// to the original.
	/// </summary>
	[TMethod(4u)]
	protected static void CodeGenConstructors(ce Self, System.Type ABaseType, System.Reflection.Emit.TypeBuilder ATypeBuilder) {
		int I;
		int K;
		System.Type VClass;
		System.Type[] VArguments;
		System.Reflection.ConstructorInfo[] VConstructors;
		System.Reflection.ConstructorInfo VConstructor;
		System.Reflection.ParameterInfo[] VParameters;
		System.Reflection.Emit.ConstructorBuilder VNewConstructor;
		System.Reflection.Emit.ILGenerator VILEmitter;
		VClass=ABaseType;
		while (VClass != null) {
			VConstructors = VClass.GetConstructors();
			// GetConstructors with no arguments returns only public instance constructors, so
			// classes with only non-public ones are skipped.
			if ((VConstructors != null ? VConstructors.Length : 0) != 0) {
				for (K = 0; K <= VConstructors.Length - 1; K++) {
					VConstructor = VConstructors[K];
					VParameters = VConstructor.GetParameters();
					VArguments = new System.Type[VParameters != null ? VParameters.Length : 0];
					for (I = 0; I <= VArguments.Length - 1; I++) {
						VArguments[I] = VParameters[I].ParameterType;
					}	// For I := Low(VParameters) to High(VParameters)
					// Generate code for constructor
					VNewConstructor=ATypeBuilder.DefineConstructor(VConstructor.Attributes, VConstructor.CallingConvention, VArguments);
					VILEmitter=VNewConstructor.GetILGenerator();
					VILEmitter.Emit(System.Reflection.Emit.OpCodes.Ldarg_0);
					// Argument 0 is always this, so the declared parameters are loaded as 1 to
					// Length. Example: a base constructor (Component AOwner) yields this, argument
					// 1, call base constructor, ret.
					for (I = 1; I <= VArguments.Length; I++) {
						VILEmitter.Emit(System.Reflection.Emit.OpCodes.Ldarg_S, I);
					}
					VILEmitter.Emit(System.Reflection.Emit.OpCodes.Call, VConstructors[K]);
					// Return
					VILEmitter.Emit(System.Reflection.Emit.OpCodes.Ret);
				}  // for K = 0...
				break;
			}
			VClass = VClass.BaseType;
		}  // while VClass <> nil...
	}  // CodeGenConstructors

	/// <summary>
	/// Emits an override of Notification(Component, TOperation) only when the base type has one.
	/// The override calls HandleNotification(this, component, operation), then SendNotification
	/// with the same arguments, and calls the base implementation only when SendNotification's
	/// result is non-zero.
	/// </summary>
	[TMethod(4u)]
	protected static void CodeGenNotification(ce Self, System.Type ABaseType, System.Reflection.Emit.TypeBuilder ATypeBuilder) {
		System.Reflection.Emit.ILGenerator VILEmitter;
		System.Reflection.MethodInfo VOldMethod;
		System.Reflection.Emit.MethodBuilder VMethodBuilder;
		System.Type[] VArguments;
		System.Reflection.Emit.Label VLabel;
		VArguments = new System.Type[2] { typeof(System.ComponentModel.Component), typeof(TOperation) };
		VOldMethod = ABaseType.GetMethod("Notification", System.Reflection.BindingFlags.NonPublic 
			| System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Instance, 
			null, VArguments, null);
		if (VOldMethod != null) {
			// Define method
			VMethodBuilder = ATypeBuilder.DefineMethod(VOldMethod.Name, System.Reflection.MethodAttributes.Private 
				| System.Reflection.MethodAttributes.Virtual | System.Reflection.MethodAttributes.Family, 
				VOldMethod.CallingConvention, VOldMethod.ReturnType, VArguments);
			// Code it
			VILEmitter=VMethodBuilder.GetILGenerator();
			VILEmitter.Emit(System.Reflection.Emit.OpCodes.Ldarg_0);
			VILEmitter.Emit(System.Reflection.Emit.OpCodes.Ldarg_1);
			VILEmitter.Emit(System.Reflection.Emit.OpCodes.Ldarg_2);
			VILEmitter.Emit(System.Reflection.Emit.OpCodes.Call, handleNotificationMethod);
			VILEmitter.Emit(System.Reflection.Emit.OpCodes.Ldarg_0);
			VILEmitter.Emit(System.Reflection.Emit.OpCodes.Ldarg_1);
			VILEmitter.Emit(System.Reflection.Emit.OpCodes.Ldarg_2);
			VILEmitter.Emit(System.Reflection.Emit.OpCodes.Call, sendNotificationMethod);
			VLabel=VILEmitter.DefineLabel();
			// Brfalse consumes SendNotification's return value: a zero, false or null result jumps
			// to ret and the base method is skipped.
			VILEmitter.Emit(System.Reflection.Emit.OpCodes.Brfalse_S, VLabel);
			VILEmitter.Emit(System.Reflection.Emit.OpCodes.Ldarg_0);
			VILEmitter.Emit(System.Reflection.Emit.OpCodes.Ldarg_1);
			VILEmitter.Emit(System.Reflection.Emit.OpCodes.Ldarg_2);
			// Emitted with call rather than callvirt, so the base type's own body runs instead of
			// dispatching back into this override.
			VILEmitter.Emit(System.Reflection.Emit.OpCodes.Call, VOldMethod);
			VILEmitter.MarkLabel(VLabel);
			VILEmitter.Emit(System.Reflection.Emit.OpCodes.Ret);
		}	// if VOldMethod <> nil
	}  // CodeGenNotification

	/// <summary>
	/// True for both emitted subtypes and types registered by ChangeToProxyType, since both kinds
	/// are keys of realTypeMap.
	/// </summary>
	[TMethod(4u)]
	protected static bool FindRealType(ce Self, ref System.Type AType) {
		// A TProxyType is swapped for its underlying type so callers can pass either the
		// proxy or the emitted type; AType is changed for the caller too.
		if (AType is TProxyType) {
			AType = AType.UnderlyingSystemType;
		}  // if AType is TProxyType
		return realTypeMap.Contains(AType);
	}  // FindRealType

	/// <summary>
	/// Runs once before TProxyType is first used. It creates the shared maps and dynamic assembly,
	/// resolves the notification methods and installs the intercept; any failed lookup throws
	/// EProxyError here, which makes the type unusable afterwards.
	/// </summary>
	static TProxyType() {
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		realTypeMap=new System.Collections.Hashtable();
		methodPropMap=new System.Collections.Hashtable();
		System.Reflection.AssemblyName VAssemblyName;
		VAssemblyName = new System.Reflection.AssemblyName();
		VAssemblyName.Name="VclDesignTime_ProxyAssembly";
		dynamicAssembly = System.Threading.Thread.GetDomain().DefineDynamicAssembly(VAssemblyName, System.Reflection.Emit.AssemblyBuilderAccess.RunAndSave);
		dynamicModule = dynamicAssembly.DefineDynamicModule("VclDesignTime_ProxyModule", "VclDesignTime_ProxyAssembly.dll", true);
		// Assure that our assemblies are loaded into appdomain
		if (typeCounter < 0) {
			Unit.HandleNotification(null, null, TOperation.opInsert);
			Elrevia.Vcl.Classes.Unit.SendNotification(null, null, TOperation.opInsert);
		}  // if typeCounter < 0
		System.Reflection.Assembly VAssembly;
		VAssembly = typeof(EProxyError).Assembly;
		System.Type VType;
		VType = VAssembly.GetType("Elrevia.Vcl.Design.Proxies.Unit");
		// Looked up by name on the Unit class in this assembly, not on TProxyType's own
		// HandleNotification; it must be public and static.
		handleNotificationMethod = VType.GetMethod("HandleNotification", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.InvokeMethod);
		if (handleNotificationMethod == null) {
			throw new EProxyError(Elrevia.Delphi.Units.System.LoadResourceString(typeof(Unit), "Elrevia.Vcl.Design.Proxies:SNoHandleNotification"));
		}
		VAssembly = typeof(TOperation).Assembly;
		VType = VAssembly.GetType("Elrevia.Vcl.Classes.Unit");
		sendNotificationMethod = VType.GetMethod("SendNotification", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.InvokeMethod);
		if (sendNotificationMethod == null) {
			throw new EProxyError(Elrevia.Delphi.Units.System.LoadResourceString(typeof(Unit), "Elrevia.Vcl.Design.Proxies:SNoSendNotification"));
		}
		// The same systemProxy goes into both hook points; GetUnitName puts this value back after
		// clearing the TypInfo hook.
		systemProxy=new TProxyIntercept();
		Elrevia.Delphi.Units.System.ProxySystemSupport=systemProxy;
		Elrevia.Vcl.TypInfo.Unit.ProxyTypInfoSupport=systemProxy;
	}

	/// <summary>
	/// Ancestor is the type delegated to: the emitted subtype, or an existing type for
	/// ChangeToProxyType. Members not overridden here are answered by that type.
	/// </summary>
	public TProxyType(System.Type Ancestor, [In] string AClassName, [In] string AUnitName)
	: base (
		Ancestor
	) {
		className=AClassName;
		proxyUnit=AUnitName;
		methodMap=new System.Collections.Hashtable();
	}  // Create

	/// <summary>
	/// Example: unit "Unit1" and class "TForm1" give "Unit1.TForm1"; an empty unit gives ".TForm1".
	/// </summary>
	public override string FullName {
		get {
			return proxyUnit + "." + className;
		}
	}  // FullName

	public override string Name {
		get {
			return className;
		}
	}  // Name

	public override string Namespace {
		get {
			return proxyUnit;
		}
	}  // Namespace

	[Browsable(false)]
	public string UnitName {
		get {
			return proxyUnit;
		}
	}  // UnitName

	/// <summary>
	/// Maps an object to the proxy for its class through the class reference's class info; a class
	/// whose info is not a TProxyType throws EProxyError.
	/// </summary>
	[TMethod(4u)]
	public static TProxyType FindProxy(ce Self, object AInstance) {
		System.Type VClass;
		TProxyType Result;
		VClass = Elrevia.Delphi.TObjectHelper.ClassInfo(Elrevia.Delphi.Units.System.ClassOfObject(AInstance));
		if (!(VClass is TProxyType)) {
			throw new EProxyError(Elrevia.Delphi.Units.System.LoadResourceString(typeof(Unit), "Elrevia.Vcl.Design.Proxies:STypeNotSubType"));
		}  // if VClass is not type TProxyType
		Result = VClass as TProxyType;
		return Result;
	}  // FindProxy

	/// <summary>
	/// A null name makes the Hashtable indexer throw ArgumentNullException.
	/// </summary>
	public System.Reflection.MemberInfo CreateMethod([In] string AMethodName) {
		System.Reflection.MemberInfo Result;
		// Asking for an existing name returns the same TMethodProxy, so repeated requests share one
		// stub.
		Result = methodMap[AMethodName] as TMethodProxy;
		if (Result == null) {
			Result = new TMethodProxy(this, AMethodName);
			methodMap.Add(AMethodName, Result);
		}  // if Result=nil
		return Result;
	}  // CreateMethod

	/// <summary>
	/// Re-keys methodMap around the rename so lookups by the new name find the same stub. If
	/// another stub already holds the new name, Hashtable.Add throws ArgumentException.
	/// </summary>
	public void RenameMethod([In] System.Reflection.MemberInfo AMethodCode, [In] string AMethodName) {
		TMethodProxy VMember;
		if (!(AMethodCode is TMethodProxy)) {
			throw new EProxyError(Elrevia.Delphi.Units.System.LoadResourceString(typeof(Unit), "Elrevia.Vcl.Design.Proxies:SMethodNotMethodProxy"));
		}  // if AMethodCode is TMethodProxy
		methodMap.Remove(AMethodCode.Name);
		VMember = AMethodCode as TMethodProxy;
		VMember.Rename(AMethodName);
		methodMap.Add(AMethodName, AMethodCode);
	}  // RenameMethod

	/// <summary>
	/// After this, anyone still holding the stub sees an empty Name and a null DeclaringType, and
	/// the name is free for a new stub.
	/// </summary>
	public void DestroyMethod([In] System.Reflection.MemberInfo AMethodCode) {
		TMethodProxy VMember;
		if (!(AMethodCode is TMethodProxy)) {
			throw new EProxyError(Elrevia.Delphi.Units.System.LoadResourceString(typeof(Unit), "Elrevia.Vcl.Design.Proxies:SMethodNotMethodProxy"));
		}  // if AMethodCode is TMethodProxy
		methodMap.Remove(AMethodCode.Name);
		VMember = AMethodCode as TMethodProxy;
		VMember.Clear();
	}  // DestroyMethod

	/// <summary>
	/// AType is passed by value, so unlike a direct FindRealType call the caller's variable is not
	/// replaced by the underlying type.
	/// </summary>
	[TMethod(4u)]
	public static bool IsSubTyped(ce Self, System.Type AType) {
		return FindRealType(Self, ref AType);
	}  // IsSubTyped

	/// <summary>
	/// Emits a new subtype of ABaseType, wraps it in a TProxyType carrying AClassName and
	/// AUnitName, builds and instantiates its metaclass, and registers the delegator and the
	/// realTypeMap entry. The returned value is the proxy, not the emitted type.
	/// </summary>
	[TMethod(4u)]
	public static System.Type CreateSubType(ce Self, System.Type ABaseType, [In] string AClassName, [In, DefaultParameterValue("")] string AUnitName) {
		System.Type VType;
		TProxyType Result;
		System.Reflection.Emit.TypeBuilder VTypeBuilder;
		System.Type VMetaType;
		System.Reflection.ConstructorInfo VMetaConstructor;
		// Unwraps a proxy base to its emitted type, so a new proxy can derive from an earlier one.
		FindRealType(Self, ref ABaseType);
		// Example: the first call names the type Elrevia.Vcl.DesignTime.ProxyType0 and the second
		// ProxyType1; the designer-facing names come from AClassName and AUnitName.
		VTypeBuilder = dynamicModule.DefineType(Elrevia.Vcl.Units.SysUtils.Format("Elrevia.Vcl.DesignTime.ProxyType%d",new object[] {typeCounter}), System.Reflection.TypeAttributes.Public, ABaseType);
		typeCounter=typeCounter+1;
		CodeGenConstructors(Self, ABaseType, VTypeBuilder);
		CodeGenNotification(Self, ABaseType, VTypeBuilder);
		VType=VTypeBuilder.CreateType();
		Result=new TProxyType(VType, AClassName, AUnitName);
		// The metaclass constructor loads VType's token, so VType is finished before this call.
		VMetaType=CreateMetaSubType(Self, ABaseType, VType, VTypeBuilder);
		VMetaConstructor = VMetaType.GetConstructor(new System.Type[] { });
		if (VMetaConstructor == null) {
			throw new EProxyError(Elrevia.Delphi.Units.System.LoadResourceString(typeof(Unit), "Elrevia.Vcl.Design.Proxies:SCouldNotFindMetaConstructor"));
		}  // if VMetaConstructor = nil
		// Creates a metaclass instance through its parameterless constructor and registers it as
		// the class delegator for Result.
		Elrevia.Delphi.Units.System.SetClassDelegator(Result, VMetaConstructor.Invoke(new object[] { }));
		// Keyed by the emitted type, which is what FindRealType looks up after unwrapping a proxy.
		realTypeMap.Add(VType, VMetaType);
		return Result;
	}  // CreateSubType

	[TMethod(4u)]
	public static void ChangeToProxyType(ce Self, System.Type AType) {
		Elrevia.Delphi.ClassReference VMetaClass;
		if (FindRealType(Self, ref AType)) {
			throw new EProxyError(Elrevia.Delphi.Units.System.LoadResourceString(typeof(Unit), "Elrevia.Vcl.Design.Proxies:SAlreadyProxy"));
		}  // if FindRealType
		Elrevia.Delphi.Units.System.SetClassDelegator(new TProxyType(AType, AType.Name, AType.Namespace));
		VMetaClass = Elrevia.Delphi.Units.System.ClassOfTypeHandle(AType.TypeHandle);
		realTypeMap.Add(AType, VMetaClass.GetType());
	}  // ChangeToProxyType

	[TMethod(4u)]
	public static void DestroySubType(ce Self, System.Type AType) {
		if (!FindRealType(Self, ref AType)) {
			throw new EProxyError(Elrevia.Delphi.Units.System.LoadResourceString(typeof(Unit), "Elrevia.Vcl.Design.Proxies:STypeNotSubType"));
		}  // if not FindRealType
		realTypeMap.Remove(AType);
		Elrevia.Delphi.Units.System.RemoveClassDelegator(AType);
	}  // DestroySubType

	[TMethod(4u)]
	public static void RenameSubType(ce Self, System.Type AType, [In] string AClassName, [In, DefaultParameterValue("")] string AUnitName) {
		if (!IsSubTyped(Self, AType)) {
			throw new EProxyError(Elrevia.Delphi.Units.System.LoadResourceString(typeof(Unit), "Elrevia.Vcl.Design.Proxies:STypeNotSubType"));
		}  // if not IsSubTyped
		(AType as TProxyType).className=AClassName;
		if (Elrevia.Delphi.Units.System.CompareStrings(AUnitName,"")!=0) {
			(AType as TProxyType).proxyUnit=AUnitName;
		}  // if AUnitName <> ''
	}  // RenameSubType

	/// <summary>
	/// Searches for a named method stub from AClass up through its proxy ancestors, stopping at the
	/// first hit or the first class that is not a proxy; ACode stays null when nothing is found.
	/// </summary>
	[TMethod(4u)]
	public static bool GetMethodAddress(ce Self, [TAliasType(typeof(Elrevia.Delphi.ClassReference))] Elrevia.Delphi.ClassReference AClass, [In] string AName, out System.Reflection.MemberInfo ACode) {
		ACode = null;
		System.Type VClass;
		bool Result;
		VClass = Elrevia.Delphi.TObjectHelper.ClassInfo(AClass);
		// The result only says whether AClass itself is a proxy. Example: for proxy C derived from
		// proxy B derived from a plain form class, a name held by B gives true with B's stub, an
		// unknown name gives true with null, and a plain class gives false.
		Result = VClass is TProxyType;
		while (VClass is TProxyType) {
			ACode = (VClass as TProxyType).methodMap[AName] as System.Reflection.MemberInfo;
			if (ACode != null) {
				break;
			}
			AClass=Elrevia.Delphi.TObjectHelper.ClassParent(AClass);
			VClass=Elrevia.Delphi.TObjectHelper.ClassInfo(AClass);
		}	// while VClass is TProxyType
		return Result;
	}  // GetMethodAddress

	/// <summary>
	/// Returns false when no map exists for AInstance. When a map exists but APropInfo has no
	/// entry, it still returns true with an empty TMethod.
	/// </summary>
	[TMethod(4u)]
	public static bool GetMethodProp(ce Self, object AInstance, System.Reflection.MemberInfo APropInfo, out Elrevia.Delphi.TMethod AMethod) {
		bool Result;
		TInstanceRef Map;
		object Value;
		AMethod = default(Elrevia.Delphi.TMethod);
		Map = methodPropMap[AInstance] as TInstanceRef;
		Result = Map != null;
		if (Result) {
			Value = Map.Props[APropInfo];
			if (Value == null) {
				AMethod=Elrevia.Delphi.TMethod.Empty();
			}  // if Value = nil
			else {
				AMethod=((Elrevia.Delphi.TMethod)Value);
			}  // if Value = nil
			Result=true;
		}  // if Result
		return Result;
	}  // GetMethodProp

	[TMethod(4u)]
	public static bool SetMethodProp(ce Self, object AInstance, System.Reflection.MemberInfo APropInfo, [In] Elrevia.Delphi.TMethod AMethod) {
		bool Result;
		TInstanceRef Map;
		// Only a TMethod with no Data or with Data of a proxy class is accepted; anything else
		// returns false and stores nothing.
		Result = (AMethod.Data == null || Unit.IsProxyClass(AMethod.Data));
		if (Result) {
			Map = methodPropMap[AInstance] as TInstanceRef;
			if (Map == null) {
				Map = new TInstanceRef();
				methodPropMap.Add(AInstance, Map);
			}  // if Map = nil
			// A non-empty method is stored under APropInfo. An empty one removes that entry, and
			// the instance's map is dropped when its last entry goes, so methodPropMap never keeps
			// an empty TInstanceRef.
			if (!AMethod.IsEmpty()) {
				Map.Props[APropInfo] = AMethod.Clone();
			}  // if not AMethod.IsEmpty
			else {
					Map.Props.Remove(APropInfo);
				if (Map.Props.Count == 0) {
					methodPropMap.Remove(AInstance);
				}  // if Map.Count = 0
			}  // if not AMethod.IsEmpty
		}  // if Result
		return Result;
	}  // SetMethodProp

	[TMethod(4u)]
	public static bool GetUnitName(ce Self, System.Type ATypeInfo, out string AUnitName) {
		System.Type VClass;
		bool Result;
		Result=true;
		VClass = Elrevia.Delphi.TObjectHelper.ClassInfo(Elrevia.Delphi.Units.System.ClassOfTypeHandle(ATypeInfo.TypeHandle));
		if (VClass is TProxyType) {
			AUnitName=(VClass as TProxyType).UnitName;
		}  // if VClass is TProxyType
		else {
			// Hide the proxy support while reading the real type data
			Elrevia.Vcl.TypInfo.Unit.ProxyTypInfoSupport = null;
			try {
				AUnitName = TTypeInfoHelper.TypeData(ATypeInfo).UnitName();
			}
			finally {
				// Runs even when TypeData throws, and puts back systemProxy rather than whatever
				// value was there before.
				Elrevia.Vcl.TypInfo.Unit.ProxyTypInfoSupport = systemProxy;
			}
		}	// if VClass is not type TProxyType
		return Result;
	}  // GetUnitName

	/// <summary>
	/// On opRemove, drops every method-property value stored for the removed component, so
	/// methodPropMap keeps no entry for it.
	/// </summary>
	public static void HandleNotification(object Sender, System.ComponentModel.Component AComponent, TOperation Operation) {
		if (Operation == TOperation.opRemove) {
			methodPropMap.Remove(AComponent);
		}  // if Operation = opRemove
	}  // HandleNotification

	[TMethod(4u)]
	public static void SaveIt(ce Self) {
		dynamicAssembly.Save("VclDesignTime_ProxyAssembly.dll");
	}
}  // Elrevia.Vcl.Design.TProxyType

internal partial class TInstanceRef {
/// <summary>
/// Maps a property's MemberInfo to the TMethod value stored for it by SetMethodProp.
/// </summary>
public System.Collections.Hashtable Props;
	public TInstanceRef() {
		Props=new System.Collections.Hashtable();
	}  // Create
	public void Free() {
		Elrevia.Delphi.TObjectHelper.Free(this);
	}  // Free

	[return: TAliasType(typeof(Elrevia.Delphi.ClassReference))]
	public Elrevia.Delphi.ClassReference ClassType() {
		return Elrevia.Delphi.TObjectHelper.ClassType(this);
	}  // ClassType
	/// <summary>
	/// These static helpers only forward to TObjectHelper with the given Self.
	/// </summary>
	[TMethod(4u)]
	public static string ClassName(DesignPlaceholderFactory Self) {
		return Elrevia.Delphi.TObjectHelper.ClassName(Self);
	}  // ClassName
	[TMethod(4u)]
	public static bool ClassNameIs(DesignPlaceholderFactory Self, [In] string Name) {
		return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
	}  // ClassNameIs
	[TMethod(4u)]
	[return: TAliasType(typeof(Elrevia.Delphi.ClassReference))]
	public static Elrevia.Delphi.ClassReference ClassParent(DesignPlaceholderFactory Self) {
		return Elrevia.Delphi.TObjectHelper.ClassParent(Self);
	}  // ClassParent
	[TMethod(4u)]
	public static System.Type ClassInfo(DesignPlaceholderFactory Self) {
		return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
	}  // ClassInfo
	[TMethod(4u)]
	public static bool InheritsFrom(DesignPlaceholderFactory Self, Elrevia.Delphi.ClassReference AClass) {
		return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
	}  // InheritsFrom
	[TMethod(4u)]
	public static System.Reflection.MemberInfo MethodAddress(DesignPlaceholderFactory Self, [In] string AName) {
		return Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
	}  // MethodAddress
	[TMethod(4u)]
	public static string MethodName(DesignPlaceholderFactory Self, System.Reflection.MemberInfo ACode) {
		return Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
	}  // MethodName

	public object FieldAddress([In] string AName) {
		return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
	}  // FieldAddress

	public void Dispatch(ref object Message) {
		Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
	}  // Dispatch
/// <summary>
/// Forces Unit's class constructor before TInstanceRef is first used, as TProxyType and
/// TMethodProxy also do.
/// </summary>
static TInstanceRef() {
System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
}}  // Elrevia.Vcl.Design.TInstanceRef

/// <summary>
/// MemberInfo that stands for a named method of a proxy type. It reports itself as a Method whose
/// DeclaringType is the owning proxy, with no attributes and a null ReflectedType.
/// </summary>
internal class TMethodProxy : System.Reflection.MemberInfo {

	private TProxyType proxyType;
	private string methodName;
	public TMethodProxy(TProxyType AProxyType, [In] string AName) {
		proxyType=AProxyType;
		methodName=AName;
	}  // Create
	/// <summary>
	/// Detaches the stub: Name becomes empty and DeclaringType null.
	/// </summary>
	public void Clear() {
		proxyType=null;
		methodName="";
	}  // Clear

	/// <summary>
	/// Changes only the reported name. TProxyType.RenameMethod re-keys methodMap around this call,
	/// so calling it directly leaves the old key in the map.
	/// </summary>
	public void Rename(string Value) {
		methodName = Value; 	}

	[Browsable(false)]
	public TProxyType ProxyType {
		get {
			TProxyType Result;
			Result=proxyType;
			return Result;
		}
	}  // ProxyType
	/// <summary>
	/// Delegates with a null attribute type to the overload below, which ignores its arguments and
	/// returns an empty array.
	/// </summary>
	public override object[] GetCustomAttributes(bool AInherit) {
		object[] Result;
		Result=GetCustomAttributes(null, AInherit);
		return Result;
	}  // GetCustomAttributes

	public override object[] GetCustomAttributes(System.Type AttributeType, bool Inherit) {
		object[] Result;
		Result = new object[0]; 
		return Result;
	}  // GetCustomAttributes

	public override bool IsDefined(System.Type AttributeType, bool Inherit) {
		bool Result;
		Result = false; 
		return Result;
	}  // IsDefined

	[Browsable(false)]
	public override System.Type DeclaringType {
		get {
			System.Type Result;
			Result=proxyType;
			return Result;
		}
	}  // DeclaringType

	[Browsable(false)]
	public override System.Reflection.MemberTypes MemberType {
		get {
			System.Reflection.MemberTypes Result;
			Result=System.Reflection.MemberTypes.Method;
			return Result;
		}
	}  // MemberType

	[Browsable(false)]
	public override string Name {
		get {
			string Result;
			Result=methodName;
			return Result;
		}
	}  // Name

	[Browsable(false)]
	public override System.Type ReflectedType {
		get {
			System.Type Result;
			Result = null; 
			return Result;
		}
	}  // ReflectedType
	/// <summary>
	/// These four forward to TPropInfoHelper with this stub as the property info.
	/// </summary>
	public System.Type TypeInfo() {
		return TPropInfoHelper.TypeInfo(this);
	}  // TypeInfo

	public Elrevia.Vcl.TypInfo.TTypeKind TypeKind() {
		return TPropInfoHelper.TypeKind(this);
	}  // TypeKind

	public TTypeData TypeData() {
		return TPropInfoHelper.TypeData(this);
	}  // TypeData

	public System.Type PropType() {
		return TPropInfoHelper.PropType(this);
	}  // PropType
	static TMethodProxy() {
System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
}}  // Elrevia.Vcl.Design.TMethodProxy
}
