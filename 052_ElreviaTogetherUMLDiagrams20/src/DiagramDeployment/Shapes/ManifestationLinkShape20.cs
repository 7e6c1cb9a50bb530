/*
 * Draws a manifestation link as a diagram link with a pointer arrow at its end, using the
 * factory's custom border style as its line style.
 */
namespace Elrevia.Together.UMLDiagrams20.DiagramDeployment.Shapes
{
	#region USINGS

	using Elrevia.Together.OpenAPI3.Model.Elements;
	using Elrevia.Together.DrawingSurface;
	using Elrevia.Together.DrawingSurface.Shapes;
	using Elrevia.Together.Diagram.Basics.Diagram;
	using Elrevia.Together.Diagram.Basics.Diagram.Shapes;


	#endregion

	public class ManifestationLinkShape20 : DiagramLinkShape
	{
		public ManifestationLinkShape20(Reference reference, IDiagramElement parent,
			IDiagramElement source, IDiagramElement dest)
			: base(reference, parent, source, dest)
		{
			setEndDecoration("pointer_arrow");
		}

		protected override ShapeStyle createStyle()
		{
			return StyleFactory.Instance.createCustomBorderStyle();
		}
	}
}
