/*
 * Draws a namespace nested inside another element as a member row with an in-place name editor.
 * The row is labelled with its "Alias" property or, when that is null or empty, its "$name"
 * property.
 */
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.ShapeInplace;
using Elrevia.Together.Diagram.Basics.Diagram.Shapes;

namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.Shapes {
   public class InnerPackageShape : InnerMemberShape {
      public InnerPackageShape(Reference reference, IDiagramElement parent)
         :base(reference, parent, false)
      {
		 NameInplace = new NameShapeInplace(this, this);
	  }

	  protected override string getNameLabelText()
	  {
		 string text = ((PropertyMap)ElementEntity).getPropertyValue("Alias");
		 if( text == null || text.Length == 0 )
		 {
			text = ((PropertyMap)ElementEntity).getPropertyValue("$name");
		 }
		 // May be null when neither property is set.
		 return text;
	  }
   }//InnerPackageShape
}//namespace
