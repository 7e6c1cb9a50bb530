/*
 * Created on Dec 3, 2004
 *
 */

using Elrevia.Together.OpenAPI3.Model.Elements;


namespace Elrevia.Together.Diagram.Basics.Diagram.Util
{
	/// <summary>
	/// Defines an IDiagramFilter, so that shortcuts are hidden and no longer
	/// shown on diagrams.
	/// </summary>
	public class ShortcutFilter : BaseFilter
	{
		/// <summary>
		/// Default constructor used for ShortcutFilter.
		/// </summary>
		/// <param name="category">
		/// The category of this filter
		/// </param>
		public ShortcutFilter(string category) : base(category) {}

		/// <summary>
		/// Returns true if the given top level IDiagramElement has a "$imported"
		/// property, otherwise false.
		/// </summary>
		/// <param name="diagramElement">
		/// The given IDiagramElement
		/// </param>
		/// <returns>
		/// True if the given top level IDiagramElement has a "$imported" property,
		/// otherwise false.
		/// </returns>
		public override bool isToHide(IDiagramElement diagramElement)
		{
			// Hides only top-level elements whose reference carries "$imported"; nested elements
			// are never hidden by this filter.
			return DEUtil.IsTopLevelElement(diagramElement) && diagramElement.ElementReference.hasProperty("$imported");
		}
	}
}
