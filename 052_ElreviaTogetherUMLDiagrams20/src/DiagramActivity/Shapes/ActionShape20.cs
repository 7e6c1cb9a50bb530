/*
 * Draws an action node as a rounded rectangle whose body holds a word-wrapped label listing the
 * action's partitions, then the stereotype and the name. Output, input and value pins go to a
 * separate decorators container and are positioned from the shape's own location. All other
 * children go to the base class. Each update rebuilds the partition label. Switching selection on
 * or off adds or removes partition-name highlighting in the diagram, and the list returned when
 * highlighting is added is kept so the same entries can be removed later.
 */
using System ;
using System.Collections.Generic ;
using System.Drawing ;
using Elrevia.Together.Diagram.Basics.Diagram ;
using Elrevia.Together.Diagram.Basics.Diagram.Shapes ;
using Elrevia.Together.DrawingSurface ;
using Elrevia.Together.DrawingSurface.Shapes ;
using Elrevia.Together.DrawingSurface.Shapes.Node ;
using Elrevia.Together.DrawingSurface.Shapes.Figure ;
using Elrevia.Together.DrawingSurface.ShapeLayout ;
using Elrevia.Together.OpenAPI3.Model ;
using Elrevia.Together.OpenAPI3.Model.Elements ;
using Elrevia.Together.ModelBasics ;
using Elrevia.Together.UMLDiagrams20.DiagramActivity.Util ;

namespace Elrevia.Together.UMLDiagrams20.DiagramActivity.Shapes
{
	public class ActionShape20 : LayoutableContainerTopShape
	{
		/// <summary>
		/// List returned by AddPartitionNameHighlighting when the shape becomes selected; it is
		/// handed back to RemovePartitionNameHighlighting when the shape is deselected.
		/// </summary>
		private List<int> associatedPartitionsUinTab = new List<int>();
		private Elrevia.Together.DrawingSurface.Shapes.Node.LayoutableShapeContainer decorators;
		private Elrevia.Together.DrawingSurface.Shapes.Node.MultiTextShape textlabel;
		
		public ActionShape20(Reference reference, IDiagramElement parent) : base(reference, parent)
		{
			// Pins get their own container, added to the shape and registered for diagram
			// elements, so they stay out of the label and name content in DefaultContainer.
			this.decorators = new SimpleLayoutableShapeContainer(this, null, true, true, true, true); 			
			this.addShapeContainer(this.decorators);
			this.registerDiagramElementContainer(this.decorators);
			
			this.textlabel = new MultiTextShape();
			textlabel.Style = StyleFactory.Instance.createStereotypeStyle();
			textlabel.Alignment = TextShape.CENTER_ALIGNMENT;
			textlabel.WordWrap = true;
			// The partition label, stereotype and name are added to DefaultContainer in that
			// order.
			this.DefaultContainer.add(textlabel);
			this.DefaultContainer.add(this.StereotypeShape);
        	this.DefaultContainer.add(this.NameLabelShape);
		}
		
		protected override AbstractFigure createFigure()
        {
          return new RoundRectFigure();
        }
        
        protected override void doSpecificUpdate()
        {
        	// Recomputed on every update, so the label follows changes to the action's partitions
        	// without any separate notification.
        	this.textlabel.Text = ActivityUtils.Diagram.BuildAssociatedPartitionsText(this);
        }
        
        /// <summary>
        /// Pins are placed relative to the action's Location, matching their placement in the
        /// decorators container by addDiagramElement; every other child uses the base offset.
        /// </summary>
        public override Point getChildOffset(Reference child)
        {
        	Point result = Point.Empty;

        	
        	String metaClass = child.getUniqueName().getMetaclass();
        	if("OutputPin20".Equals(metaClass) 
        	   || "InputPin20".Equals(metaClass) 
        	   || "ValuePin20".Equals(metaClass))
        	{
        		result = this.Location;
        	}
        	else
        	{
        		result = base.getChildOffset(child);
        	}
        	return result;
        }
        
        
        public override bool addDiagramElement(IDiagramElement diagElem)
        {
        	bool result = false;
        	
        	String metaClass = diagElem.getMetaclass();
        	
        	if("OutputPin20".Equals(metaClass)
        	   || "InputPin20".Equals(metaClass) 
        	   || "ValuePin20".Equals(metaClass))
        	{
        		decorators.add(diagElem);
        		result = true;
        	}
        	else
        	{
        		result = base.addDiagramElement(diagElem);
        	}
        	
        	return result;
        }
        
        public override bool removeDiagramElement(IDiagramElement diagElem)
        {
        	bool result = false;
        	
        	String metaClass = diagElem.getMetaclass();
        	
        	if("OutputPin20".Equals(metaClass)
        	   || "InputPin20".Equals(metaClass) 
        	   || "ValuePin20".Equals(metaClass))
        	{
        		// If the pin is not in decorators, result stays false and removal falls through to
        		// the base class, so an element added there is still found.
        		result = decorators.remove(diagElem);
        	}
        	
        	if(!result)
        	{
        		result = base.removeDiagramElement(diagElem);
        	}
        	return result;
        }
        
        public override bool Selected
        {
			get
			{
				return base.Selected;
			}
			set
			{
				// The old state is read before it is overwritten, so highlighting changes only on
				// a real transition; setting the same value twice neither highlights twice nor
				// removes entries with a stale list.
				bool selected = this.Selected;
				base.Selected = value;
				
				if(selected != value)
				{
					if(value)
						associatedPartitionsUinTab = ActivityUtils.Diagram.AddPartitionNameHighlighting(ActivityUtils.Model.FindAssociatedPartitionsReferences(this.ElementReference), this.Diagram);
					else
						ActivityUtils.Diagram.RemovePartitionNameHighlighting(associatedPartitionsUinTab, this.Diagram);
				}
			}
        }
	}
}
