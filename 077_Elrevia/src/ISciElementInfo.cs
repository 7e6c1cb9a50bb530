/// <summary>
/// Read-only facts about an element: its name, text, kind, container kind, signature and default
/// return statement text.
/// </summary>
internal interface ISciElementInfo {
	string Name {
		get;
	}
	string Text {
		get;
	}
	Elrevia.SCI.SciElementKind Kind {
		get;
	}
	string GetDefaultReturnStatementText();
	Elrevia.SCI.SciElementKind ContainerKind {
		get;
	}
	string Signature {
		get;
	}
}
