using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.Diagram.Basics.Diagram.Util
{
	/// <summary>
	/// A filter that hides every diagram element.
	/// </summary>
	public class TrueFilter : BaseFilter
	{
		/// <summary>
		/// Constructs a TrueFilter for the given category.
		/// </summary>
		public TrueFilter(string category) : base(category)
		{}
		
		/// <summary>
		/// Always true, regardless of the element, so every element shown to this filter is hidden.
		/// </summary>
		public override bool isToHide(IDiagramElement diagramElement)
		{
			return true;
		}
	}
}
