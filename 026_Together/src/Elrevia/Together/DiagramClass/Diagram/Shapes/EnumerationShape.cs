/*
 * Builds the enumeration node: a localized <<...>> mark, the stereotype, the name and one
 * EnumValue compartment, stacked in the default container in that order. Its values are always
 * sorted by position.
 */
using System;
using Elrevia.Together.OpenAPI3.Commands;
using Elrevia.Together.OpenAPI3.Diagram;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Resources;

using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Shapes;
using Elrevia.Together.Diagram.Basics.Diagram.ShapeInplace;

using Elrevia.Together.DrawingSurface;
using Elrevia.Together.DrawingSurface.Shapes;
using Elrevia.Together.DrawingSurface.Shapes.Node;

using Elrevia.Together.UMLDiagrams1x.Common.Diagram.Shapes;

namespace Elrevia.Together.DiagramClass.Diagram.Shapes {
  public class EnumerationShape : CompartmentContainerTopShape {
	public EnumerationShape(Reference reference, IDiagramElement parent) : base(reference, parent, "$property.common.class_stereotype_editor") {
	  TextShape markShape = new TextShape();

	  markShape.UsePreferredHeightAsMinimum = true;
      markShape.Alignment = TextShape.CENTER_ALIGNMENT;
      markShape.Style = new SpecificMarkStyle();
	  markShape.Text = "<<" + ResourcesAccess.ResManager.CallerResourceProvider().GetString("EnumerationShape.EnumMark") + ">>";

      // The values compartment starts hidden with AutoVisible set. All four parts are configured
      // before any of them is added to the container.
      CompartmentShape compartmentEnumValue = new CompartmentShape(this, "EnumValue");
      compartmentEnumValue.LabelShape.Text = ResourcesAccess.ResManager.CallerResourceProvider().GetString("EnumerationShape.Values");
      compartmentEnumValue.Visible = false;
      compartmentEnumValue.AutoVisible = true;        

      this.DefaultContainer.add(markShape);
      this.DefaultContainer.add(StereotypeShape);
      this.DefaultContainer.add(NameLabelShape);
      this.DefaultContainer.add(compartmentEnumValue);
		
      // Elements of kind rc:EnumValue are routed to the values compartment.
      registerCompartment( compartmentEnumValue , "rc:EnumValue" );      
	}
	
    protected override String resolveNameLabelText()
    {
      return InplaceUtils.getAliasOrFQNameText(this);
    }
	  /// <summary>
	  /// Unlike ClassShape, no diagram option is read here: every compartment is sorted with
	  /// PositionComparer, whatever shape is passed.
	  /// </summary>
	  protected override System.Collections.IComparer getCompartmentComparer(CompartmentShape shape)
	  { 
	    return  Elrevia.Together.DiagramClass.Diagram.Comparers.PositionComparer.Instance;
	  }

  }
}
