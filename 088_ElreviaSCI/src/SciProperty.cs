/*
 * Modifier flags that index SciProperties; the names from Public through Default_Constructor take
 * distinct ascending values, and every name after them is an alias.
 */
namespace Elrevia.SCI
{
	public enum  SciProperty 
	{
	  Public, Private, Protected, Internal, Protected_Internal, Default, Friend, Protected_Friend, Published,
	  Static, Sealed, Abstract, Virtual, Const, Override, New, ReadOnly, Shared, NotOverridable, NotInheritable, 
	  MustOverride, MustInherit, Overridable, Overrides, Shadows, Volatile, Unsafe, Explicit, Implicit, Operator,
	  Extern, Overloads, WriteOnly, Property_Default, WithEvents, Procedure, Inline, TypeDef,
	  Package_Local,
	  Synchronized,
	  Native,
	  Constructor,
	  Destructor,
	  Module,
	  Standalone,
	  Transient,
	  Truncatable,
	  OneWay,
	  Compiled,
	  Unnamed,
	  From_Macro,
	  Custom,
	  Form,
	  Pure,
	  Parameter_In,
	  Parameter_Out,
	  Parameter_InOut,
	  Parameter_ByRef,
	  Parameter_ByValue,
	  Parameter_Optional,
	  Parameter_Params,

	  // Generalized pair for Interface member overriding
	  Default_Constructor,
     
	  // SCI Equivalents for the JNet properties above.
	  Final = Sealed,
	  /// <summary>
	  /// Each Clr_ alias shares its target's value, so Clr_Family and Protected, for example,
	  /// address one flag.
	  /// </summary>
	  Clr_Public = Public,
	  Clr_Private = Private,
	  Clr_Family = Protected,
	  Clr_Assembly = Internal,
	  Clr_FamilyOrAssembly = Protected_Internal,
	  Clr_Static = Static,
	  Clr_Sealed = Sealed,
	  /// <summary>
	  /// Clr_Final resolves through Final to Sealed, so Final, Clr_Sealed and Clr_Final all equal
	  /// Sealed.
	  /// </summary>
	  Clr_Final = Final,
	  Clr_AbstractClass = Abstract,
	  Clr_Abstract = Clr_AbstractClass,
	  Clr_Virtual = Virtual,
	  Clr_Literal = Const,
	  Clr_Override = Override,
	  Clr_NewSlot = New,
	  Clr_InitOnly = ReadOnly,
	  /// <summary>
	  /// IDLReadOnly, Clr_InitOnly and ReadOnly share one value, so they cannot be told apart at
	  /// runtime.
	  /// </summary>
	  IDLReadOnly = ReadOnly     // IDL's ReadOnly. Totally different thing!
	}
}
