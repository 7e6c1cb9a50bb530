namespace Elrevia.Together.ModelBasics.DesignPerformers
{
	/// <summary>
	/// The properties of a design link drawn from a design element to a source code element (or
	/// between two design elements): the link itself lives in the design storage (057), so its
	/// properties are its design element's, as DMLinkPropertyPerformer keeps them. In no file;
	/// written from its subclass in 086 (the component diagram's dependency link).
	/// </summary>
	public class DesignToSourceLinkPropertyPerformer : DMLinkPropertyPerformer
	{
	}
}
