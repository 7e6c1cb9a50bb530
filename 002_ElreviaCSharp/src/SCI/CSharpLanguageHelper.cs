/*
 * Answers the model's questions about C# from fixed rules and the scanner's token tests.
 * Identifier checks, short names, primitive types and their default constants are computed. All
 * other members return a fixed neutral value: null, false, an empty sequence, the element's own
 * file or the input unchanged. Callers must be ready for those answers.
 */
using System;
using System.Collections;
using Elrevia.SCI;

namespace Elrevia.CSharp.SCI
{
	/// <summary>
	/// The C# answers of the model's language helper: identifiers and keywords as the scanner
	/// knows them, C#'s predefined types and their default values, names shortened at the last
	/// dot. What this model does not make (pointer and array types of its own, attribute
	/// sections, comments as objects, pasted members) is answered with none.
	/// </summary>
	internal partial class CSharpLanguageHelper : SciLanguageHelper
	{
		/// <summary>
		/// Exact, case-sensitive keyword spellings that IsPrimitiveType accepts. Framework names
		/// such as Int32 or System.String are not listed, so they count as non-primitive. void is
		/// not here; IsVoidType answers for it.
		/// </summary>
		static readonly string[] primitives = { "bool", "byte", "sbyte", "char", "decimal", "double",
			"float", "int", "uint", "long", "ulong", "object", "short", "ushort", "string" };

		/// <summary>
		/// A name passes only if it is not a reserved word and also passes the language-independent
		/// identifier test. The &amp;&amp; stops at the first failing check, so a keyword never
		/// reaches the second test.
		/// </summary>
		public bool IsValidIdentifier(string name)
		{
			return !Tokens.IsReservedWord(name) && Tokens.IsValidLanguageIndependentIdentifier(name);
		}

		/// <summary>
		/// Takes everything after the last dot. For "System.Collections.Hashtable", LastIndexOf
		/// gives 18 and Substring(19) yields "Hashtable". With no dot, LastIndexOf is -1 and the +1
		/// returns the whole string. A name ending in a dot yields an empty string.
		/// </summary>
		public string GetShortClassName(string qualifiedName)
		{
			// Null comes back as null instead of reaching LastIndexOf on a null string.
			if (qualifiedName == null) return null;
			return qualifiedName.Substring(qualifiedName.LastIndexOf('.') + 1);
		}

		/// <summary>
		/// Names and signatures are returned unchanged, as are property reads and writes, which
		/// answer null.
		/// </summary>
		public string ConvertMemberQualifiedNameToPresentableForm(string qualifiedName) { return qualifiedName; }
		public string ConvertMemberSignatureToPresentableForm(string signature, SciClass containingClass) { return signature; }
		public string GetProperty(SciElement element, string key) { return null; }
		public string SetProperty(SciElement element, string key, string value) { return null; }
		public string GetPresentableLangaugeName() { return "C#"; }
		/// <summary>
		/// A null type is not primitive. Otherwise the type's whole text must equal one of the
		/// listed keywords.
		/// </summary>
		public bool IsPrimitiveType(SciType type) { return type != null && IsPrimitiveType(type.GetText()); }
		/// <summary>
		/// Array.IndexOf compares with Equals, so a null or unlisted string gives -1 and therefore
		/// false.
		/// </summary>
		public bool IsPrimitiveType(string type) { return Array.IndexOf(primitives, type) >= 0; }

		/// <summary>
		/// The order of tests matters: bool and char are in the primitive list too, so they are
		/// caught before the numeric rule. "bool" gives "false", "char" gives the literal '\0',
		/// "double" gives "0", and "string", "object", "void" or any class name give "null".
		/// </summary>
		public string GetDefaultConstantOfType(string type)
		{
			if (type == "bool") return "false";
			if (type == "char") return "'\\0'";
			// object and string are listed as primitives but are reference types, so they are
			// excluded here and fall through to "null".
			if (IsPrimitiveType(type) && type != "object" && type != "string") return "0";
			return "null";
		}

		public string InqurePasteName(SciClass sciClass, SciMember sciMember) { return null; }
		public SciType MakePointerType(SciType type) { return null; }
		public SciType MakeReferenceType(SciType type) { return null; }
		public SciType MakeArrayType(SciType type, int rank) { return null; }
		public SciType GetDefaultType(SciProject project) { return null; }
		/// <summary>
		/// The answer is always the single ContainingFile, for a class and for a member alike,
		/// which matches hasClassParts answering false.
		/// </summary>
		public IEnumerable AllFiles(SciClass sciClass) { return new object[] { sciClass.ContainingFile }; }
		public IEnumerable AllFiles(SciMember sciMember) { return new object[] { sciMember.ContainingFile }; }
		public string GetDefaultObjectText(string key) { return null; }
		public SciComment GetComment(SciObject obj, bool before) { return null; }
		public SciComment GetLineComment(SciObject obj) { return null; }
		public IEnumerable GetAllComent(SciFile file) { return new object[0]; }
		public bool IsVoidType(string type) { return type == "void"; }
		public void ProcessPackageRename(SciNamespace Package, string oldName) { }
		public void PackageContextChanged(SciNamespace Package, string oldName) { }
		public SciAttributeSection GetAttributeSection(SciObject anchor, bool before) { return null; }
		public SciAttributeSection AddAttributeSection(SciObject anchor, bool before) { return null; }
		public bool CanAddAttributeSection(SciObject anchor, bool before) { return false; }
		public SciTextPositions GetAllAttributeSectionsPositions(SciObject element) { return new SciTextPositions(); }
		public void SetAllAttributeSectionsText(SciObject element, string newText) { }
		public SciExpressionList GetConstructorInitializerList(SciMethod constructor) { return null; }
		public IEnumerable GetDirectiveList(SciScope scope) { return new object[0]; }
		public SciParameterPassingMode GetParameterPassingMode(SciExpression argument) { return default(SciParameterPassingMode); }
		public SciMethod GetImplicitConstructor(SciClass clazz) { return null; }
		public string GetNamespaceDeclPostfix(SciNamespaceDeclaration nsd) { return ""; }
		/// <summary>
		/// References carry no type arguments here: the parameter list is empty, the name part is
		/// the reference itself, and aliases and qualified names map to themselves.
		/// </summary>
		public IEnumerable GetParametrizedReferenceParamets(SciReference type) { return new object[0]; }
		public SciReference GetParametrizedReferenceName(SciReference reference) { return reference; }
		public SciReference GetReferenceLeftPartOfMemeberAccess(SciReference sciReference) { return null; }
		public string GetReferenceNamespaceAliaseQualifier(SciReference sciReference) { return null; }
		public IEnumerable GetInheritances(SciClassPart cp) { return new object[0]; }
		public string GetQNByAlias(string alias) { return alias; }
		public string GetAliasByQN(string qn) { return qn; }
		public SciInterfaceMemberList GetInterfaceMemberList(SciMember method) { return null; }
		/// <summary>
		/// Both conversions return null for null input. Otherwise a type gives its own text and an
		/// element its qualified name, whatever the scope.
		/// </summary>
		public string ConvertToLanguageForm(SciType type, SciScope scope) { return type == null ? null : type.GetText(); }
		public string ConvertToLanguageForm(SciElement element, SciScope scope) { return element == null ? null : element.QualifiedName; }
		public SciMember PasteNewMember(SciElementKind kind, SciClass dest, Hashtable options) { return null; }
		public SciClass PasteNewClass(SciElementKind kind, SciContainer dest, Hashtable options) { return null; }
		/// <summary>
		/// Every element counts as real, so it enumerates only itself.
		/// </summary>
		public IEnumerable EnumerateRealObjects(SciElement virtualElement) { return new object[] { virtualElement }; }
		public IEnumerable GetClassPartConstraints(SciClassPart classPart) { return new object[0]; }
		public bool hasClassParts { get { return false; } }
	}
}
