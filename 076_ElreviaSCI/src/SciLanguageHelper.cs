/*
 * Per-language services returned by SciModel.GetLanguageHelper and SciProject.GetLanguageHelper.
 * They cover identifier and name formatting, element properties, type construction, comments,
 * attribute sections, breaking references into parts, alias mapping, and pasting new members or
 * classes into the model objects passed in.
 */
using System;
using System.Collections;

namespace Elrevia.SCI
{
	public interface SciLanguageHelper
	{
		bool IsValidIdentifier( string name );
		string GetShortClassName( string qualifiedName );
		string ConvertMemberQualifiedNameToPresentableForm( string qualifiedName );
		string ConvertMemberSignatureToPresentableForm( string signature, SciClass containingClass );

		string GetProperty( SciElement element, string key );
		/// <summary>
		/// Following SciBlueprint's notes, a null element with a key such as
		/// "CSharp-BlueprintsDestTag" sets a tag for the whole problem. SciBlueprint.GetProperty
		/// reads that tag and returns null if it was never set.
		/// </summary>
		string SetProperty( SciElement element, string key, string value );

		string GetPresentableLangaugeName();

		bool IsPrimitiveType( SciType type );
		bool IsPrimitiveType( string type );
		String GetDefaultConstantOfType( string type );
		string InqurePasteName( SciClass sciClass, SciMember sciMember );
		SciType MakePointerType( SciType type );
		SciType MakeReferenceType( SciType type );
		/// <summary>
		/// MakeArrayType takes a rank as well as the element type, while the pointer and reference
		/// forms take only the type.
		/// </summary>
		SciType MakeArrayType( SciType type, int rank );
		/// <summary>
		/// The type that stands for each template parameter of a default instantiation.
		/// </summary>
		SciType GetDefaultType( SciProject project );
		IEnumerable AllFiles( SciClass sciClass );  //modules
		IEnumerable AllFiles( SciMember sciMember ); //modules

		string GetDefaultObjectText( string key );
		/// <summary>
		/// The before flag chooses the comment ahead of obj or the one after it. The paste and
		/// attribute-section calls take the same kind of flag.
		/// </summary>
		SciComment GetComment( SciObject obj, bool before );

		// Return first line comment found behing code on the same line
		SciComment GetLineComment( SciObject obj );
		// Return flilter for all comments
		IEnumerable GetAllComent( SciFile file );

		bool IsVoidType(string type);
	        void ProcessPackageRename( SciNamespace Package, string oldName );
		void PackageContextChanged( SciNamespace Package, string oldName );

		SciAttributeSection GetAttributeSection( SciObject anchor, bool before );
		/// <summary>
		/// Get, Add and CanAdd all take the same anchor and before pair, so CanAddAttributeSection
		/// can be asked with the exact arguments later given to AddAttributeSection.
		/// </summary>
		SciAttributeSection AddAttributeSection( SciObject anchor, bool before );
		bool CanAddAttributeSection( SciObject anchor, bool before );
		// Check visibility of attr-section from anchor position.
		SciTextPositions GetAllAttributeSectionsPositions( SciObject element );
		void SetAllAttributeSectionsText( SciObject element, string newText );

		SciExpressionList GetConstructorInitializerList( SciMethod constructor );
		IEnumerable GetDirectiveList( SciScope scope );

		SciParameterPassingMode GetParameterPassingMode( SciExpression argument );

		SciMethod GetImplicitConstructor( SciClass clazz );
		string GetNamespaceDeclPostfix(SciNamespaceDeclaration nsd);	// ns block text

		IEnumerable GetParametrizedReferenceParamets(SciReference type);
		SciReference GetParametrizedReferenceName(SciReference reference);
		SciReference GetReferenceLeftPartOfMemeberAccess( SciReference sciReference );
		String GetReferenceNamespaceAliaseQualifier( SciReference sciReference); // e.g. for Cs
		IEnumerable GetInheritances( SciClassPart cp );

		/// <summary>
		/// GetQNByAlias and GetAliasByQN translate in opposite directions between an alias and a
		/// qualified name.
		/// </summary>
		String GetQNByAlias(String alias);
		String GetAliasByQN(String qn);
		SciInterfaceMemberList GetInterfaceMemberList( SciMember method ); // Utility to help to handle Explicit Interface Members

		String ConvertToLanguageForm(SciType type, SciScope scope);
		String ConvertToLanguageForm(SciElement element, SciScope scope);
		/// <summary>
		/// options is an untyped Hashtable. SciPasteParameter defines string keys, such as "name",
		/// "type" and "policyForcePaste", for paste settings.
		/// </summary>
		SciMember PasteNewMember ( SciElementKind kind, SciClass dest, Hashtable options );
		SciClass PasteNewClass ( SciElementKind kind, SciContainer dest, Hashtable options );
		IEnumerable EnumerateRealObjects ( SciElement virtualElement );
		IEnumerable GetClassPartConstraints(SciClassPart classPart);
		// returns true if the language supports/requires Class Parts
		bool hasClassParts { get; }
	}
}
