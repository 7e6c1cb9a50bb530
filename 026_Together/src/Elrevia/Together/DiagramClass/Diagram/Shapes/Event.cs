using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Shapes;
using Elrevia.Together.Diagram.Basics.Diagram.Viewmap;
using Elrevia.Together.DrawingSurface.Shapes.Node;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.UMLDiagrams1x.Common.Diagram.Shapes;

namespace Elrevia.Together.DiagramClass.Diagram.Shapes
{
	public class EventViewmap : InnerNodeViewmap
	{
		public EventViewmap()
		{
		}

		protected override IDiagramElement createInnerDiagramElement(Reference reference, IDiagramElement parent)
		{
			return new EventShape(reference, parent);
		}
	}

	public class EventShape : InnerMemberShape
	{
		public EventShape(Reference reference, IDiagramElement parent)
			: base(reference, parent, true)
		{
		}

		/// <summary>
		/// Abstract events get italics and the ABSTRACT state; static ones get underline and the
		/// STATIC state.
		/// </summary>
		protected override void doSpecificUpdate()
		{
			bool tstTmp;
			tstTmp = ViewmapUtil.convertFromString(ElementEntity.getPropertyValue("$abstract"));
			if (tstTmp)
			{
				// Italic is only ever set here, never cleared, so an event that stops being
				// abstract keeps the italic font unless the style resets it elsewhere.
				Style.FontStyleItalic = true;
				Style.fixState(StyleStates.ABSTRACT);
			}
			else
			{
				Style.cancelState(StyleStates.ABSTRACT);
			}

			tstTmp = ViewmapUtil.convertFromString(ElementEntity.getPropertyValue("@Static"));
			if (tstTmp)
			{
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
