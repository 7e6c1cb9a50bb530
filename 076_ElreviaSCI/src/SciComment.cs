namespace Elrevia.SCI
{
	/// <summary>
	/// Contents can only be changed after CanSetContents accepts the new value.
	/// </summary>
	public interface SciComment : SciObject
	{
		SciCommentKind Kind { get; }
		string Contents { get; set; }
		bool CanSetContents(string value);
	}

	/// <summary>
	/// Each kind covers a comment shape from more than one language, so the same kind can appear in
	/// different syntaxes.
	/// </summary>
	public enum SciCommentKind : int
	{
		/// <summary>
		/// /*
		/// ..
		/// */
		/// </summary>
		Block = 0,
		/// <summary>
		/// //..\n
		/// ' ..\n (but not a vb doc comment)
		/// </summary>
		Line = 1,
		/// <summary>
		/// '''..\n (vb specific)
		/// /**
		/// ..
		/// */
		/// shapes.
		/// </summary>
		Doc = 2,
		DOCUMENTATION = Doc, // the automation model (077) names it so
	};
}
