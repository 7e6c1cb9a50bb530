/*
 * Rewrites a member's source text so it can be placed in a class, struct, interface or enum, and
 * wraps element data behind two element interfaces. GetTransformedText builds a
 * MemberTextTransformer for one member and picks a rule set by the destination's kind. Those rules
 * strip modifiers through kind-specific helpers, then either cut a body down to a bare declaration
 * or add a body from the member's default return statement. SciElementAdapter holds a snapshot of
 * language, text, doc comment, kind and name. Its Elrevia.SCI members return fixed, detached
 * answers, and its com.tormera members forward to them through self-casts.
 */
using System;
using Elrevia.SCI;
using Elrevia.SCI.VS;
using SciClass = Elrevia.SCI.SciClass;
using SciElement = Elrevia.SCI.SciElement;
using SciElementKind = Elrevia.SCI.SciElementKind;
using SciFile = Elrevia.SCI.SciFile;
using SciObject = Elrevia.SCI.SciObject;
using SciProject = Elrevia.SCI.SciProject;
using SciProperty = Elrevia.SCI.SciProperty;
using SciTagList = Elrevia.SCI.SciTagList;
using SciUserData = Elrevia.SCI.SciUserData;

#region MemberTextTransformer

/// <exclude/>
internal class MemberTextTransformer
{
	#region Fields

	/// <summary>
	/// The member being rewritten. Each instance serves one GetTransformedText call, and every
	/// helper dispatches on this member's Kind.
	/// </summary>
	private ISciElementInfo transformableMember;

	/// <summary>
	/// Compared by exact string equality with the member's Signature, so only these parameter lists
	/// match.
	/// </summary>
	private String[] objectMethodSignatures
		= new String[] { "Equals(System.Object)", "GetHashCode()", "ToString()" };

	#endregion

	#region Constructor

	/// <summary>
	/// Private, so instances come only from GetTransformedText.
	/// </summary>
	private MemberTextTransformer(ISciElementInfo transformableMember)
	{
		this.transformableMember = transformableMember;
	}

	#endregion

	#region Static methods

	/// <summary>
	/// Returns the member text reshaped for dstContainer's kind. Destinations other than class,
	/// enum, interface or struct raise ArgumentException. The member-kind rules may throw plain
	/// Exceptions for members that cannot move.
	/// </summary>
	internal static String GetTransformedText(ISciElementInfo member, SciClass dstContainer)
	{
		// Members of kind Other skip every rule and come back verbatim, whatever the destination.
		if (member.Kind == SciElementKind.Other)
		{
			return member.Text;
		}

		MemberTextTransformer t = new MemberTextTransformer(member);

		// The container is read as a SciElement to get its Kind, and the same cast is used in the
		// error message.
		switch (((SciElement)dstContainer).Kind)
		{
			case SciElementKind.Class:
				return t.transformMemberForClass(dstContainer);
				
			case SciElementKind.Enum:
				return t.transformMemberForEnum(dstContainer);
                
			case SciElementKind.Interface:
				return t.transformMemberForInterface(dstContainer);
                
			case SciElementKind.Struct:
				return t.transformMemberForStruct(dstContainer);

			default:
				throw new ArgumentException("Illegal dst container kind : "
					+ ((SciElement)dstContainer).Kind, "dstContainer");
		}
	}

	#endregion

	#region Private methods

	/// <summary>
	/// Strips virtual and override, then gives the member a body unless the destination is
	/// abstract. An abstract class still gives a body to members that came from an interface.
	/// Example: an interface method "int F();" moved into an abstract class becomes "int F(){
	/// &lt;default return&gt; }". An abstract method from another class keeps its abstract form.
	/// </summary>
	private String transformMemberForClass(SciClass container)
	{
		String signature = transformableMember.Text;
		
		switch (transformableMember.Kind)
		{
			case SciElementKind.Event :
			case SciElementKind.Property :
			case SciElementKind.Indexer :
			case SciElementKind.Method :
				signature = removeModifier(signature, SciProperty.Virtual);
				signature = removeModifier(signature, SciProperty.Override);

				// In an abstract destination, non-interface members keep whatever abstract or
				// bodied form they had.
				if(((SciElement)container).SciProperties[SciProperty.Abstract])
				{
					if (SciElementKind.Interface == transformableMember.ContainerKind)
					{
						signature = appendMemberBody(
							signature, transformableMember.GetDefaultReturnStatementText());
					}
				}
				else
				{
					signature = appendMemberBody(
						signature, transformableMember.GetDefaultReturnStatementText());                        
				}
				break;

			// Fields pass through untouched, with no modifier removal.
			case SciElementKind.Field :
				break;

			// Constructors and destructors belong to their own class and are refused.
			case SciElementKind.Constructor :
			case SciElementKind.Destructor :
				throw new Exception("Member with Kind : " + transformableMember.Kind
					+ " can not transformed for another Class");

			default :
				throw new Exception("Incompatible member with Kind : " + transformableMember.Kind 
					+ " for Class");
		}
		return signature;
	}

	/// <summary>
	/// Structs allow no protected, sealed or virtual members, so those are removed first for every
	/// member kind. Each event, property, indexer and method then gets a body.
	/// </summary>
	private String transformMemberForStruct(SciClass container)
	{
		String signature = transformableMember.Text;

		signature = removeModifier(signature, SciProperty.Protected);
		signature = removeModifier(signature, SciProperty.Sealed);
		signature = removeModifier(signature, SciProperty.Virtual);

		switch (transformableMember.Kind)
		{
			case SciElementKind.Event :
			case SciElementKind.Property :
			case SciElementKind.Indexer :
			case SciElementKind.Method :

				// Structs can still override the System.Object methods, so override is kept only
				// for Equals(System.Object), GetHashCode() and ToString(). Properties, indexers
				// and events always lose it.
				if(!isOverrideObjectMethod())
				{
					signature = removeModifier(signature, SciProperty.Override);
				}

				signature = appendMemberBody(
					signature , transformableMember.GetDefaultReturnStatementText());

				break;

			case SciElementKind.Field :
				break;

			case SciElementKind.Constructor :
			case SciElementKind.Destructor :
				throw new Exception("Member with Kind : " + transformableMember.Kind
					+ " can not transformed for another Class");

			default :
				throw new Exception("Incompatible member with Kind : " 
					+ transformableMember.Kind + " for Class");
		}
		return signature;
	}

	/// <summary>
	/// True, if the member is a method overriding one of the System.Object methods.
	/// </summary>
	private bool isOverrideObjectMethod()
	{			
		// Only methods can match. Example: Signature "ToString()" returns true, while
		// "ToString(System.String)" returns false.
		if (SciElementKind.Method == transformableMember.Kind)
		{
			String signature = transformableMember.Signature;
			foreach (string sign in objectMethodSignatures)
			{
				if (sign.Equals(signature))
				{
					return (true);
				}
			}
		}
		return (false);
	}

	/// <summary>
	/// Only fields whose source container is an enum are accepted, and they pass through unchanged.
	/// Every other combination throws.
	/// </summary>
	private String transformMemberForEnum(SciClass container)
	{
		if (SciElementKind.Enum == transformableMember.ContainerKind)
		{
			switch (transformableMember.Kind)
			{
				case SciElementKind.Field :
					return (transformableMember.Text);	
			}
		}
		throw new Exception("Member with kind " + transformableMember.Kind 
			+ " from container with kind " + transformableMember.ContainerKind
			+ " can not transformed for the Enum.");
	}

	/// <summary>
	/// Interface members carry no access, static, virtual or similar modifiers, so all of these are
	/// removed first. Each kind is then cut down to a declaration, and fields or other kinds throw.
	/// </summary>
	private String transformMemberForInterface(SciClass container)
	{
		string signature = removeTransformingModifiers(transformableMember.Text);
		
		switch (transformableMember.Kind)
		{
			case SciElementKind.Method :
				// Despite the name, this cuts the method body. Example: "void Run() { Go(); }"
				// becomes "void Run() ;\n".
				signature = removeOnlyModifiers(signature);
				break;

			case SciElementKind.Property :
			case SciElementKind.Indexer :
				// The accessor bodies are replaced with bare "get;" or "set;" lines.
				signature = transformInterfacePropertyAsMethod(signature);
				break;

			case SciElementKind.Event :
				// Event accessor blocks are cut off. A field-like event has no '{' and is returned
				// unchanged.
				signature = transformInterfaceFieldAsMethod(signature);
				break;

			default :
				throw new Exception("Incompatible member with Kind : " + transformableMember.Kind 
					+ " for Interface");
		}
		return (signature);
	}

	/// <summary>
	/// Nine modifiers are removed in sequence. Each removeModifier call picks its helper from the
	/// member kind and throws for constructors and destructors.
	/// </summary>
	private String removeTransformingModifiers(String signature)
	{
		String resSignature = signature;
		
		resSignature = removeModifier(resSignature, SciProperty.Abstract);
		resSignature = removeModifier(resSignature, SciProperty.Public);
		resSignature = removeModifier(resSignature, SciProperty.Protected);
		resSignature = removeModifier(resSignature, SciProperty.Internal);
		resSignature = removeModifier(resSignature, SciProperty.Private);
		resSignature = removeModifier(resSignature, SciProperty.Sealed);
		resSignature = removeModifier(resSignature, SciProperty.Override);
		resSignature = removeModifier(resSignature, SciProperty.Static);
		resSignature = removeModifier(resSignature, SciProperty.Virtual);

		return resSignature;
	}

	/// <summary>
	/// A method with no '{' already has no body, so its text is returned as given. Otherwise the
	/// text before the first brace gets a terminating ";\n".
	/// </summary>
	private String removeOnlyModifiers(String signature)
	{
		String newSign = SourceCodeHelper.StripComments(signature);
		// The brace position comes from the comment-stripped text and is applied to the original,
		// as in insertMethodBody.
		int index = newSign.IndexOf('{');
		if (index < 0) {
			return signature;
		}

		return signature.Substring(0, index) + ";\n";
	}

	/// <summary>
	/// Rebuilds the accessor list without bodies. Example: "int Count { get { return n; } set { n =
	/// value; } }" becomes "int Count {\n\tget;\n\tset;\n}\n". An accessor that is absent from the
	/// source is also left out of the result.
	/// </summary>
	private String transformInterfacePropertyAsMethod(String signature)
	{
		String newSign = SourceCodeHelper.StripComments(signature);
		int index = newSign.IndexOf('{');
		// The accessor regexes require whitespace, '{', ';' or '}' before "get" or "set", then
		// whitespace, ';' or '{' after it. This keeps names such as "target" from matching.
		bool hasGetter = System.Text.RegularExpressions.Regex.IsMatch(newSign, "[\\s{;}]get(\\s|;|\\{)");
		bool hasSetter = System.Text.RegularExpressions.Regex.IsMatch(newSign, "[\\s{;}]set(\\s|;|\\{)");

		// Without a '{' there is no accessor list to rebuild, so the text is returned as given.
		if (index < 0) {
			return signature;
		}

		return signature.Substring(0, index) + "{\n"
			+ (hasGetter ? "\tget;\n" : "")
			+ (hasSetter ? "\tset;\n" : "")
			+ "}\n";
	}

	/// <summary>
	/// Same cut as removeOnlyModifiers: text before the first '{' plus ";\n". Text without a brace
	/// comes back unchanged.
	/// </summary>
	private String transformInterfaceFieldAsMethod(String signature)
	{
		String newSign = SourceCodeHelper.StripComments(signature);
		int index = newSign.IndexOf('{');
		if (index < 0) {
			return signature;
		}

		return signature.Substring(0, index) + ";\n";
	}

	/// <summary>
	/// Turns a bodyless declaration into one with a body. The text up to the last ';' is kept and
	/// innerBody is wrapped in braces after it. Example: "int F();" with innerBody "return 0;"
	/// gives "int F(){\n\treturn 0;\n}\n".
	/// </summary>
	private String appendInnerBody(String signature, String innerBody)
	{
		String newSign = SourceCodeHelper.StripComments(signature);
		int index1 = newSign.IndexOf('{');
		// The last ';' is searched for in the stripped text, so a semicolon inside a trailing
		// comment is not chosen.
		int index2 = newSign.LastIndexOf(';');

		// No semicolon means no declaration terminator to replace.
		if (index2 < 0) {
			return signature;
		}
		
		// A '{' after position 0 means a body already exists, and the text is left alone.
		if (index1 > 0) {
			return signature;
		}

		return signature.Substring(0, index2) + "{\n\t" + innerBody + "\n}\n";
	}

	/// <summary>
	/// Routes body insertion by member kind. Class and struct callers stop fields before reaching
	/// here, so the default branch is hit only by other kinds.
	/// </summary>
	private String appendMemberBody(String signature, String innerBody)
	{
		switch (transformableMember.Kind)
		{
			case SciElementKind.Property :
			case SciElementKind.Indexer :
				return appendInnerBodyToProperty(signature, innerBody);

			case SciElementKind.Event :
				return appendInnerBodyToEvent(signature, innerBody);

			case SciElementKind.Method :
				return appendInnerBodyToMethod(signature, innerBody);

			default:
				throw new Exception("Member with Kind : " + transformableMember.Kind 
					+ " can not transformed to non-abstract");
		}
	}

	/// <summary>
	/// Abstract is removed before the body is added, so the result is a concrete method.
	/// </summary>
	private String appendInnerBodyToMethod(String signature, String innerBody)
	{
		String resSignature = signature;

		resSignature = removeModifier(resSignature, SciProperty.Abstract);
		resSignature = appendInnerBody(resSignature, innerBody);

		return resSignature;
	}

	/// <summary>
	/// Abstract is removed first, then accessors with no body get one through insertMethodBody.
	/// </summary>
	private String appendInnerBodyToProperty(String signature, String innerBody)
	{
		String resSignature = signature;

		resSignature = removeModifier(resSignature, SciProperty.Abstract);
		resSignature = insertMethodBody(resSignature, innerBody);

		return resSignature;
	}

	/// <summary>
	/// Events get no accessor bodies. Only abstract is removed, which leaves a plain event
	/// declaration.
	/// </summary>
	private String appendInnerBodyToEvent(String signature, String innerBody)
	{
		String resSignature = signature;

		resSignature = removeModifier(resSignature, SciProperty.Abstract);

		return resSignature;
	}

	/// <summary>
	/// Fills in bodies only for properties that have a '{' and at least one "get;" or "set;"
	/// accessor. The getter gets innerBody and the setter gets empty braces. Example: "int Count {
	/// get; }" becomes "int Count {\n\tget {\n\t\t&lt;innerBody&gt;\n\t}\n}\n". Properties whose
	/// accessors all have bodies come back unchanged.
	/// </summary>
	private String insertMethodBody(String signature, String innerBody)
	{
		// Indexes come from the comment-stripped text, which keeps every character at its place,
		// and are applied to the original text.
		String newSign = SourceCodeHelper.StripComments(signature);
		int index1 = newSign.IndexOf('{');
		bool hasGetter = System.Text.RegularExpressions.Regex.IsMatch(newSign, "[\\s{;}]get(\\s|;|\\{)");
		bool hasSetter = System.Text.RegularExpressions.Regex.IsMatch(newSign, "[\\s{;}]set(\\s|;|\\{)");
		// These match a bare accessor such as "get;" or "set ;". Whitespace is allowed before the
		// semicolon.
		bool acessorNotSpecified1 = System.Text.RegularExpressions.Regex.IsMatch(newSign, "[\\s{;}]get\\s*\\;");
		bool acessorNotSpecified2 = System.Text.RegularExpressions.Regex.IsMatch(newSign, "[\\s{;}]set\\s*\\;");

		if (index1 < 0 
			|| (!acessorNotSpecified1 && !acessorNotSpecified2))
		{
			return signature;
		}

		return signature.Substring(0, index1) + "{\n"
			+ (hasGetter ? "\tget {\n\t\t" + innerBody + "\n\t}\n" : "")
			+ (hasSetter ? "\tset {}\n" : "" )
			+ "}\n";
	}

	/// <summary>
	/// Each member kind edits its modifiers through its own helper. Constructors, destructors and
	/// any other kind throw here, so every caller is limited to fields, methods, properties,
	/// indexers and events.
	/// </summary>
	private String removeModifier(String signature, SciProperty prop)
	{
		switch (transformableMember.Kind)
		{
			case SciElementKind.Field :
				return CSharpNameFormatter.RemoveModifier(signature, prop);

			case SciElementKind.Method :
				return CSharpScanner.RemoveModifier(signature, prop);

			case SciElementKind.Property :
			case SciElementKind.Indexer : 
				return PropertyModifierEditor.RemoveModifier(signature, prop);

			case SciElementKind.Event :
				return ModifierRemover.RemoveModifierKeyword(signature, prop);

			default:
				throw new Exception("Can't remove modifier for Member with Kind : " 
					+ transformableMember.Kind);
		}
	}

	#endregion
}

#endregion

#region SciElementAdapter

/// <summary>
/// Base for element wrappers built from stored text rather than a live model node. Every
/// Elrevia.SCI member is implemented explicitly. The com.tormera members reach those
/// implementations through GetSciElement and GetSciObject, so each behaves the same through either
/// interface.
/// </summary>
internal abstract class SciElementAdapter 
	: SciElement
	, SciObject
	, com.tormera.openapi.sci.SciElement
	, com.tormera.openapi.sci.SciObject
{
	#region Fields
	
	/// <summary>
	/// language
	/// </summary>
	private String m_language;
	
	/// <summary>
	/// text of element
	/// </summary>
	private String m_Text;

	/// <summary>
	/// doccomment of element
	/// </summary>
	private String m_DocComment;

	/// <summary>
	/// kind of element
	/// </summary>
	private SciElementKind m_kind;

	/// <summary>
	/// Null means no override is set. The value is read only through IsDeclarationOverrideMissing
	/// and GetDeclarationOverride, and DeclarationText does not use it.
	/// </summary>
	protected String declarationOverride;

	/// <summary>
	/// name of the elment
	/// </summary>
	protected String name = null;

	#endregion

	#region Properties

	protected String LanguageName
	{
		get {
			return m_language;
		}
	}

	protected String SourceText
	{
		get {
			return m_Text;
		}
	}

	protected String DocComment
	{
		get {
			return m_DocComment;
		}
	}

	/// <summary>
	/// True only for null, so an empty string counts as a set override.
	/// </summary>
	internal bool IsDeclarationOverrideMissing 
	{
		get {
			if (declarationOverride != null) {
				return false;
			}
			return true;
		}
	}

	internal String GetDeclarationOverride()
	{
		return declarationOverride;
	}

	internal void SetDeclarationOverride(String value)
	{
		declarationOverride = value;
	}

	#endregion

	#region Constructor

	/// <summary>
	/// This constructor leaves name null, so Name returns null unless a subclass assigns the
	/// protected field.
	/// </summary>
	protected SciElementAdapter(String language, String text, String docComment, SciElementKind kind)
	{
		m_language = language;
		m_Text = text; 
		m_kind = kind;
		m_DocComment = docComment;
	}
			
	/// <summary>
	/// Copies language, name, text and kind from the source element once. Later changes to that
	/// element are not seen here.
	/// </summary>
	protected SciElementAdapter(SciElement sciElement, String docComment)
	{
		m_language = sciElement.Language;
		name = sciElement.Name;
		m_Text = sciElement.GetText();
		m_kind = sciElement.Kind;
		m_DocComment = docComment;
	}

	#endregion

	#region Interface Elrevia.SCI.SciObject

	/// <summary>
	/// The wrapper is always read-only. Copy, Replace and Cut return null, and the Can* checks
	/// return false.
	/// </summary>
	bool SciObject.ReadOnly
	{
		get { return true; }
	}

	SciTextPositions SciObject.Positions
	{
		// A new, empty positions object is created on every read.
		get { return new SciTextPositions(); }
	}

	SciObject SciObject.Copy()
	{
		return null;
	}

	SciScope SciObject.ContainingScope
	{
		get { return null; }
	}

	SciFile SciObject.ContainingFile
	{
		get { return null; }
	}

	bool SciObject.CanReplace(SciObject newObj)
	{
		return false;
	}

	bool SciObject.CanDelete()
	{
		return false;
	}

	SciObject SciObject.Replace(SciObject newObj)
	{
		return null;
	}

	SciObject SciObject.Cut()
	{
		return null;
	}

	/// <summary>
	/// Deleting does nothing, to match CanDelete returning false.
	/// </summary>
	void SciObject.Delete()
	{ 
	}

	bool SciObject.CanCut()
	{
		return false;
	}

	SciUserData SciObject.UserData
	{
		get { return null; }
	}

	SciProject SciObject.Project
	{
		get { return null; }
	}

	/// <summary>
	/// Returns the text captured by the constructor.
	/// </summary>
	String SciObject.GetText()
	{
		return SourceText;
	}

	String SciObject.Language
	{
		get 
		{ 
			return LanguageName;
		}
	}

	#endregion

	#region Interface Elrevia.SCI.SciElement

	SciElementKind SciElement.Kind
	{
		get
		{
			return m_kind;
		}
	}

	SciTagList SciElement.TagList
	{
		get
		{
			return null;
		}
	}

	SciProperties SciElement.SciProperties
	{
		get
		{
			return null;
		}
	}

	/// <summary>
	/// The timestamp is always 0, so it never signals a change.
	/// </summary>
	long SciElement.TimeStamp
	{
		get { return 0; }
	}

	/// <summary>
	/// The setter throws the value away. Because of this, setName through the com.tormera interface
	/// leaves the name as it was, and CanSetName always returns false.
	/// </summary>
	String SciElement.Name
	{
		get
		{
			return name;
		}
		set
		{}
	}

	/// <summary>
	/// Always false, since the adapter has no delete state.
	/// </summary>
	bool SciElement.Deleted
	{
		get
		{
			return false;
		}
	}

	/// <summary>
	/// A detached element is kept in no store of the model.
	/// </summary>
	bool SciElement.IsPersistent
	{
		get { return false; }
	}

	String SciElement.DeclarationText
	{
		get
		{
			return null;
		}
	}

	String SciElement.QualifiedName
	{
		get
		{
			return null;
		}
	}

	bool SciElement.CanSetName(String name)
	{
		return false;
	}

	/// <summary>
	/// All three reference walks are empty and never call the visitor.
	/// </summary>
	void SciElement.VisitReferences(SciReferenceVisitor visitor, 
		SciElement referencedElement)
	{}

	void SciElement.VisitReferences(SciReferenceVisitor visitor, 
		bool inDelarationsOnly)
	{}

	void SciElement.VisitReferences(SciReferenceVisitor visitor)
	{
	}

	/// <summary>
	/// Moving is refused: CanMoveTo returns false and MoveTo returns null.
	/// </summary>
	bool SciElement.CanMoveTo(SciContainer targetContainer,
		SciObject anchor, 
		bool before)
	{
		return false;
	}

	SciElement SciElement.MoveTo(SciContainer targetContainer,
		SciObject anchor, 
		bool before)
	{
		return null;
	}

	#endregion

#pragma warning restore 0108

	#region Static methods

	/// <summary>
	/// Starts from the element's own name and applies ClsUtil.NextAutomaticName until
	/// IsNameAvailable accepts the result. A name that is already free is returned unchanged.
	/// </summary>
	protected static String GenerateUniqueName(EnvDTE.CodeElement platformJavaElement,
		EnvDTE.CodeType existedJavaClass)
	{
		String name = platformJavaElement.Name;

		while (!IsNameAvailable(name, platformJavaElement, existedJavaClass))
		{
			name = ClsUtil.NextAutomaticName(name);
		}
		return name;
	}

	/// <summary>
	/// Decides whether elementName would clash inside existedJavaClass. Type members, fields,
	/// properties and events clash on name alone. Functions and delegates clash on name alone
	/// unless the candidate is a function. In that case, a clash also needs the same parameter
	/// count and parameter types, so overloads are allowed.
	/// </summary>
	protected static bool IsNameAvailable(String elementName,
		EnvDTE.CodeElement platformJavaElement,
		EnvDTE.CodeType existedJavaClass)
	{
		// The language is passed to every IsEqualsNames call, so the same names may compare
		// differently across languages.
		String language = ClsUtil.getLanguage(platformJavaElement.Language);

		// A nested type may not share its container's name or the name of any type nested inside
		// itself.
		if (platformJavaElement.IsCodeType)
		{
			//test if the name is the same as the name of the containing class
			if (ClsUtil.IsEqualsNames(existedJavaClass.Name, elementName, language))
			{
				return false;
			}

			//test if the name is used by the nested code types
			EnvDTE.CodeType containedType = (EnvDTE.CodeType)platformJavaElement;
			foreach (EnvDTE.CodeElement platformElement in containedType.Members)
			{
				if (platformElement.IsCodeType
					&& ClsUtil.IsEqualsNames(elementName, platformElement.Name, language))
				{
					return false;
				}
			}
		}

		foreach (EnvDTE.CodeElement codeElement in existedJavaClass.Members)
		{
			//skip the codeElement itself
			if (codeElement == platformJavaElement)
			{
				continue;
			}

			switch (codeElement.Kind)
			{
				case EnvDTE.vsCMElement.vsCMElementClass:
				case EnvDTE.vsCMElement.vsCMElementVariable:
				case EnvDTE.vsCMElement.vsCMElementProperty:
				case EnvDTE.vsCMElement.vsCMElementInterface:
				case EnvDTE.vsCMElement.vsCMElementEnum:
				case EnvDTE.vsCMElement.vsCMElementStruct:
				case EnvDTE.vsCMElement.vsCMElementEventsDeclaration:
				case EnvDTE.vsCMElement.vsCMElementEvent:
				{
					if (ClsUtil.IsEqualsNames(codeElement.Name, elementName, language))
					{
						return false;
					}
				}
				break;

				case EnvDTE.vsCMElement.vsCMElementDelegate :
				{
					// A function against a delegate compares the parameter type objects with
					// Equals. The function branch below compares full type names instead.
					if (platformJavaElement.Kind == EnvDTE.vsCMElement.vsCMElementFunction)
					{
						if (ClsUtil.IsEqualsNames(codeElement.Name, elementName, language))
						{
							EnvDTE.CodeElements cParameters = 
								((EnvDTE.CodeFunction)platformJavaElement).Parameters;
                            
							EnvDTE.CodeElements ebParameters = 
								((EnvDTE.CodeDelegate)codeElement).Parameters;
                            
							// A different parameter count is an overload, not a clash. Example:
							// F(int) against F(int, string) passes, while F(int) against F(int)
							// fails.
							if (cParameters.Count == ebParameters.Count)
							{
								System.Collections.IEnumerator cEnumerator = cParameters.GetEnumerator();
								System.Collections.IEnumerator ebEnumerator = ebParameters.GetEnumerator();
								bool sameTypes = true;
								// Both enumerators advance together. The counts are equal, so they
								// run out at the same time.
								while (ebEnumerator.MoveNext() && cEnumerator.MoveNext())
								{
									EnvDTE.CodeParameter ebParameter = (EnvDTE.CodeParameter)ebEnumerator.Current;
									EnvDTE.CodeParameter cParameter = (EnvDTE.CodeParameter)cEnumerator.Current;
									if (!ebParameter.Type.Equals(cParameter.Type))
									{
										sameTypes = false;
										break;
									}
								}
								if (sameTypes)
								{
									return false;
								}
							}
						}
					}
					else 
					{
						if (ClsUtil.IsEqualsNames(codeElement.Name, elementName, language))
						{
							return false;
						}
					}
				}
				break;

				case EnvDTE.vsCMElement.vsCMElementFunction :
				{
					if (platformJavaElement.Kind == EnvDTE.vsCMElement.vsCMElementFunction)
					{
						if (ClsUtil.IsEqualsNames(codeElement.Name, elementName, language))
						{
							EnvDTE.CodeElements cParameters = 
								((EnvDTE.CodeFunction)platformJavaElement).Parameters;
                            
							EnvDTE.CodeElements ebParameters = 
								((EnvDTE.CodeFunction)codeElement).Parameters;
                            
							if (cParameters.Count == ebParameters.Count)
							{
								System.Collections.IEnumerator cEnumerator = cParameters.GetEnumerator();
								System.Collections.IEnumerator ebEnumerator = ebParameters.GetEnumerator();
								bool sameTypes = true;
								while (ebEnumerator.MoveNext() && cEnumerator.MoveNext())
								{
									EnvDTE.CodeParameter ebParameter = (EnvDTE.CodeParameter)ebEnumerator.Current;
									EnvDTE.CodeParameter cParameter = (EnvDTE.CodeParameter)cEnumerator.Current;
									// Types are compared by full name string, such as
									// "System.Int32".
									if (!ebParameter.Type.AsFullName.Equals(
										cParameter.Type.AsFullName))
									{
										sameTypes = false;
										break;
									}
								}
								if (sameTypes)
								{
									return false;
								}
							}
						}
					}
					else 
					{
						if (ClsUtil.IsEqualsNames(codeElement.Name, elementName, language))
						{
							return false;
						}
					}
				}
				break;

				default:
					// Any member kind not listed above raises an Exception with no message.
					throw new Exception();
			}
		} //foreach (EnvDTE.CodeElement codeElement in existedJavaClass.Members)
		return true;
	}

	/// <summary>
	/// Explicit interface members cannot be reached through the class type, so this self-cast is
	/// what lets the com.tormera methods call the Elrevia.SCI implementations.
	/// </summary>
	private SciElement GetSciElement()
	{
		return this;
	}

	private SciObject GetSciObject()
	{
		return this;
	}

	#endregion

	#region Interface com.tormera.openapi.sci.SciElement

	/// <summary>
	/// Each com.tormera member below forwards to the matching Elrevia.SCI member and converts types
	/// at the boundary, with ints becoming SciProperty or SciElementKind values.
	/// </summary>
	bool com.tormera.openapi.sci.SciElement.isDeleted()
	{
		return GetSciElement().Deleted;
	}

	void com.tormera.openapi.sci.SciElement.setProperty(int property, bool value)
	{
		// The int property code is cast straight to SciProperty, so both interfaces must share
		// numeric values.
		GetSciElement().SciProperties[(SciProperty)property] = value;
	}

	String com.tormera.openapi.sci.SciElement.getName()
	{
		return GetSciElement().Name;
	}

	/// <summary>
	/// Gets element's last change stamp. Can be used to determine changes in SCI model.
	/// </summary> 
	long com.tormera.openapi.sci.SciElement.getTimeStamp()
	{
		return GetSciElement().TimeStamp;
	}

	/// <summary>
	/// True, if property can be changed.
	/// </summary>
	bool com.tormera.openapi.sci.SciElement.isPropertyWritable(int property)
	{
		return GetSciElement().SciProperties.Writable((SciProperty)property);
	}

	bool com.tormera.openapi.sci.SciElement.hasProperty(int property)
	{
		return GetSciElement().SciProperties[(SciProperty)property];
	}

	/// <summary>
	/// Changes element name.
	/// </summary>
	void com.tormera.openapi.sci.SciElement.setName(String name)
	{
		// Forwarded to the Name setter, which discards the value.
		GetSciElement().Name = name;
	}

	/// <summary>
	/// True, if renaming will not cause name conflict.
	/// </summary>
	bool com.tormera.openapi.sci.SciElement.canSetName(String name)
	{
		return GetSciElement().CanSetName(name);
	}

	/// <summary>
	/// True, if Property can be get
	/// </summary>
	bool com.tormera.openapi.sci.SciElement.isPropertyReadable(int property)
	{
		return GetSciElement().SciProperties.Readable((SciProperty)property);
	}

	int com.tormera.openapi.sci.SciElement.getKind()
	{
		// The numeric value of SciElementKind is returned unchanged as the com.tormera kind code.
		return (int)GetSciElement().Kind;
	}

	com.tormera.openapi.sci.SciTagList com.tormera.openapi.sci.SciElement.getTagList()
	{
		return (com.tormera.openapi.sci.SciTagList)GetSciElement().TagList;
	}

	String com.tormera.openapi.sci.SciElement.getQualifiedName()
	{
		return GetSciElement().QualifiedName;
	}

	String com.tormera.openapi.sci.SciElement.getDeclarationText()
	{
		return GetSciElement().DeclarationText;
	}

	bool com.tormera.openapi.sci.SciElement.canSetProperty(int property, bool value)
	{
		return GetSciElement().SciProperties.CanSet((SciProperty)property, value);
	}

	void com.tormera.openapi.sci.SciElement.visitReferences(com.tormera.openapi.sci.visitor.SciReferenceVisitor visitor,
		bool inDeclarationsOnly)
	{
		// The proxy adapts the com.tormera visitor to the Elrevia.SCI visitor type. The underlying
		// VisitReferences does nothing.
		ReferenceVisitorProxy proxy
			= new ReferenceVisitorProxy(visitor);

		GetSciElement().VisitReferences(proxy.ReferenceVisitor, inDeclarationsOnly);
	}

	void com.tormera.openapi.sci.SciElement.visitReferences(com.tormera.openapi.sci.visitor.SciReferenceVisitor visitor,
		com.tormera.openapi.sci.SciElement referencedElement)
	{
		ReferenceVisitorProxy proxy
			= new ReferenceVisitorProxy(visitor);

		GetSciElement().VisitReferences(proxy.ReferenceVisitor, (SciElement)referencedElement); 
	}

	void com.tormera.openapi.sci.SciElement.visitReferences(com.tormera.openapi.sci.visitor.SciReferenceVisitor visitor)
	{
		ReferenceVisitorProxy proxy
			= new ReferenceVisitorProxy(visitor);

		GetSciElement().VisitReferences(proxy.ReferenceVisitor);
	}

	int[] com.tormera.openapi.sci.SciElement.getModifiers(bool declaredOnly)
	{
		// Returns null whatever declaredOnly is.
		return null;
	}

	/// <summary>
	/// True, if can change, false otherwise
	/// </summary> 
	bool com.tormera.openapi.sci.SciElement.canChangeName()
	{
		return false;
	}

	/// <summary>
	/// Returns null without calling the visitor.
	/// </summary>
	object com.tormera.openapi.sci.SciElement.accept(com.tormera.openapi.sci.visitor.SciElementVisitor visitor)
	{
		return null;
	}

	#endregion

	#region Interface com.tormera.openapi.sci.SciObject

	/// <summary>
	/// True, if can not modify this object directly.
	/// </summary>
	bool com.tormera.openapi.sci.SciObject.isReadOnly()
	{
		// Always true, through SciObject.ReadOnly.
		return GetSciObject().ReadOnly;
	}

	com.tormera.openapi.sci.SciProject com.tormera.openapi.sci.SciObject.getProject()
	{
		return (com.tormera.openapi.sci.SciProject)GetSciObject().Project;
	}

	com.tormera.openapi.sci.SciFile com.tormera.openapi.sci.SciObject.getContainingFile()
	{
		return (com.tormera.openapi.sci.SciFile)GetSciObject().ContainingFile;
	}

	Object com.tormera.openapi.sci.SciObject.getUserProperty(Object key)
	{
		return GetSciObject().UserData[key];
	}

	com.tormera.openapi.sci.SciObject com.tormera.openapi.sci.SciObject.replace(com.tormera.openapi.sci.SciObject newObject)
	{
		return (com.tormera.openapi.sci.SciObject)GetSciObject().Replace((SciObject)newObject);
	}

	/// <summary>
	/// Returns the scope that containing this element
	/// </summary>
	com.tormera.openapi.sci.SciScope com.tormera.openapi.sci.SciObject.getContainingScope()
	{
		return (com.tormera.openapi.sci.SciScope)GetSciObject().ContainingScope;
	}

	bool com.tormera.openapi.sci.SciObject.canDelete()
	{
		return GetSciObject().CanDelete();
	}

	/// <summary>
	///  Delete this object.
	/// </summary>
	void com.tormera.openapi.sci.SciObject.delete()
	{
		GetSciObject().Delete();
	}

	/// <summary>
	/// Sets the specified user data for this object. 
	/// </summary>
	void com.tormera.openapi.sci.SciObject.setUserProperty(Object key, Object value)
	{
		GetSciObject().UserData[key] = value;
	}

	bool com.tormera.openapi.sci.SciObject.canReplace(com.tormera.openapi.sci.SciObject newObject)
	{
		return GetSciObject().CanReplace((SciObject)newObject);
	}

	/// <summary>
	/// Creates a copy of this object
	/// </summary>
	com.tormera.openapi.sci.SciObject com.tormera.openapi.sci.SciObject.copy()
	{
		return (com.tormera.openapi.sci.SciObject)GetSciObject().Copy();
	}

	/// <summary>
	/// True, if this object can be cutted, false if not.
	/// </summary>
	bool com.tormera.openapi.sci.SciObject.canCut()
	{
		return GetSciObject().CanCut();
	}

	/// <summary>
	/// Get the text positions of the receiver. 
	/// </summary>
	com.tormera.openapi.sci.SciTextPositions com.tormera.openapi.sci.SciObject.getPositions()
	{
		// A new JTextPositions is made around the empty positions object on each call.
		return new JTextPositions(GetSciObject().Positions);
	}

	/// <summary>
	/// Remove this object and all its children from the model.
	/// </summary>
	com.tormera.openapi.sci.SciObject com.tormera.openapi.sci.SciObject.cut()
	{
		return (com.tormera.openapi.sci.SciObject)GetSciObject().Cut();
	}

	/// <summary>
	/// Get the source text for this object and its children in the language 
	/// of the file reading from which this object was created.
	/// </summary>
	String com.tormera.openapi.sci.SciObject.getText()
	{
		// Returns the text snapshot taken at construction.
		return GetSciObject().GetText();
	}

	String com.tormera.openapi.sci.SciObject.getLanguage()
	{
		return GetSciObject().Language;
	}

	#endregion

} // class SciElementAdapter
#endregion
