/*
 * Draws activity (action) nodes as rounded-rectangle containers with a stereotype, a name, and two
 * compartments for internal transitions and deferred events. The viewmap creates the shape and
 * routes child add and remove requests to it, and the shape places child elements into the
 * compartment registered under the child's kind.
 */
using System.Text;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Viewmap;
using Elrevia.Together.Diagram.Basics.Diagram.Shapes;
using System.Windows.Forms;
using Elrevia.Together.OpenAPI3.Resources;
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;
using Elrevia.Together.OpenAPI3.Diagram;

namespace Elrevia.Together.UMLDiagrams1x.DiagramActivity.Shapes
{
    public class ActivityViewmap : MutableNodeViewmap
    {
        public ActivityViewmap()
        {
        }
        
        protected override IDiagramElement createTopShape(Reference reference, IDiagramElement parent)
        {
            return new ActivityShape(reference, parent);
        }              
        
        
        /// <summary>
        /// The parent is cast unchecked to ActivityShape, so this viewmap must only be asked to add
        /// children to shapes it created; any other type throws InvalidCastException.
        /// </summary>
        public override bool addChildElement(IDiagramElement parent, IDiagramElement child)
        {
            return ((ActivityShape)parent).addDiagramElement(child);
        }
        
        public override bool removeChildElement(IDiagramElement parent, IDiagramElement child)
        {
            return ((ActivityShape)parent).removeDiagramElement(child);
        }
    }
    
    public class ActivityShape : CompartmentContainerTopShape
    {
        public ActivityShape(Reference reference, IDiagramElement parent)
           : base(reference, parent)
        {
            // Both compartments start hidden with AutoVisible set, so an action with no internal
            // transitions or deferred events shows only its stereotype and name.
            CompartmentShape internalTransitionsShape = new CompartmentShape(this, "Internal Transition", false);

            internalTransitionsShape.LabelShape.Text = ResourcesAccess.ResManager.CallerResourceProvider().GetString("ActivityShape.InternalTransitions");
            internalTransitionsShape.Visible = false;
            internalTransitionsShape.AutoVisible = true;

            CompartmentShape deferredEventsShape = new CompartmentShape(this, "Deferred Event", false);
            
            deferredEventsShape.LabelShape.Text = ResourcesAccess.ResManager.CallerResourceProvider().GetString("ActivityShape.DeferredEvents");
            deferredEventsShape.Visible = false;
            deferredEventsShape.AutoVisible = true;

            // The default container holds the stereotype, name and both compartments in the order
            // they are added here.
            this.DefaultContainer.add(this.StereotypeShape );
            this.DefaultContainer.add(this.NameLabelShape );
            this.DefaultContainer.add(internalTransitionsShape);
            this.DefaultContainer.add(deferredEventsShape);

            // The registration keys match the metaclass strings for internal transitions and
            // deferred events, which pairs each child kind with its compartment.
            this.registerCompartment(internalTransitionsShape, "Internal Transition");
            this.registerCompartment(deferredEventsShape, "Deferred Event");
        }
        
        
        protected override DrawingSurface.Shapes.Figure.AbstractFigure createFigure()
        {
            return new DrawingSurface.Shapes.Figure.ArcRectFigure();         
        }            
        
        protected override string resolveNameLabelText()
        {
            // The name label is read straight from the element's NAME property rather than a
            // formatted value.
            return this.ElementEntity.getPropertyValue(CoreProperty.NAME);
        }  
    }        
}
