/*
 * Maps view names to shapes for nodes whose members are shown inside a top shape. Children of a
 * Top shape get the Inner view, and the Inner view yields an InnerMemberShape with a default name
 * inplace. Creating the Top shape itself is left to subclasses.
 */
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.DrawingSurface.Shapes.Node;
using Elrevia.Together.Diagram.Basics.Diagram.Shapes;

namespace Elrevia.Together.Diagram.Basics.Diagram.Viewmap 
{
	/// <summary>
	/// Summary description for MutableNodeViewmap.
	/// </summary>
	public abstract class MutableNodeViewmap: BaseViewmap
	{
		#region IDiagramShapeFactory Members
		public override IDiagramElement createDiagramElement(Reference reference, IDiagramElement parent, string view)
		{
			// C# == on strings compares values. An unknown view yields null, and so does Top
			// unless createTopShape is overridden.
			if ("Top" == view) 
			{
				return createTopShape(reference, parent);
			} 
			else if ("Inner" == view) 
			{
				return createInnerShape(reference, parent);
			}
			return null;
		}
		#endregion

		public override string getChildShapeView(IDiagramElement parent, Reference reference) 
		{
			// Matches the parent's ShapeView, so only members directly under a Top shape are
			// drawn.
			if ("Top" == parent.ShapeView) 
			{
				return "Inner";
			}
			return "Nothing";
		}

		#region creation mehtods
		protected virtual IDiagramElement createTopShape(Reference reference, IDiagramElement parent)
		{
			return null;
		}


		protected virtual IDiagramElement createInnerShape(Reference reference, IDiagramElement parent)
		{
			// true gives the member a name inplace editor, and its ShapeView reports Inner, the
			// view it was created for.
			return new InnerMemberShape(reference, parent, true);
		}

		#endregion
	}
}
