// These interfaces have to be implemented by each language implementation.
// They provide convenient APIs for building SCI hierarchies.

namespace Elrevia.SCI {
  /// <summary>
  /// Simple code item factory.
  /// </summary>
  public interface SciFactory {
	 
	  SciNamespace NewNamesapce();
	  SciFile NewFile();
	  /// <summary>
	  /// kind chooses which sort of class item is built. Delegates have their own creator,
	  /// NewDelegate.
	  /// </summary>
	  SciClass NewClass (SciElementKind kind);
	  SciDelegate NewDelegate (bool isProcedure);
	  SciField NewField();
	  SciMethod NewMethod();
	  SciMethod NewMethod (bool isProcedure);
	  SciParameter NewParameter();
	  SciInheritance NewInheritance();
	  /// <summary>
	  /// For accessor kinds, Indexer_Get and Property_Get are the same value, so the callee cannot
	  /// tell them apart.
	  /// </summary>
	  SciCompoundMember NewCompoundMember (SciElementKind kind);
	  SciMember NewMember (SciElementKind kind);
	  SciTag NewTag();
	  /// <summary>
	  /// Builds the tag container for the given member. The parameter shares its type's name.
	  /// </summary>
	  SciMemberDefinition NewMemberDefinition (SciMember SciMember);
	  SciCodeBlock NewCodeBlock();
	  SciAccessor NewAccessor (SciElementKind kind);
	  SciDirective NewDirective (SciDirectiveKind kind);

  }
}
