/*
 * Builds the diagram node for an enumeration: a small centred enumeration mark, the stereotype,
 * the name label and a values compartment, added in that order. The compartment is registered as
 * the container for EnumValue elements.
 */
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Diagram;
using Elrevia.Together.OpenAPI3.Diagram.Element;
using Elrevia.Together.OpenAPI3.Diagram.Link;
using Elrevia.Together.OpenAPI3.Diagram.Shape;
using Elrevia.Together.OpenAPI3.Resources.ResourcesAccess;
using Elrevia.Together.DiagramBasics;
using Elrevia.Together.DiagramBasics.Shapes;
using Elrevia.Together.DiagramBasics.Listeners;
using Elrevia.Together.DiagramClass.Links;
using Elrevia.Together.DiagramBasics.Shapes.Node;
using Elrevia.Together.DiagramBasics.Shapes.Common;
using Elrevia.Together.DiagramBasics.Shapes.Styles;
using Elrevia.Together.DiagramBasics.DialogBasics;
using Elrevia.Together.DiagramBasics.Base;

namespace Elrevia.Together.DiagramClass.Shapes
{
	public class EnumerationShape : NamedStereoTopShape
	{
		private ExpandableShape _enumValueShape;

		public EnumerationShape( 
			) : 
			base(
			)
		{
			// enum shape
			TextShape enumShape = new TextShape();
			enumShape.Alignment = TextShape.CENTER_ALIGNMENT;
			// The mark is drawn two points smaller than the base font.
			enumShape.Style.FontSizeDiffPT = - 2;
			enumShape.Text = ResourcesAccess.ResManager.CallerResourceProvider().GetString( "EnumerationShape.EnumMark" );
		
			// value shape
			_enumValueShape = new CompartmentShape( "EnumValue" );
			_enumValueShape.LabelShape.Style = StyleFactory.Instance.createCompartmentStyle();
			_enumValueShape.LabelShape.Text = ResourcesAccess.ResManager.CallerResourceProvider().GetString( "EnumerationShape.Values" );
			
			//shapes visibility
			_enumValueShape.Visible = false;
			// Hidden at first, and AutoVisible is set so the compartment can show itself when it
			// has content.
			_enumValueShape.AutoVisible = true;
		
			//adding shapes
			add( enumShape );
			add( StereotypeShape );
			add( NameLabelShape );
			add( _enumValueShape );
			// Registered under "EnumValue" so that enum value elements are placed in this
			// compartment.
			registerElementContainer( (IContainerNodeShape)_enumValueShape, "EnumValue" );
		}
	}
}
