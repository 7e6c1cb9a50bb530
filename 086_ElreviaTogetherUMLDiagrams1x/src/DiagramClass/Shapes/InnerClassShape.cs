/*
 * Draws a class nested inside another classifier as a single member row. On each update it sets
 * italics and the ABSTRACT style state from the model's "$abstract" property, applying them to the
 * row's own style rather than to a separate name label as ClassShape does.
 */
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Shapes;
using Elrevia.Together.UMLDiagrams1x.Common.Diagram.Shapes;

namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.Shapes {
   public class InnerClassShape : InnerMemberShape {
      public InnerClassShape(Reference reference, IDiagramElement parent)
         :base(reference, parent, true){ }

      protected override void doSpecificUpdate() {
         bool isAbstract = ViewmapUtil.convertFromString(((PropertyMap)(ElementEntity)).getPropertyValue("$abstract"));

         Style.FontStyleItalic = isAbstract;
         if (isAbstract)
         	Style.fixState(StyleStates.ABSTRACT);
         else
         	Style.cancelState(StyleStates.ABSTRACT);
      }//doSpecificUpdate

   }//InnerClassShape

}//namespace
