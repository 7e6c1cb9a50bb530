/*
 * Draws an activity as an arc-rectangle frame with stereotype, name and a body that fills the
 * remaining space. When the reference has no "$annotation_view" property, the activity is split:
 * the body gets a band of horizontal partitions and a band of vertical partitions in slider
 * stacks, plus a summary container with free XY placement. Otherwise only the summary container is
 * built. addDiagramElement routes each child by kind: links go to initialActionsContainer,
 * partitions go to one of the two stacks by "$orientation", and parameter nodes and pins go to
 * initialRootContainer. Every other element goes to a container picked by the set of partitions it
 * belongs to. Those containers are cached in partitionsContainers and bounded by the intersection
 * of their partitions' rectangles. getChildOffset and removeDiagramElement follow the same
 * routing.
 */
using System;
using System.Collections;
using System.Collections.Specialized ;
using System.Drawing;
using System.Windows.Forms ;
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Shapes;
using Elrevia.Together.DrawingSurface;
using Elrevia.Together.DrawingSurface.Handles;
using Elrevia.Together.DrawingSurface.Shapes;
using Elrevia.Together.DrawingSurface.Shapes.Node;
using Elrevia.Together.DrawingSurface.Shapes.Figure;
using Elrevia.Together.DrawingSurface.ShapeLayout;
using Elrevia.Together.DrawingSurface.Util ;
using Elrevia.Together.OpenAPI3.Model;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.ModelBasics;
using Elrevia.Together.UMLDiagrams20.DiagramActivity.Util ;

namespace Elrevia.Together.UMLDiagrams20.DiagramActivity.Shapes
{
	public class ActivityShape20 : LayoutableContainerTopShape
	{
		/// <summary>
		/// Holds parameter nodes and pins, whose offsets are the frame's own Location.
		/// </summary>
		private Elrevia.Together.DrawingSurface.Shapes.Node.LayoutableShapeContainer initialRootContainer;
		/// <summary>
		/// Holds links only; addDiagramElement sends every element of category "Category_Link" here
		/// before looking at its metaclass.
		/// </summary>
		private Elrevia.Together.DrawingSurface.Shapes.Node.LayoutableShapeContainer initialActionsContainer;
		
		private SliderStackContainerShape partitionsContainer;
		private SliderStackContainerShape partitionActionsContainer;
		
		private ContainerNodeShape summaryContainer;
		
		/// <summary>
		/// Maps a StringCollection of partition identifiers to its registered container; lookups
		/// compare keys as sets, not by reference.
		/// </summary>
		private Hashtable partitionsContainers = new Hashtable();
		
        /// <summary>
        /// Set once in the constructor from "$annotation_view"; ActivityViewmap asks for a rebuild
        /// when that property no longer matches, since the partition containers exist only in split
        /// mode.
        /// </summary>
        private bool splitted = true;
		
		public ActivityShape20(Reference reference, IDiagramElement parent) : base(reference, parent)
		{
			this.splitted = !reference.hasProperty("$annotation_view");
			
			
			this.initialRootContainer = new SimpleLayoutableShapeContainer(this, null, true, true, true, true); 			
			this.addShapeContainer(this.initialRootContainer);
			
			this.initialActionsContainer = new SimpleLayoutableShapeContainer(this, null, false, true, false, true); 			
			this.addShapeContainer(this.initialActionsContainer);
			
			ContainerNodeShape horizontal = null;
			ContainerNodeShape vertical = null;
			BlankShape initialBlank;
			BlankShape finalBlank;
			
			if(isSplitted())
			{
				this.partitionsContainer = new SliderStackContainerShape(true, true, true, 0);
				this.partitionsContainer.Transparent = true;
				this.partitionsContainer.SliderCreated += new SliderCreated(SliderCreated20);
				this.partitionsContainer.SplitedChanged += new ShapeBoxesChanged(LayoutModified);
				
				this.partitionActionsContainer = new SliderStackContainerShape(false, true, true, 0);
				this.partitionActionsContainer.Transparent = true;
				this.partitionActionsContainer.SliderCreated += new SliderCreated(SliderCreated20);
				this.partitionActionsContainer.SplitedChanged += new ShapeBoxesChanged(LayoutModified);
				
				// Spacer tied to the vertical-partition stack; with vertical false, its height is
				// pinned to the name label height of the first vertical partition, and it sits
				// before the horizontal partitions in this stack.
				initialBlank = new BlankShape(this.partitionActionsContainer.DefaultContainer, false);
				horizontal = new ContainerNodeShape();
		        horizontal.Style = StyleFactory.Instance.createInnerNodeStyle();     
		        horizontal.DefaultContainer = new SimpleLayoutableShapeContainer(horizontal, new StackLayout(true));
				horizontal.DefaultContainer.add(initialBlank);
				horizontal.DefaultContainer.add(this.partitionsContainer, new StackLayout.Constraints(StackLayout.Constraints.USEEXTRASPACE));
			
				// Mirror spacer: its width is pinned to the name label width of the first
				// horizontal partition, and it sits before the vertical partitions.
				finalBlank = new BlankShape(this.partitionsContainer.DefaultContainer, true);
				vertical = new ContainerNodeShape();
		        vertical.Style = StyleFactory.Instance.createInnerNodeStyle();     
		        vertical.DefaultContainer = new SimpleLayoutableShapeContainer(vertical, new StackLayout(false));
				vertical.DefaultContainer.add(finalBlank);
				vertical.DefaultContainer.add(this.partitionActionsContainer, new StackLayout.Constraints(StackLayout.Constraints.USEEXTRASPACE));
			}
			
			this.summaryContainer = new ContainerNodeShape();
			this.summaryContainer.Style = StyleFactory.Instance.createInnerNodeStyle(); 
			this.summaryContainer.Transparent = true;  
			// Free XY area for actions in no partition; it also hosts one
			// ActivityChildrenContainer per partition set, added by createChildrenContainer.
			this.summaryContainer.DefaultContainer = new SimpleLayoutableShapeContainer(this.summaryContainer, new XYLayout(), false, true, false, false);
			
			ContainerNodeShape external = new ContainerNodeShape();
	        external.Style = StyleFactory.Instance.createInnerNodeStyle(); 
	        // The partition bands (when split) and the summary container all go into this single
	        // DeckLayout container.
	        external.DefaultContainer = new SimpleLayoutableShapeContainer(external, new DeckLayout());
			
	        if(isSplitted())
	        {
	        	external.DefaultContainer.add(horizontal);
	        	external.DefaultContainer.add(vertical);
	        }
			external.DefaultContainer.add(this.summaryContainer);
				
			this.DefaultContainer.add(this.StereotypeShape);
        	this.DefaultContainer.add(this.NameLabelShape);
        	
        	// USEEXTRASPACE gives the body all space left after the stereotype and name.
        	this.DefaultContainer.add(external, new StackLayout.Constraints(StackLayout.Constraints.USEEXTRASPACE));
        	
        	this.registerDiagramElementContainer(this.initialRootContainer);
        	this.registerDiagramElementContainer(this.initialActionsContainer);
        	
        	// The slider stacks are registered only in split mode, because they are created only
        	// then.
        	if(isSplitted())
        	{
        		this.registerDiagramElementContainer(this.partitionsContainer.DefaultContainer);
        		this.registerDiagramElementContainer(this.partitionActionsContainer.DefaultContainer);
        	}
        	
        	// Size !
			this.PreferredSize = new Size(350, 230);
		}
		
		protected override AbstractFigure createFigure()
        {
          return new ArcRectFigure();
        }
        
        protected override void doSpecificUpdate()
        {
        	if(isSplitted())
        	{
	        	// Partitions are re-sorted with ShapeYXPositionComparer on every update, so their
	        	// order in each stack follows where they are placed.
	        	this.partitionsContainer.DefaultContainer.sort(ShapeYXPositionComparer.Instance);
    	    	this.partitionActionsContainer.DefaultContainer.sort(ShapeYXPositionComparer.Instance);
        	}
        }
        
        public override Point getChildOffset(Reference child)
        {
        	Point result = Point.Empty;
        	
        	// Only the exact value "horizontal" counts; a missing or different "$orientation" is
        	// treated as vertical.
        	bool horizontal = "horizontal" == child.getPropertyValue("$orientation");
        	
        	String metaClass = child.getUniqueName().getMetaclass();
        	
        	switch(metaClass)
        	{
        		// Offsets follow addDiagramElement: partitions are relative to their stack, pins
        		// and parameters to the frame, and everything else to the summary container.
        		case "ActivityPartition" :
        			if(horizontal)
        			{
        				result = this.partitionsContainer.Location;
        			}
        			else
        			{
        				result = this.partitionActionsContainer.Location;
        			}
        			break;
        		
        		case "ActivityParameterNode20" :
        		case "OutputPin20" :
        		case "InputPin20" :
        		case "ValuePin20" :
        			result = this.Location;
        			break;
        			
        		default :
        			result = this.summaryContainer.Location;
        			break;
        	}
        	
        	return result;
        }

        public override bool addDiagramElement(IDiagramElement diagel)
        {
        	bool result = false;
        	
        	// Links are placed only in initialActionsContainer. The switch below does not run for
        	// them.
        	if(diagel.ElementEntity.getMetaInfo().TheMetaCategory == "Category_Link")
        	{
        		this.initialActionsContainer.add(diagel);
        		return true;
        	}
        	
        	String metaClass = diagel.getMetaclass();
        	
        	switch(metaClass)
        	{
        		case "ActivityPartition" :
        			// When the activity is not split there is no partition stack, so the partition
        			// is not added and false is returned.
        			if(isSplitted())
        			{
        				bool horizontal = "horizontal" == diagel.ElementReference.getPropertyValue("$orientation");
        				if(horizontal)
        				{
        					this.partitionsContainer.DefaultContainer.add(diagel, new StackLayout.Constraints(StackLayout.Constraints.USEEXTRASPACE));
        				}
        				else
        				{
        					this.partitionActionsContainer.DefaultContainer.add(diagel, new StackLayout.Constraints(StackLayout.Constraints.USEEXTRASPACE));
        				}
						result = true;
        			}
        			break;
        			
        		case "ActivityParameterNode20" :
        		case "OutputPin20" :
        		case "InputPin20" :
        		case "ValuePin20" :
        			this.initialRootContainer.add(diagel);
        			result = true;
        			break;
        			
        		default :
		        			
			        // On recupere la liste des partitions associees
					StringCollection associatedPartitions = this.findAssociatedPartitions(diagel);
													
					// On recupere (ou cree) le conteneur ActivityChildrenContainer associe
					ILayoutableDiagramElementContainer childrenContainer = this.createChildrenContainer(associatedPartitions);
					
					// On insere le shape dans le conteneur
					childrenContainer.ShapeContainer.add(diagel);
        			result = true;
        			break;
        	}
        		
        	return result;
        }
        
        public override bool removeDiagramElement(IDiagramElement diagel)
        {
        	bool result = false;
        	
        	if(diagel.ElementEntity.getMetaInfo().TheMetaCategory == "Category_Link")
        	{
        		result = this.initialActionsContainer.remove(diagel);
        	}
        	
        	String metaClass = diagel.getMetaclass();
        	
        	switch(metaClass)
        	{
        		case "ActivityPartition" :
        			// The orientation is not read here; the horizontal stack is tried first, then
        			// the vertical one.
        			result = this.partitionsContainer.DefaultContainer.remove(diagel);
        			if(!result)
        			{
        				result = this.partitionActionsContainer.DefaultContainer.remove(diagel);
        			}
        			break;
        			
        		case "ActivityParameterNode20" :
        		case "OutputPin20" :
        		case "InputPin20" :
        		case "ValuePin20" :
        			result = this.initialRootContainer.remove(diagel);
        			break;
        			
        		default :
        			// Uses whichever registered container holds the element; if none does, result
        			// stays false.
        			ILayoutableDiagramElementContainer childrenContainer = this.getDiagramElementContainer(diagel);
        			if(childrenContainer != null)
        			{
        				result = childrenContainer.ShapeContainer.remove(diagel);
        			}
        			break;
        	}
        	
        	return result;
        }
        
		/// <summary>
		/// Returns the identifiers of partitions that contain the element and have a reference
		/// inside this activity. It is always empty when not split, so every such child then lands
		/// in the summary container.
		/// </summary>
		private StringCollection findAssociatedPartitions(IDiagramElement c)
		{
			// On recupere la liste des partitions associees
			StringCollection associatedPartitions = new StringCollection();
			if(isSplitted())
			{
				Entity[] tabPartitions = ActivityUtils.Model.FindAssociatedPartitions(c.ElementEntity);
				
				foreach(Entity entity in tabPartitions)
				{
					Reference partRef = ActivityUtils.Model.GetPartitionReference(entity, this.ElementReference);
					if(partRef != null)
					{
						associatedPartitions.Add(partRef.getUniqueName().getUin());
					}
				}
			}
			return associatedPartitions;
		}
		
		/// <summary>
		/// Compares as sets: same count, and every string of the first found in the second. For
		/// example, {A, B} and {B, A} are equal, while {A} and {A, B} are not.
		/// </summary>
		private bool equalStringCollection(StringCollection strings1, StringCollection strings2)
		{
			bool result = false;
			if(strings1.Count == strings2.Count)
			{
				result = true;
				foreach(string key in strings1)
				{
					if(!strings2.Contains(key))
					{
						result = false;
						break;
					}
				}
			}
			return result;
		}
        
        /// <summary>
        /// Linear scan of the cache; a null argument or no matching key gives null.
        /// </summary>
        private ILayoutableDiagramElementContainer getChildrenContainer(StringCollection strings)
        {
        	ILayoutableDiagramElementContainer result = null;
         	if(strings != null)
				foreach(DictionaryEntry dicEntry in this.partitionsContainers)
				{ 
					if(equalStringCollection(strings, dicEntry.Key as StringCollection))
					{
        				result = dicEntry.Value as ILayoutableDiagramElementContainer;
        				break;
					}
				}
        	return result;
        }
        
	    /// <summary>
	    /// Looks up an existing container from the element's current partitions, without creating
	    /// one.
	    /// </summary>
	    private ILayoutableDiagramElementContainer getChildrenContainer(IDiagramElement child)
        {
			StringCollection associatedPartitions = this.findAssociatedPartitions(child);
			return getChildrenContainer(associatedPartitions);
		}        
		
        /// <summary>
        /// Returns the cached container for this partition set or creates one. An empty set maps to
        /// the summary container's own default container; any other set gets a new
        /// ActivityChildrenContainer attached to the summary shape. Either way the container is
        /// registered and cached, so an equal set later returns the same instance.
        /// </summary>
        private ILayoutableDiagramElementContainer createChildrenContainer(StringCollection strings)
        {
        	ILayoutableDiagramElementContainer result = getChildrenContainer(strings);
        	if(result == null)
        	{       			
			// On cree le nouveau conteneur qui sera soit le conteneur principal soit un nouvel objet
				ILayoutableShapeContainer container = null;
    			if(strings.Count == 0)
        			container = this.summaryContainer.DefaultContainer; // Actions qui ne sont inclus dans aucune partition
	       		else
	       		{
    	   			container = new ActivityChildrenContainer(strings, this.Diagram); // Actions inclus dans l'intersection d'au moins une partition 				
               		this.summaryContainer.addShapeContainer(container);
	       		}

	       		result = this.registerDiagramElementContainer(container);			
	       		this.partitionsContainers.Add(strings, result);
    	   	}
	       	return result;
	    }  
    	
    	/// <summary>
    	/// When a slider split moves, both neighbouring shapes are flagged UserSize.
    	/// </summary>
    	private void LayoutModified(Elrevia.Together.DrawingSurface.Shapes.Node.INodeShape sl, Elrevia.Together.DrawingSurface.Shapes.Node.INodeShape sc)
    	{
			((IShape)sl).UserSize = true;
			((IShape)sc).UserSize = true;
    	}
		
    	/// <summary>
    	/// Handles created by either partition stack are typed "Resize_Element".
    	/// </summary>
    	private void SliderCreated20(SliderHandle newSlider)
    	{
    		((AbstractHandle)newSlider).Type = "Resize_Element";
    	}
    	
    	internal bool isSplitted()
    	{
    		return splitted;
    	}
    					    	
    	/// <summary>
    	/// Spacer whose size along one axis follows the name label of the first partition in
    	/// refContainer: width when vertical, height otherwise.
    	/// </summary>
    	private class BlankShape : NodeShape
    	{
    		private bool vertical;
    		private ILayoutableShapeContainer refContainer;
    		
    		public BlankShape(ILayoutableShapeContainer refContainer, bool vertical) : base()
    		{
    			this.refContainer = refContainer;
    			this.vertical = vertical;
    			this.Style = StyleFactory.Instance.createInnerNodeStyle();
    		}
    		
       		/// <summary>
       		/// Raises the minimum along the tracked axis to the preferred value, while
       		/// getMaximumSize lowers the maximum to it, so that axis is fixed. For example, with a
       		/// preferred label height of 18 and a base minimum height of 10, the minimum becomes 18
       		/// and the maximum is clamped to 18.
       		/// </summary>
       		public override Size getMinimumSize(Size size)
    		{
    			// Minimum Size is the minimum size
    			Size result = base.getMinimumSize(size);
    			
    			// Preferred size is actual size if the model is accurate
    			Size prefSize = this.getOptimizedPreferredSize(size);
    			
    			if(vertical)
    			{
    				if(result.Width < prefSize.Width)
    					result.Width = prefSize.Width;
    			}
    			else
    			{
    				if(result.Height < prefSize.Height)
    					result.Height = prefSize.Height;
    			}
    			return result;
    		}
    		
    		public override Size getMaximumSize(Size size)
    		{
    			Size result = new Size(size.Width, size.Height);
    			
    			// Preferred size is actual size if the model is accurate
    			Size prefSize = this.getOptimizedPreferredSize(size);
    			
    			if(vertical)
    			{
    				if(result.Width > prefSize.Width)
    					result.Width = prefSize.Width;
    			}
    			else
    			{
    				if(result.Height > prefSize.Height)
    					result.Height = prefSize.Height;
    			}
    			return result;
    		}
    		
    		
    		/// <summary>
    		/// A null or empty container gives Size.Empty. Otherwise the first shape is cast to
    		/// PartitionShape20, so refContainer is expected to hold partitions only.
    		/// </summary>
    		protected override Size getOptimizedPreferredSize(Size size)
    		{
    			Size result = Size.Empty;
    			if(refContainer != null && !(refContainer.IsEmpty))
    			{
    				PartitionShape20 partitionNameShape = (PartitionShape20)refContainer.getShapeAt(0);
    				Size prefSize = ((NodeShape)((NamedTopShape)partitionNameShape).NameLabelShape).getPreferredSize(size);
					if(vertical)
						result = new Size(prefSize.Width, size.Height);
					else
						result = new Size(size.Width, prefSize.Height);
    			}
    			return result;
    		}
    	}
    	
    	
    	/// <summary>
    	/// XY container with no owner shape, keyed by partition identifiers; its bounds come from
    	/// those partitions' slider stacks, so its actions are laid out in their overlap.
    	/// </summary>
    	internal class ActivityChildrenContainer : SimpleLayoutableShapeContainer
    	{
    		internal ActivityChildrenContainer(StringCollection id, IDiagramDrawing diagram) : base(null, new XYLayout(), true, true, false, false)
    		{
    			this.uinStrings = id;
    			this.diagram = diagram;
    		}
    		
    		private StringCollection uinStrings;
    		private IDiagramDrawing diagram;
    		private BoundsProvider calculateBounds;
    		private BoundsProvider calculateVisibleBounds;
    		
    		private delegate Rectangle BoundsProvider(ContainerNodeShape shape);
    		
    		/// <summary>
    		/// The delegate is created on first use and reused afterwards.
    		/// </summary>
    		public override Rectangle getBounds()
    		{
    			if(calculateBounds == null)
    				calculateBounds = ComputeBoundsFrom;
    			
    			return this.getInternalBounds(calculateBounds);
    		}
    		
    		public override Rectangle getVisibleBounds()
    		{
    			if(calculateVisibleBounds == null)
    				calculateVisibleBounds = ComputeVisibleBoundsFrom;
    				
    			return this.getInternalBounds(calculateVisibleBounds);
    		}
    		
    		/// <summary>
    		/// Resolves each identifier to its model element, then to the diagram shape with that
    		/// ID. Shapes that are not PartitionShape20 are skipped. The first rectangle seeds the
    		/// result and later ones are intersected. For example, (0,0,100,300) and (0,100,400,80)
    		/// give (0,100,100,80).
    		/// </summary>
    		private Rectangle getInternalBounds(BoundsProvider provider)
    		{
    			Rectangle result = Rectangle.Empty;
				foreach(string uin in uinStrings)
				{
					Element elem = ModelAccess.getInstance().findElement(uin);    					
					PartitionShape20 part = diagram.getDiagramElement(elem.getUniqueName().getID()) as PartitionShape20;
					if(part != null)
					{
		        		Rectangle rect = provider(part.getSliderStackContainerShape());
    			    	if(result == Rectangle.Empty)
    				    	result = rect;
	    				else
    						result = Rectangle.Intersect(result, rect);
					}
				}
    			return result;
    		}
    		
			private static Rectangle ComputeBoundsFrom(ContainerNodeShape partitionShape)
			{
				return partitionShape.DisplayBox;
			}
			
			private static Rectangle ComputeVisibleBoundsFrom(ContainerNodeShape partitionShape)
			{
				return partitionShape.getVisibleRect(4);
			}    		
    	}
	}
}
