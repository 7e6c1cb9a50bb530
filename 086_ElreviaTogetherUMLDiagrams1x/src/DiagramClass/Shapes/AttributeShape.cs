/*
 * Draws a class attribute as an inner member row. Its name is underlined and put into the STATIC
 * style state when the model's "@Static" property converts to true. The public constructor also
 * attaches an in-place editor to the name label.
 */
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Shapes;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.UMLDiagrams1x.Common.Diagram.Shapes;

namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.Shapes {
   public class AttributeShape: ExtendedInnerMemberShape {
      private AttributeShape(Reference reference, IDiagramElement parent, bool showStereotype)
         :base(reference, parent, null, true, showStereotype)
      {}

      public AttributeShape(Reference reference, IDiagramElement parent)
         :this(reference, parent, true)
      {
         NameInplace = new InnerShapeInplace(this, NameLabelShape);
      }

      protected override void doSpecificUpdate()
      {
         // The flag is read again on every update, so clearing it in the model removes both the
         // underline and the STATIC state.
         bool isStatic = ViewmapUtil.convertFromString(((PropertyMap)(ElementEntity)).getPropertyValue("@Static"));
         NameLabelShape.Style.FontStyleUnderline = isStatic;

         if (isStatic)
         	NameLabelShape.Style.fixState(StyleStates.STATIC);
         else
         	NameLabelShape.Style.cancelState(StyleStates.STATIC);
      }
   }
}
