using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Viewmap;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.UMLDiagrams1x.Common.Diagram.Shapes;

namespace Elrevia.Together.DiagramClass.Diagram.Shapes
{
	public class InnerInterfaceShape : Elrevia.Together.Diagram.Basics.Diagram.Shapes.InnerMemberShape
	{
		public InnerInterfaceShape(Reference reference, IDiagramElement parent)
			: base(reference, parent, true)
		{
		}

		/// <summary>
		/// Italic is dropped only for a VB.NET interface nested inside another interface; every
		/// other case stays italic.
		/// </summary>
		protected override void doSpecificUpdate()
		{
			bool isVBNET = ("vbnet".Equals(ElementEntity.getPropertyValue("$language")));
			bool isInIface = ("Interface" == Parent.getMetaclass());

			Style.FontStyleItalic = !isVBNET || !isInIface;

			// The NoVbAndInIface state mirrors the italic rule exactly, set whenever italic is on.
			if (isVBNET && isInIface)
			{
				Style.cancelState("NoVbAndInIface");
			}
			else
			{
				Style.fixState("NoVbAndInIface");
			}
		}
	}
}
