/// <summary>
/// Stores a code element's start point, end point, kind and project item when it is constructed,
/// and presents them as a CodeElement and CodeParameter. GetStartPoint and GetEndPoint return the
/// stored points whatever part is asked for. Attributes, Type, DocComment and Parent return null,
/// AddAttribute returns null, and the setters of Name, Type and DocComment discard their values.
/// </summary>
internal class ParameterSnapshot : EnvDTE.CodeElement, EnvDTE.CodeParameter {
	private readonly EnvDTE.TextPoint startPoint;
	private readonly EnvDTE.TextPoint endPoint;
	private readonly EnvDTE.vsCMElement kind;
	private readonly EnvDTE.ProjectItem projectItem;

	/// <summary>
	/// Each value is read from ce exactly once, here; later reads of this object return what was
	/// stored at this point.
	/// </summary>
	internal ParameterSnapshot(EnvDTE.CodeElement ce) {
		startPoint = ce.StartPoint;
		endPoint = ce.EndPoint;
		kind = ce.Kind;
		projectItem = ce.ProjectItem;
	}

	public EnvDTE.CodeElements Children {
		get { throw new System.NotImplementedException(); }
	}

	public EnvDTE.vsCMElement Kind {
		get { return kind; }
	}

	public EnvDTE.DTE DTE {
		get { throw new System.NotImplementedException(); }
	}

	public object get_Extender(string ExtenderName) {
		throw new System.NotImplementedException();
	}

	public EnvDTE.CodeElements Collection {
		get { throw new System.NotImplementedException(); }
	}

	public EnvDTE.TextPoint GetEndPoint(EnvDTE.vsCMPart Part) {
		return endPoint;
	}

	public EnvDTE.TextPoint EndPoint {
		get { return endPoint; }
	}

	public string FullName {
		get { throw new System.NotImplementedException(); }
	}

	public object ExtenderNames {
		get { throw new System.NotImplementedException(); }
	}

	public EnvDTE.vsCMInfoLocation InfoLocation {
		get { throw new System.NotImplementedException(); }
	}

	public string Name {
		get {
			throw new System.NotImplementedException();
		}
		set {
		}
	}

	public EnvDTE.TextPoint GetStartPoint(EnvDTE.vsCMPart Part) {
		return startPoint;
	}

	public bool IsCodeType {
		get { throw new System.NotImplementedException(); }
	}

	public EnvDTE.ProjectItem ProjectItem {
		get { return projectItem; }
	}

	public string Language {
		get { throw new System.NotImplementedException(); }
	}

	public string ExtenderCATID {
		get { throw new System.NotImplementedException(); }
	}

	public EnvDTE.TextPoint StartPoint {
		get { return startPoint; }
	}

	public EnvDTE.CodeElements Attributes {
		get { return null; }
	}

	public EnvDTE.CodeAttribute AddAttribute(string Name, string Value, object Position) {
		return null;
	}

	public EnvDTE.CodeTypeRef Type {
		get {
			return null;
		}
		set {
		}
	}

	public string DocComment {
		get {
			return null;
		}
		set {
		}
	}

	public EnvDTE.CodeElement Parent {
		get {
			return null;
		}
	}
}
