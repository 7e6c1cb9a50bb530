/*
 * Shows a UML instance specification as a node. The viewmap creates an
 * InstanceSpecificationShape20 and routes child adds and removes to it. The shape stacks a
 * stereotype, a bold underlined name label and a slots compartment, and builds its label text from
 * the element's name, classifier and specification. In-place editing of the label goes the other
 * way: InstanceSpecShapeInplace splits the typed text at '=' to store the specification separately
 * before passing the name part on.
 */
using System;
using System.Collections;
using System.Text;

using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Shapes;
using Elrevia.Together.Diagram.Basics.Diagram.Viewmap;
using Elrevia.Together.DrawingSurface;
using Elrevia.Together.DrawingSurface.Shapes.Node;
using Elrevia.Together.UMLDiagrams1x.Common.Diagram.Shapes;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Uml20.Kernel.Instances;
using Elrevia.Together.OpenAPI3.Config;
using ResourcesAccess = Elrevia.Together.OpenAPI3.Resources.ResourcesAccess;

namespace Elrevia.Together.UMLDiagrams20.DiagramCommon.Shapes {
  public class InstanceSpecificationViewmap : MutableNodeViewmap {

    public InstanceSpecificationViewmap(){}

    protected override IDiagramElement createTopShape(Reference reference, IDiagramElement parent){
      return new InstanceSpecificationShape20(reference, parent);
    }

    /// <summary>
    /// The parent is cast without a check, so it must be a shape this viewmap created; any other
    /// type throws InvalidCastException.
    /// </summary>
    public override bool addChildElement(IDiagramElement parent, IDiagramElement child){
      return ((InstanceSpecificationShape20)parent).addDiagramElement(child);
    }

    public override bool removeChildElement(IDiagramElement parent, IDiagramElement child){
      return ((InstanceSpecificationShape20)parent).removeDiagramElement(child);
    }
  }

  public class InstanceSpecificationShape20 : CompartmentContainerTopShape {
    public InstanceSpecificationShape20(Reference reference, IDiagramElement parent)
    : base(reference, parent, "$editor.object.stereotype") {
      NameLabelShape.Style = new ISNameLabelStyle();
      CompartmentShape slotsShape = new CompartmentShape(this, "Slot20");
      slotsShape.LabelShape.Text =	ResourcesAccess.ResManager.CallerResourceProvider().GetString("InstanceSpecificationShape20.Slots");
      // The slots compartment starts hidden with AutoVisible set, and is registered below under
      // the same "Slot20" name it was created with.
      slotsShape.Visible = false;
      slotsShape.AutoVisible = true;
      this.DefaultContainer.add(StereotypeShape);
      this.DefaultContainer.add(NameLabelShape);
      this.DefaultContainer.add(slotsShape);
      this.NameInplace = new InstanceSpecShapeInplace(this, NameLabelShape);
      registerCompartment(slotsShape, "Slot20");
    }

    /// <summary>
    /// Builds "name : classifier = specification", leaving out each part that is null or blank. For
    /// example, name "acct", classifier "bank.Account" with the fully qualified option off, and
    /// specification "42" give "acct : Account = 42".
    /// </summary>
    protected override string resolveNameLabelText(){
      StringBuilder builder = new StringBuilder();
      string alias = ElementEntity.getPropertyValue(CoreProperty.NAME);
      // A missing or whitespace-only name falls back to the element's "$body" value.
      if (alias == null ||
          alias.Trim().Length == 0){
        alias = ElementEntity.getPropertyValue("$body");
      }
      builder.Append(alias);
      string instandtiates = ElementEntity.getPropertyValue(InstanceSpecification.CLASSIFIER);
      if (instandtiates != null &&
          instandtiates.Trim().Length != 0){
        bool fqn = ViewmapUtil.getPropertyAsBool(Diagram.getOption(ConfigOptionName.UML_SHOWREFCLASSESWITHFQN));
        int lastPoint = instandtiates.LastIndexOf('.');
        // Without the fully qualified option only the text after the last dot is kept; a
        // classifier with no dot is left as it is.
        if (!fqn && lastPoint != -1){
          instandtiates = instandtiates.Substring(lastPoint + 1);
        }
        builder.Append(" : "); // instances are only capable to have 0..1 classifier.
        builder.Append(instandtiates);
      }
      string specification = ElementEntity.getPropertyValue(InstanceSpecification.SPECIFICATION);
      if (specification != null &&
          specification.Trim().Length != 0){
        builder.Append(" = ");
        builder.Append(specification);
      }
      return builder.ToString();
    }

    /// <summary>
    /// Makes the name label bold and underlined on a transparent background, with no shadow and no
    /// border; the table is shared by every instance.
    /// </summary>
    sealed class ISNameLabelStyle : DynamicShapeStyle{
      private static Hashtable initialState;

      static ISNameLabelStyle(){
        initialState = new Hashtable(6, 1.0f);
        initialState[ShapeStyleProperties.BackColor] = System.Drawing.Color.Transparent;
        initialState[ShapeStyleProperties.FontStyleBold] = true;
        initialState[ShapeStyleProperties.FontStyleUnderline] = true;
        initialState[ShapeStyleProperties.DrawShadow] = false;
        initialState[ShapeStyleProperties.DrawBorder] = false;
      }

      protected override Hashtable getInitialState(){
        return initialState;
      }
    }
  }


  class InstanceSpecShapeInplace : ObjectShapeInplace {
    public InstanceSpecShapeInplace(IDiagramElement diagel, TextShape shape) : base(diagel, shape){
    }

    /// <summary>
    /// Acts only when the text changed or the old text was empty. Input with exactly one '=' is
    /// split: for "a : A = 5" the specification becomes " 5" and "a : A " goes on to the base
    /// editor, spaces kept. With no '=' or with more than one, the whole text goes to the base
    /// unchanged and the specification is left alone.
    /// </summary>
    public override void OnEditFinished(string newValue) {
      string oldValue = Text;
      if (oldValue == null || oldValue.Length == 0 || !oldValue.Equals(newValue)){
        string[] nameAndSpecValues = newValue.Split('=');
        if (nameAndSpecValues.Length == 2){
          Elrevia.Together.Diagram.Basics.Diagram.ShapeInplace.InplaceUtils.setPropertyValue(Reference, "@specification", nameAndSpecValues[1]);
          newValue = nameAndSpecValues[0];
        }
        base.OnEditFinished(newValue);
      }
    }
  }


}
