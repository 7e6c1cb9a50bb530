namespace Elrevia.Together.ModelBasics.BasicPerformers
{
	/// <summary>
	/// Base of the inplace property performers: the one text a shape's inplace editor shows and
	/// takes back (a transition's "event(args)[guard]/action^send", an association end's label),
	/// which the subclass builds from and parses into the element's properties. Written from its
	/// subclasses in 086, 052, 070 and 058, which override BasicPropertyPerformer's members only.
	/// </summary>
	public abstract class BasicInplacePropertyPerformer : BasicPropertyPerformer
	{
	}
}
