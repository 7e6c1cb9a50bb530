/*
 * Inplace editor for an object's name label. It splits edited text of the form "name:Classifier"
 * and writes the first part to Alias or $name and the second part to $Instantiates. Text reads the
 * current string straight from the edited TextShape.
 */
using System;
using Elrevia.Together.OpenAPI3;
using Elrevia.Together.OpenAPI3.Model;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Model.Elements;

using Elrevia.Together.Diagram.Basics.Diagram.ShapeInplace;

using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.DrawingSurface;
using Elrevia.Together.DrawingSurface.Shapes;
using Elrevia.Together.DrawingSurface.Shapes.Node;
using Elrevia.Together.DrawingSurface.Shapes.Link;
using Elrevia.Together.OpenAPI3.Inspector;

namespace Elrevia.Together.UMLDiagrams1x.Common.Diagram.Shapes
{
  public class ObjectShapeInplace: PropertyShapeInplace
  {
    public ObjectShapeInplace( IDiagramElement diagel, TextShape shape ): base( diagel, shape, (string) null )
    {}

    public override void OnEditFinished( string newValue )
    {
      string buf = Text;

      // Writes happen only when the shown text is empty or differs from the new value.
      if ( buf == null || buf.Length == 0 || !buf.Equals( newValue ) ){
        string alias = ((PropertyMap) Reference.getEntity()).getPropertyValue( "Alias" );

        // "o1:Order" sets the name to "o1" and $Instantiates to "Order". "o1" clears $Instantiates
        // to "". In "a:b:c", the part "c" is dropped.
        string[] t = newValue.Split( ':' );
        if ( alias == null || alias.Trim().Length == 0 ) {
          InplaceUtils.setPropertyValue( Reference, "$name", t[ 0 ] );
        }
        else {
          InplaceUtils.setPropertyValue( Reference, "Alias", t[ 0 ] );
        }
        string fqn = t.Length > 1 ? t[ 1 ] : "";
        InplaceUtils.setPropertyValue( Reference, "$Instantiates", fqn );
      }
     }

    public override string Text
    {
      get
      {
        return ((TextShape) Shape).Text;
      }
    }
  }
}
