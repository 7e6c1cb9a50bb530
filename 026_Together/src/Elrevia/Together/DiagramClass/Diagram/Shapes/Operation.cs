using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Shapes;
using Elrevia.Together.Diagram.Basics.Diagram.Viewmap;
using Elrevia.Together.DrawingSurface.Shapes.Node;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.UMLDiagrams1x.Common.Diagram.Shapes;

namespace Elrevia.Together.DiagramClass.Diagram.Shapes
{
	public class OperationViewmap : InnerNodeViewmap
	{
		protected override IDiagramElement createInnerDiagramElement(Reference reference, IDiagramElement parent)
		{
			return new OperationShape(reference, parent);
		}
	}

	/// <summary>
	/// Operators use the same shape as operations, so they get the same abstract and static
	/// styling.
	/// </summary>
	public class OperatorViewmap : InnerNodeViewmap
	{
		protected override IDiagramElement createInnerDiagramElement(Reference reference, IDiagramElement parent)
		{
			return new OperationShape(reference, parent);
		}
	}

	public class OperationShape : InnerMemberShape
	{
		public OperationShape(Reference reference, IDiagramElement parent)
			: base(reference, parent, true)
		{
		}

		protected override void doSpecificUpdate()
		{
			// Operations in an interface are always shown as abstract, as are those flagged
			// $abstract.
			bool tstTmp = ("Interface".Equals(Parent.getMetaclass()));
			tstTmp = tstTmp || ViewmapUtil.convertFromString(ElementEntity.getPropertyValue("$abstract"));

			// Italic follows the abstract rule both ways, so an operation that stops being
			// abstract loses italics.
			Style.FontStyleItalic = tstTmp;

			if (tstTmp)
			{
				Style.fixState(StyleStates.ABSTRACT);
			}
			else
			{
				Style.cancelState(StyleStates.ABSTRACT);
			}

			tstTmp = ViewmapUtil.convertFromString(ElementEntity.getPropertyValue("@Static"));
			if (tstTmp)
			{
				// Underline is set for static operations but is not cleared here when the flag
				// goes away.
				Style.FontStyleUnderline = true;
				Style.fixState(StyleStates.STATIC);
			}
			else
			{
				Style.cancelState(StyleStates.STATIC);
			}
		}
	}
}
