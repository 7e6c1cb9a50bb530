/*
 * Shows a constraint element on a diagram as a note-shaped node whose text is the element's $body
 * property in braces. The text sits, without word wrap, inside a scrollable container. The viewmap
 * creates the shape. On each specific update the shape rebuilds its text and style, and it marks
 * the node red, bold and underlined when OclUtils reports OCL errors for the element. One in-place
 * editor, bound to $body, serves the whole shape and uses the error text as its tooltip.
 */
using System.Drawing;
using System.Collections.Specialized;
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Shapes;
using Elrevia.Together.Diagram.Basics.Diagram.ShapeInplace;
using Elrevia.Together.Diagram.Basics.Diagram.Viewmap;
using Elrevia.Together.DrawingSurface;
using Elrevia.Together.DrawingSurface.Shapes;
using Elrevia.Together.DrawingSurface.Shapes.Figure;
using Elrevia.Together.DrawingSurface.Shapes.Node;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.Ocl.Model.ModelPerformers;
using Elrevia.Together.UMLDiagrams1x.Common.Diagram.Figure;
using Elrevia.Together.UMLDiagrams1x.Common.Diagram.Shapes;
using IShapeInplace = Elrevia.Together.Diagram.Basics.Diagram.IShapeInplace;

namespace Elrevia.Together.Ocl.Model.Shapes
{
	/// <summary>
	/// Basic node.
	/// </summary>
	public class ConstraintViewmap : MutableNodeViewmap
	{
		public ConstraintViewmap() : base()
		{}

		protected override IDiagramElement createTopShape(Reference reference, IDiagramElement parent)
		{
			// The reference and parent are passed unchanged to the new shape.
			return new ConstraintShape20(reference, parent);
		}

	} // end of ConstraintViewmap

	/// <summary>
	/// Basic node shape for the note.
	/// </summary>
	public class ConstraintShape20 : TopShape
	{
		private MultiTextShape multiTextShape;
		private IShapeInplace inplace;

		public ConstraintShape20(Reference reference, IDiagramElement parent) :
			base(reference, parent)
		{
			multiTextShape = new MultiTextShape();
			// Long bodies therefore do not wrap; the scrollable container holds them instead.
			multiTextShape.WordWrap = false;

			ScrollableShape scrollable = new ScrollableShape();
			scrollable.ContentContainer.add(multiTextShape);

			this.DefaultContainer.add(scrollable);

			this.inplace = new OclTextShapeInplace(this, this);
		}

		#region Overrides

		public override Elrevia.Together.Diagram.Basics.Diagram.IShapeInplace BaseShapeInplace
		{
			get { return inplace; }
		}

		/// <summary>
		/// The point is ignored, so the same editor is returned wherever the shape is hit.
		/// </summary>
		public override IShapeInplace getShapeInplace(Point p)
		{
			return inplace;
		}

		protected override AbstractFigure createFigure()
		{
			return new NoteFigure();
		}

		protected override void doSpecificUpdate()
		{
			string val = ElementEntity.getPropertyValue("$body");
			// A body of "x > 0" becomes "{x > 0}". A null body gives "{}", since string
			// concatenation treats null as empty.
			multiTextShape.Text = "{" + val + "}";

			// Show hyperlink
			setHyperlinkStyle();

			// Mark errors
			System.Collections.IList errors = OclUtils.GetOclErrors(ElementEntity);

			if((errors != null) && (errors.Count > 0))
			{
				this.Style.ForegroundColor = Color.Red;
				this.Style.FontStyleBold = true;
				this.Style.FontStyleUnderline = true;
				this.Style.fixState("oclErrors", new string[]{ StyleStates.HYPERLINK });
			}
			else
			{
				// The state fixed under the same "oclErrors" key is cancelled when the error list
				// is null or empty.
				this.Style.cancelState("oclErrors");
			}
		}

		public override StringCollection getLabelCollection()
		{
			StringCollection collection = base.getLabelCollection();
			// The braced body text is added after the base labels.
			collection.Add(multiTextShape.Text);

			return collection;
		}

		#endregion

		#region Inner classes

		private class OclTextShapeInplace : PropertyShapeInplace
		{
			public OclTextShapeInplace(IDiagramElement diagel, INodeShape shape) : base(diagel, shape, "TextArea", "$body")
			{}

			#region Overrides

			public override string ToolTip
			{
				get { return OclUtils.GetOclErrorsText(Element.ElementEntity); }
			}

			public override Font Font
			{
				// The editor uses the diagram's font rather than a font of its own.
				get { return Element.Diagram.Style.Font; }
			}

			#endregion

		} //end of OclTextShapeInplace

		#endregion

	} // end of ConstraintShape20

} // end of Elrevia.Together.Ocl.Model.Shapes
