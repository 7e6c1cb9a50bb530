/// <summary>
/// Gets and sets a code element's doc comment as text wrapped in &lt;doc&gt; tags.
/// </summary>
internal interface IDocCommentAccessor {
	string GetDocComent(EnvDTE.CodeElement codeElement);
	void SetDocComent(EnvDTE.CodeElement codeElement, string text);
}
