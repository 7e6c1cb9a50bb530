/*
 * Draws a central buffer node as a top shape whose default container holds, added in this order, a
 * word-wrapped text listing associated partitions, a fixed localized stereotype label, the model's
 * stereotype shape and the name label. Each specific update rebuilds the partition text through
 * ActivityUtils. Selection drives highlighting of the names of partitions that contain the node.
 * The references returned when highlighting starts are kept in a field, so the same set can be
 * unhighlighted when selection ends.
 */
namespace Elrevia.Together.UMLDiagrams20.DiagramActivity.Shapes
{
	using System.Collections.Generic;
	using Elrevia.Together.Diagram.Basics.Diagram;
	using Elrevia.Together.Diagram.Basics.Diagram.Shapes;
	using Elrevia.Together.DrawingSurface.Shapes;
	using Elrevia.Together.DrawingSurface.Shapes.Node;
	using Elrevia.Together.UMLDiagrams20.DiagramActivity.Util;
	using Elrevia.Together.OpenAPI3.Model.Elements;

	public class CentralBufferShape20 : NamedStereoTopShape
	{
		/// <summary>
		/// Kept as a field so doSpecificUpdate can replace its text later; the stereotype label
		/// built below is fixed and needs no field.
		/// </summary>
		private MultiTextShape temporalPositionsShape;

		public CentralBufferShape20(Reference reference, IDiagramElement parent)
			: base(reference, parent)
		{
			this.temporalPositionsShape = new MultiTextShape();
			this.temporalPositionsShape.Style = StyleFactory.Instance.createStereotypeStyle();
			this.temporalPositionsShape.Alignment = MultiTextShape.CENTER_ALIGNMENT;
			this.temporalPositionsShape.WordWrap = true;

			TextShape stereotypeShape = new TextShape();
			stereotypeShape.Style = StyleFactory.Instance.createStereotypeStyle();
			stereotypeShape.Alignment = MultiTextShape.CENTER_ALIGNMENT;
			stereotypeShape.Text = "<<" + Elrevia.Together.OpenAPI3.Resources.ResourcesAccess.ResManager.CallerResourceProvider().GetString("CentralBufferShape.Stereotype") + ">>";

			this.DefaultContainer.add(this.temporalPositionsShape);
			this.DefaultContainer.add(stereotypeShape);
			this.DefaultContainer.add(this.StereotypeShape);
			this.DefaultContainer.add(this.NameLabelShape);
		}

		protected override void doSpecificUpdate()
		{
			// Recomputed on every specific update, so the listed partitions follow changes in the
			// model.
			this.temporalPositionsShape.Text = ActivityUtils.Diagram.BuildAssociatedPartitionsText(this);
		}

		//Highlight the names of the graphic partitions which contain this node when the shape is selected
		private List<int> highlightedRefs = new List<int>();

		public override bool Selected
		{
			get { return base.Selected; }
			set
			{
				// Read before assigning, so highlighting changes only on a real transition;
				// setting the same value twice does nothing.
				bool wasSelected = this.Selected;
				base.Selected = value;
				if (wasSelected != value)
				{
					IDiagramDrawing parentDiagram = this.Diagram;
					if (value)
					{
						// The returned references are stored so the removal path can undo exactly
						// this highlighting.
						highlightedRefs = ActivityUtils.Diagram.AddPartitionNameHighlighting(ActivityUtils.Model.FindAssociatedPartitionsReferences(this.ElementReference), parentDiagram);
					}
					else
					{
						// Uses the list stored at selection time rather than querying the model
						// again.
						ActivityUtils.Diagram.RemovePartitionNameHighlighting(highlightedRefs, parentDiagram);
					}
				}
			}
		}
	}
}
