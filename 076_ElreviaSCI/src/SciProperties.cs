namespace Elrevia.SCI
{
	/// <summary>
	/// The numeric values are fixed, and many names share one value. Because the Clr names reuse
	/// the language-level numbers, a value alone cannot tell which name it was set through.
	/// </summary>
	public enum SciProperty : int
	{
		Public = 0,
		Private = 1, // Befor 2005-Mar-18 was: NA 1
			Protected = 2,
			Internal = 3,
			Protected_Internal = 4, //specific for mono
			Default = 5,
			Published = 6, // specific for delphi
			Static = 7,
			Sealed = 8,  // Befor 2005-Mar-18 was: Final 
			Abstract = 9, //Befor 2005-Mar-18 was 9
			Virtual = 10,
			Const = 11,
			Override = 12,
			New = 13, // Befor 2005-Mar-18 was: Shadows = New 
			ReadOnly = 14,
			Partial = 15,
			Fixed = 16,
			Volatile = 17,
			Unsafe = 18,
			Explicit = 19,
			Implicit = 20,
			Operator = 21,
			Extern = 22,
			Overloads = 23,
			WriteOnly = 24,
			Property_Default = 25,
			WithEvents = 26,
			Procedure = 27,
			EventInMethodForm = 28,
			Inline = 29,
			Mutable = 30,
			Dynamic = 31,
			/// <summary>
			/// A separate name is needed because Static is already taken by the language-neutral
			/// value.
			/// </summary>
			DelphiStatic = 32, //Static Can not be bacause there is another Static
			ClassHelper = 33,
			ClassOf = 34,
			ThreadVar = 35,
			ResString = 36,
			Pure = 37,
			Anonymous = 38,
			Parameter_In = 39,
			Parameter_Out = 40,
			Parameter_InOut = 41,
			Parameter_ByRef = 42,
			Parameter_ByValue = 43,
			Parameter_Optional = 44,
			Parameter_Params = 45,
			Parameter_Const = 46,
			Default_Constructor = 47,
			ImplisitVisibility = 48,
   
    /// <summary>
    /// The Clr names from here on are aliases of the values above, for example Clr_Family equals
    /// Protected (2).
    /// </summary>
    Clr_Public = 0,
    Clr_Private = 1,
    Clr_Family = 2,
    Clr_Assembly = 3,
    Clr_FamilyOrAssembly = 4,
    Clr_Static = 7,
    Clr_Sealed = 8,
    /// <summary>
    /// Clr_Final and Clr_Sealed are both 8; Clr_Abstract and Clr_AbstractClass are both 9.
    /// </summary>
    Clr_Final = 8,
    Clr_AbstractClass = 9,
    Clr_Abstract = 9,
    Clr_Virtual = 10,
    Clr_Literal = 11,
    Clr_Override = 12,
    Clr_NewSlot = 13,
    Clr_InitOnly = 14,
    MethOverload = 23,
    /// <summary>
    /// Shadows equals New (13), and MethOverload equals Overloads (23).
    /// </summary>
    Shadows = 13,
    /// <summary>
    /// Names of the older copy (088_ElreviaSCI/src/SciProperty.cs) that callers still use; Final
    /// is Sealed there too.
    /// </summary>
    Final = 8,
    Friend = 49,
    Shared = 50,
    MustOverride = 51,
    Constructor = 52,
    Destructor = 53,
    /// <summary>
    /// Names of another version of the API that 079's source elements use.
    /// </summary>
    SciPropertyHasExplicitConstructor = 54, SCI_PROPERTY_PACKAGE_LOCAL = 55,
    SCI_PROPERTY_INITIALLY_VISIBLE = 56, TRACKING_REFERENCES = 57, MacroFunctionLike = 58,
    // the names the automation model's editors (077) use for these, from another version
    PUBLIC = 0, PRIVATE = 1, PROTECTED = 2, INTERNAL = 3, STATIC = 7, SEALED = 8, ABSTRACT = 9, VIRTUAL = 10,
    CONST = 11, OVERRIDE = 12, NEW = 13, READONLY = 14, VOLATILE = 17, UNSAFE = 18, EXTERN = 22,
    AccessModifierPublic = 0, AccessModifierPrivate = 1, AccessModifierProtected = 2, AccessModifierInternal = 3,
    ProtectedInternal = 4, PackageLocal = 55,
    // what 077's reflected library members (their SciProperties over System.Reflection) answer and
    // no other name holds: family-and-assembly access, transient, exception and throws flags, the
    // parameter count
    Visibility_Friendly = 59, Attribute_Transient = 60,
    CanHandleException = 61, FormalParametersCount = 62, Throws = 63, ThrowsInheritance = 64, InheritsThrows = 65,
  // what 077's automation model (ClsModel) names and no other value holds: a VB module's Sub
  // Main, a class's security, a constructor's call of the base, a VB property's accessors, and
  // the parts of a pasted member's text that are stripped (access, name, type, initializer)
  SubFunctional = 66, Security = 67, ModelBaseCall = 68, HasGetAccessor = 69, HasSetAccessor = 70,
  PrivateProtected = 71, PropAccess = 72, PropName = 73, PropType = 74, PropInitExp = 75,
    OUT = 40, REF = 42, SCI_REF = 42, BY_REF = 42, NONE = 43, BY_VALUE = 43, OPTIONAL = 44, PARAMS = 45, SCI_PARAMS = 45,
    /// <summary>
    /// A parameter's passing: by reference (a var label) or by value; names of the C# model (002).
    /// </summary>
    VarLabel = Parameter_ByRef, Value = Parameter_ByValue,
    // what the Pascal plug-in (060) and the Pascal model (037) name and no other value holds:
    // strict visibility, the automated section, routine directives and calling conventions
    Reintroduce = 76, Forward = 77, Strict = 78, Strict_Private = 79, Strict_Protected = 80, Generated = 81,
    Generic = 82, Indexed = 83, Propertied = 84, GlobalPrefixable = 85, LocalPrefix = 86, Automated = 87,
    Message = 88, External = 89, Local = 90, Export = 91, Stdcall = 92, Cdecl = 93, Pascal = 94, Safecall = 95,
    Varargs = 96, Far = 97,

	};
	
	/// <summary>
	/// Readable and Writable tell whether a property applies to this element; CanSet checks a value
	/// before the indexer assigns it.
	/// </summary>
	public interface SciProperties
	{
		bool this[SciProperty property]{get;set;}
		bool CanSet( SciProperty property, bool value );
		bool Readable( SciProperty property );
		bool Writable( SciProperty property );
	}
}
