/// <summary>
/// Wraps an EnvDTE.CodeType for a built-in type and presents it as an external class. Its names
/// come from a static table that maps Visual Basic keyword spellings and framework short names to
/// framework type names. Name returns the mapped short name, and FullName prefixes it with
/// "System.". Access, Members and Language are read straight from the wrapped type. Kind always
/// reports a class, InfoLocation always reports external, and IsCodeType is always true, whatever
/// the wrapped element is.
/// </summary>
internal class BuiltInCodeType : EnvDTE.CodeType, EnvDTE.CodeElement {
	private EnvDTE.CodeType codeType;

	internal BuiltInCodeType(EnvDTE.CodeType ct) {
		this.codeType = ct;
	}

	/// <summary>
	/// Keys are the names the wrapped type may report, and values are framework type names:
	/// "Integer" and "Int32" both map to "Int32", and "Long" maps to "Int64".
	/// </summary>
	private static System.Collections.Hashtable typeNames = new System.Collections.Hashtable();
	/// <summary>
	/// Runs once before the class is first used. Hashtable.Add throws on a duplicate key, so each
	/// spelling may appear only once in this list.
	/// </summary>
	static BuiltInCodeType() {
		typeNames.Add("Int32", "Int32");
		typeNames.Add("Integer", "Int32");
		typeNames.Add("String", "String");
		typeNames.Add("Object", "Object");
		typeNames.Add("Boolean", "Boolean");
		typeNames.Add("Byte", "Byte");
		typeNames.Add("Char", "Char");
		typeNames.Add("Decimal", "Decimal");
		typeNames.Add("Long", "Int64");
		typeNames.Add("Int64", "Int64");
		typeNames.Add("Short", "Int16");
		typeNames.Add("Int16", "Int16");
		typeNames.Add("Single", "Single");
		typeNames.Add("Double", "Double");
	}

	public EnvDTE.CodeElements Children {
		get { throw new System.NotImplementedException(); }
	}

	public EnvDTE.vsCMElement Kind {
		get { return EnvDTE.vsCMElement.vsCMElementClass; }
	}

	public EnvDTE.DTE DTE {
		get { throw new System.NotImplementedException(); }
	}

	public object get_Extender(string ExtenderName) {
		throw new System.NotImplementedException();
	}

	public string Comment {
		get {
			throw new System.NotImplementedException();
		}
		set {
			throw new System.NotImplementedException();
		}
	}

	public EnvDTE.vsCMAccess Access {
		get { return codeType.Access; }
		set { throw new System.NotImplementedException(); }
	}

	public EnvDTE.CodeElements Bases {
		get { throw new System.NotImplementedException(); }
	}

	public bool get_IsDerivedFrom(string FullName) {
		throw new System.NotImplementedException();
	}

	public EnvDTE.CodeElements Members {
		get {
			return codeType.Members;
		}
	}

	public EnvDTE.CodeElements Collection {
		get { throw new System.NotImplementedException(); }
	}

	public EnvDTE.CodeNamespace Namespace {
		get { throw new System.NotImplementedException(); }
	}

	public void RemoveBase(object Element) {
		throw new System.NotImplementedException();
	}

	public EnvDTE.TextPoint GetEndPoint(EnvDTE.vsCMPart Part) {
		throw new System.NotImplementedException();
	}

	public EnvDTE.TextPoint EndPoint {
		get { throw new System.NotImplementedException(); }
	}

	/// <summary>
	/// Example: a wrapped name of "Short" maps to "Int16" and yields "System.Int16". A name missing
	/// from the table throws, with that name in the message.
	/// </summary>
	public string FullName {
		get {
			if (!typeNames.Contains(codeType.Name))
			{
				throw new System.Exception("codeType.Name = " + codeType.Name);
			}
			return "System." + (string)typeNames[codeType.Name];
		}
	}

	public EnvDTE.CodeElements Attributes {
		get { throw new System.NotImplementedException(); }
	}

	public EnvDTE.CodeElement AddBase(object Base, object Position) {
		throw new System.NotImplementedException();
	}

	public object ExtenderNames {
		get { throw new System.NotImplementedException(); }
	}

	public EnvDTE.vsCMInfoLocation InfoLocation {
		get { return EnvDTE.vsCMInfoLocation.vsCMInfoLocationExternal; }
	}

	public string Name {
		get {
			// The Hashtable indexer returns null for a missing key, so an unknown name gives null
			// here, while FullName throws for the same name.
			return (string)typeNames[codeType.Name];
		}
		set {
			throw new System.NotImplementedException();
		}
	}

	public void RemoveMember(object Element) {
		throw new System.NotImplementedException();
	}

	public EnvDTE.CodeAttribute AddAttribute(string Name, string Value, object Position) {
		throw new System.NotImplementedException();
	}

	public EnvDTE.TextPoint GetStartPoint(EnvDTE.vsCMPart Part) {
		throw new System.NotImplementedException();
	}

	public string DocComment {
		get { throw new System.NotImplementedException(); }
		set { throw new System.NotImplementedException(); }
	}

	public bool IsCodeType {
		get { return true; }
	}

	public object Parent {
		get { throw new System.NotImplementedException(); }
	}

	public EnvDTE.ProjectItem ProjectItem {
		get { throw new System.NotImplementedException(); }
	}

	public EnvDTE.CodeElements DerivedTypes {
		get { throw new System.NotImplementedException(); }
	}

	public string Language {
		get { return codeType.Language; }
	}

	public string ExtenderCATID {
		get { throw new System.NotImplementedException(); }
	}

	public EnvDTE.TextPoint StartPoint {
		get { throw new System.NotImplementedException(); }
	}
}
