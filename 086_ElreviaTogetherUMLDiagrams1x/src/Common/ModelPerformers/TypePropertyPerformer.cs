namespace Elrevia.Together.UMLDiagrams1x.Common.ModelPerformers
{
	/// <summary>
	/// An element's type, "$elementType": the classifier its type link ("TypeLink", TypeLinkData)
	/// points to, or the name typed when none is found.
	/// </summary>
	public class TypePropertyPerformer : LinkedPropertyPerformer
	{
		public TypePropertyPerformer()
			: base("TypeLink", "$elementType", "$elementType")
		{ }
	}
}
