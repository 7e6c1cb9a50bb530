/*
 * Draws swimlanes as containers that hold other diagram elements. The viewmap gives children the
 * "Top" view only when the lane itself is shown as "Top", and routes child add and remove requests
 * to the lane shape. The shape stacks its stereotype, name and content area.
 */
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Viewmap;
using Elrevia.Together.Diagram.Basics.Diagram.Shapes;
using System.Drawing;
using Elrevia.Together.DrawingSurface.Shapes.Node;
using Elrevia.Together.DrawingSurface;
using Elrevia.Together.DrawingSurface.ShapeLayout;
using static Elrevia.Together.DrawingSurface.ShapeLayout.StackLayout;

namespace Elrevia.Together.UMLDiagrams1x.DiagramActivity.Shapes
{
   public class SwimLaneViewmap: MutableNodeViewmap
   {
      public SwimLaneViewmap()
      {
      }
      
      /// <summary>
      /// A child of a lane shown as "Top" is also "Top"; for any other parent view the child gets
      /// "Nothing".
      /// </summary>
      public override string getChildShapeView( IDiagramElement parent, Reference reference)
      {
         if ( "Top" == parent.ShapeView)
         {
            return "Top";
         }
         return "Nothing";
      }

      protected override IDiagramElement createTopShape(Reference reference, IDiagramElement parent)
      {
         return new SwimLaneShape(reference, parent);
      }

      public override bool addChildElement(IDiagramElement parent, IDiagramElement child)
      {
         // The parent is cast unchecked to SwimLaneShape, so only lane shapes may be passed here.
         return ((SwimLaneShape)parent).addDiagramElement(child);
      }

      public override bool removeChildElement(IDiagramElement parent, IDiagramElement child)
      {
         return ((SwimLaneShape)parent).removeDiagramElement(child);
      }
   }

   public class SwimLaneShape: LayoutableContainerTopShape
   {
      public SwimLaneShape(Reference reference, IDiagramElement parent)
         : base(reference, parent)
      {
         // The content area asks for 150 by 200 as its preferred size before any children are
         // added.
         this.ContentShape.PreferredSize = new Size(150, 200);

         this.DefaultContainer.add(this.StereotypeShape);
         this.DefaultContainer.add(this.NameLabelShape);
         // USEEXTRASPACE lets the content area take the room left after the stereotype and name
         // labels.
         this.DefaultContainer.add(this.ContentShape, new Constraints(StackLayout.Constraints.USEEXTRASPACE));         
      }      
   }
}
