using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Shapes;
using Elrevia.Together.Diagram.Basics.Diagram.Viewmap;
using Elrevia.Together.DrawingSurface.Shapes.Node;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.UMLDiagrams1x.Common.Diagram.Shapes;

namespace Elrevia.Together.DiagramClass.Diagram.Shapes
{
	public class IndexerViewmap : InnerNodeViewmap
	{
		public IndexerViewmap()
		{
		}

		protected override IDiagramElement createInnerDiagramElement(Reference reference, IDiagramElement parent)
		{
			return new IndexerShape(reference, parent);
		}
	}

	public class IndexerShape : InnerMemberShape
	{
		public IndexerShape(Reference reference, IDiagramElement parent)
			: base(reference, parent, true)
		{
		}

		/// <summary>
		/// The label shows the whole in-place string rather than the plain name, since an indexer
		/// is identified by its signature.
		/// </summary>
		protected override string getNameLabelText()
		{
			return ElementReference.getPropertyValue("$inplace_string");
		}

		/// <summary>
		/// Any indexer inside an interface counts as abstract even without the $abstract flag.
		/// </summary>
		protected override void doSpecificUpdate()
		{
			bool tstTmp;
			tstTmp = ("Interface".Equals(Parent.getMetaclass()));
			tstTmp = tstTmp || ViewmapUtil.convertFromString(ElementEntity.getPropertyValue("$abstract"));

			// Unlike events, italic is assigned both ways here, so it follows the flag on every
			// update.
			Style.FontStyleItalic = tstTmp;

			if (tstTmp)
			{
				Style.fixState(StyleStates.ABSTRACT);
			}
			else
			{
				Style.cancelState(StyleStates.ABSTRACT);
			}
		}
	}
}
