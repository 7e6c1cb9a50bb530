/*
 * Draws a data store node whose default container holds a fixed, localized stereotype label, then
 * the model's stereotype shape and the name label. The fixed label is also appended to the labels
 * the base class reports, so code that reads getLabelCollection sees it too.
 */
namespace Elrevia.Together.UMLDiagrams20.DiagramActivity.Shapes
{
	using Elrevia.Together.Diagram.Basics.Diagram;
	using Elrevia.Together.Diagram.Basics.Diagram.Shapes;
	using Elrevia.Together.DrawingSurface.Shapes;
	using Elrevia.Together.DrawingSurface.Shapes.Node;
	using Elrevia.Together.OpenAPI3.Model.Elements;
	using Elrevia.Together.OpenAPI3.Resources;
	using System.Collections.Specialized;

	public class DataStoreShape20 : NamedStereoTopShape
	{
		/// <summary>
		/// Kept as a field because getLabelCollection reads its text.
		/// </summary>
		private TextShape stereotypeShape;

		public DataStoreShape20(Reference reference, IDiagramElement parent) : base(reference, parent)
		{
			this.stereotypeShape = new TextShape();
			this.stereotypeShape.Style = StyleFactory.Instance.createStereotypeStyle();
			this.stereotypeShape.Alignment = MultiTextShape.CENTER_ALIGNMENT;
			this.stereotypeShape.Text = "<<" + Elrevia.Together.OpenAPI3.Resources.ResourcesAccess.ResManager.CallerResourceProvider().GetString("DatastoreShape.Stereotype") + ">>";

			this.DefaultContainer.add(this.stereotypeShape);
			this.DefaultContainer.add(this.StereotypeShape);
			this.DefaultContainer.add(this.NameLabelShape);
		}

		//Overridden
		public override StringCollection getLabelCollection()
		{
			StringCollection col = base.getLabelCollection();
			// Added after the base labels, so the fixed stereotype text is always last in the
			// collection.
			col.Add(this.stereotypeShape.Text);
			return col;
		}
	}
}
