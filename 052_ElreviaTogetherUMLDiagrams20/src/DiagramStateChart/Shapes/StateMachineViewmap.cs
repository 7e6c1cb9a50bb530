/*
 * Builds the StateMachine node view and forwards child adds and removes to the StateMachineShape20
 * it creates, which decides placement and the result.
 */
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Viewmap;
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.UMLDiagrams20.DiagramStateChart.Shapes {
  /// <summary>
  /// Code implementation of the "StateMachine" mutable node viewmap 
  /// </summary>
  public class StateMachineViewmap : MutableNodeViewmap {
    public StateMachineViewmap() : base() { }

    /// <summary>
    /// Children of a parent whose ShapeView is Top get Top too; any other parent view gives
    /// Nothing.
    /// </summary>
    public override string getChildShapeView(IDiagramElement parent, Reference reference) {
      string label = "Nothing";
      if("Top" == parent.ShapeView){
        label = "Top";
      }
      return label;
    }
    
    protected override IDiagramElement createTopShape(Reference reference, IDiagramElement parent) {
      return new StateMachineShape20(reference, parent);
    }

    /// <summary>
    /// The cast requires the parent to be a StateMachineShape20, as createTopShape produces; any
    /// other parent type throws InvalidCastException.
    /// </summary>
    public override bool addChildElement(IDiagramElement parent, IDiagramElement child) {
      return ((StateMachineShape20)parent).addDiagramElement(child);
    }

    public override bool removeChildElement(IDiagramElement parent, IDiagramElement child) {
      return ((StateMachineShape20)parent).removeDiagramElement(child);
    }
  }
}
