namespace Elrevia.Together.Diagram.Basics.Diagram.Util
{
	/// <summary>
	/// Hides a link's satellite (the label of one of its properties) while the filter's category,
	/// a view option, is on. Written from its caller, 086's state chart module.
	/// </summary>
	public class SatteliteShapeFilter : BaseFilter
	{
		private string satelliteName;

		/// <summary>The satellite is named by the property it shows.</summary>
		public SatteliteShapeFilter(string category, string satelliteName) : base(category)
		{
			this.satelliteName = satelliteName;
		}

		public override bool isToHide(IDiagramElement diagramElement)
		{
			Shapes.PropertySatelliteShape satellite = diagramElement as Shapes.PropertySatelliteShape;
			return satellite != null && satellite.PropertyName == satelliteName;
		}
	}
}
