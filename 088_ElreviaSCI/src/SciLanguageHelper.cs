/*
 * Language-specific helper for identifiers, presentable names, type tests, element properties,
 * comments, attribute sections, directives and package renames; SciModel and SciProject both hand
 * one out, and SciVBNetHelper extends it.
 */
using System.Collections;

namespace Elrevia.SCI
{
	/// <summary>
	/// LanguageModel provides language-specific stuff like validation and naming conventions.
	/// </summary>
	public interface SciLanguageHelper {

	  bool       IsValidIdentifier (string name);
	  string     GetShortClassName (string qualifiedName);
	  string     ConvertMemberQualifiedNameToPresentableForm (string qualifiedName);
	  string     ConvertMemberSignatureToPresentableForm (string signature, SciClass containingClass);
	  string     GetProperty(SciElement element, string key);
	  /// <summary>
	  /// Unlike a plain setter, SetProperty returns a string, whose content is decided by the
	  /// implementation.
	  /// </summary>
	  string     SetProperty(SciElement element, string key, string value);
	  string     GetPresentableLangaugeName();
	  /// <summary>
	  /// The two overloads test either a type object or a type's text.
	  /// </summary>
	  bool		 IsPrimitiveType(SciType type);
	  bool		 IsPrimitiveType(string type);
	  string	 GetDefaultConstantOfType(string type);
	  string	 InqurePasteName(SciClass sciClass, SciMember sciMember);
	  SciType	 MakePointerType(SciType type);
	  SciType	 MakeReferenceType(SciType type);
	  // Software Lifecycle stuff
	  IEnumerable AllFiles (SciClass sciClass);
	  IEnumerable AllFiles (SciMember sciMember);
	  string     GetDefaultObjectText(string key);
	  SciComment GetComment(SciObject obj, bool before);
	  bool		 IsVoidType (string type);
	  void		 ProcessPackageRename(SciNamespace Package, string oldName);
      void       PackageContextChanged(SciNamespace Package, string oldName);

  /// <summary>
  /// Get, Add and CanAdd all address the attribute section placed before or after the anchor
  /// object.
  /// </summary>
  SciAttributeSection GetAttributeSection (SciObject anchor, bool before);
  SciAttributeSection AddAttributeSection (SciObject anchor, bool before);
  bool CanAddAttributeSection (SciObject anchor, bool before);

  SciExpressionList GetConstructorInitializerList (SciMethod constructor);
  
  IEnumerable GetDirectiveList (SciScope scope);

  /// <summary>
  /// Maps a call argument to one of the four SciParameterPassingMode values.
  /// </summary>
  SciParameterPassingMode GetParameterPassingMode (SciExpression argument);
  
  string MakeValidIdentifier (string identifier);
  

	}
}
