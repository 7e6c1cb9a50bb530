using System.Runtime.CompilerServices;
using Elrevia.Together.Diagram.Basics.Diagram.Shapes;
using Elrevia.Together.Diagram.Basics.Diagram.Util;
using Elrevia.Together.DrawingSurface;
using Elrevia.Together.OpenAPI3.Diagram;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Resources;


namespace Elrevia.Together.Diagram.Basics.Diagram.Viewmap
{
	/// <summary> <p> Abstract base class for link viewmaps (e.g links between classes like
	/// dependencies, generalizations, associations). Instantiates DiagramLinkShape,
	/// which is able to update its attributes,e.g. size etc.. </p>
	/// 
	/// may concrete subclasses HAVE to override / implement the following methods:
	/// <code>
	///   getLookNewly()
	///   resolveContainer()
	///   SatellitePropertyNames
	///   createSatelliteShape()
	/// </code>
	/// 
	/// 
	/// 
	/// </summary>
	/// <seealso cref="DiagramLinkShape">
	/// 
	/// 
	/// </seealso>
	public abstract class LinkViewmap : BaseViewmap
	{
		
		
		
		
		protected LinkViewmap() : base()
		{
		}
		
		
		/// <summary> implement viewmap interface </summary>
		public override IDiagramElement createDiagramElement(Reference reference, IDiagramElement parent, System.String view)
		{
			// resolve source diagram element
			IDiagramElement source = findElement(reference.Source, parent.Diagram);
			// resolve destination diagram element
			IDiagramElement destination = findElement(reference.Destination, parent.Diagram);
			// if either source or destination shape are not found => return nothing
			if (source == null || destination == null)
				return null;
			
			// create link shape
			return createShape(reference, parent, source, destination);
		}
		
		
		/// <summary> may subclasses overwrite this method to create their own "connection" or
		/// "association".<br>
		/// |          <br>
		/// default uses DiagramLinkShape<p>
		/// 
		/// |          <br>
		/// |          <br>
		/// 
		/// Make sure your link viewmaps extend LinkViewamp (not BaseViewmap!). </p>
		/// </summary>
		protected virtual IDiagramElement createShape(Reference reference, IDiagramElement parent, IDiagramElement source, IDiagramElement dest)
		{
			return new DiagramLinkShape(reference, parent, source, dest);
		}
		
		
		/// <summary> implement viewmap interface<p>
		/// Following line in class representations
		/// <code> private Lock absctactDataLock; </code>
		/// will have the two LinkViewmaps "locked.abstract Data Type" and "locked.lock".
		/// These logical links are defined by their nesting relationship as a reference
		/// defining these two.
		/// </p>
		/// </summary>
		public override Reference resolveContainer(Reference link, IDiagramDrawing diagram)
		{
			// container to resolve
			IDiagramElement resolved_container = null;
			
			// resolve source and destination elements
			IDiagramElement source = findElement(link.Source, diagram);
			IDiagramElement destination = findElement(link.Destination, diagram);
			// if no source or no destination exists, then no "nesting reference" can
			// exist => return null
			if (source == null || destination == null)
				return null;
			
			
			
			// The rest of this method assumes both ends are connectable shapes in the given
			// diagram, which the null check above guarantees.
			IDiagramElement aSource = source;
			IDiagramElement aDestination = destination;
			int aLevelSource = getElementShapeLevel(aSource);
			int aLevelDestination = getElementShapeLevel(aDestination);
			// Only the shallower depth can be walked up in step, so the loop below never climbs
			// past the root of either chain.
			int	levelsToCheck = System.Math.Min(aLevelSource, aLevelDestination);
			// Positive means the source sits deeper. For example, source at level 4 and
			// destination at level 2 gives 2, so the source is lifted two parents before the walk.
			int aLevel = aLevelSource - aLevelDestination;
			if (aLevel > 0)
			{
				aSource = propagateDown(aSource, System.Math.Abs(aLevel));
			}
			else if (aLevel < 0)
			{
				aDestination = propagateDown(aDestination, System.Math.Abs(aLevel));
			}
			
			// if one element is the nearest parent of the other
			if (aSource == destination || aDestination == source)
			{
				resolved_container = aSource.Parent;
			}
			else
			{
				// These hold the children just below the common ancestor, so its container can
				// tell which layout compartment each side came from.
				IDiagramElement lastS = null;
				IDiagramElement lastD = null;
				int aLevelCounter = 0;
				
				// Walks both chains up together until they meet. Stopping at levelsToCheck keeps a
				// chain from stepping past its topmost parent.
				while(aLevelCounter < levelsToCheck && aSource != aDestination)
				{
					lastS = aSource;
					aSource = aSource.Parent;
					
					lastD = aDestination;
					aDestination = aDestination.Parent;
					
					++aLevelCounter;
				}

					// Both lookups use aSource's container on purpose: links whose ends sit in the
					// same compartment of the common ancestor belong to it, otherwise to its
					// parent.
					ILayoutableDiagramElementContainer pSourceLayoutable = aSource.ElementContainer.getDiagramElementContainer(lastS);
					ILayoutableDiagramElementContainer pDestinationLayoutable = aSource.ElementContainer.getDiagramElementContainer(lastD);
					if (pSourceLayoutable == pDestinationLayoutable)
					{
						resolved_container = aSource;
					}
					else
					{
						               resolved_container = aSource.Parent;
					}
			}
			
			// resolved_container is never null here as long as the chosen element has a parent.
			return resolved_container.ElementReference;
		}
		
		
		/// <summary> will resolve up the level of the given DiagramElement to the topmost
		/// parent. That means the total decrease in shape level.
		/// </summary>
		protected int getElementShapeLevel(IDiagramElement diagElem)
		{
			// Counts parents up to the top. A shape whose Parent is null is level 0, and its
			// direct child is level 1.
			int level = 0;
			if (diagElem.Parent != null)
			{
				level++;
				// not null, so item is contained in concrete shape
				// recursion resolves one level deeper
				// this is max the diagram content pane
				level += getElementShapeLevel(diagElem.Parent);
			}
			return level;
		}
		
		
		
		
		// private methods
		
		
		/// <summary> method resolves shape the according number of levels up.
		/// </summary>
		private IDiagramElement propagateDown(IDiagramElement pElem, int pLevel)
		{
			// Despite the name, this walks up the parent chain pLevel times. The caller passes the
			// depth difference so this never steps past the root.
			IDiagramElement p = pElem;
			for (int i = 0; i < pLevel; i++)
			{
				p = p.Parent;
			}
			return p;
		}
		
		/// <summary> Convenience method to translate a model element into a corresponding
		/// DiagramElement. *
		/// </summary>
		/// <param name="participant">the model element to find the diagram
		/// </param>
		/// <returns> the resolved diagram element
		/// 
		/// </returns>
		protected IDiagramElement findElement(Element participant, IDiagramDrawing diagram)
		{
			// no participant, no element
			if (participant == null)
				return null;
			
			// get diagram element from diagram
			IDiagramElement diagElem = diagram.getDiagramElement(participant.getUniqueName().getID());

            // Shapes that exist but are not Connectable are treated as absent, so no link is
            // created or resolved for them.
            if (diagElem != null)
            {
                if (diagElem.Connectable)
                {
                    return diagElem;
                }
            }
            
			return null;
		}
		
		
		public class LinkSatelliteViewmapDescriptor : ILinkSatelliteViewmapDescriptor
		{
			/// <summary>
			/// The shorter constructors default to no value converter and not read-only.
			/// </summary>
			public LinkSatelliteViewmapDescriptor(System.String propertyName, int positionPrescription) : this(propertyName, null, positionPrescription, false)
			{
			}
			
			public LinkSatelliteViewmapDescriptor(System.String propertyName, int positionPrescription, bool readOnly) : this(propertyName, null, positionPrescription, readOnly)
			{
			}
			
			public LinkSatelliteViewmapDescriptor(System.String propertyName, ISatellitePropertyProvider valueConverter, int positionPrescription) : this(propertyName, valueConverter, positionPrescription, false)
			{
			}
			
			public LinkSatelliteViewmapDescriptor(System.String propertyName, ISatellitePropertyProvider valueConverter, int positionPrescription, bool readOnly)
			{
				this.propertyName = propertyName;
				this.valueConverter = valueConverter;
				this.positionPrescription = positionPrescription;
				this.readOnly = readOnly;
			}
			
			private bool readOnly;
			private System.String propertyName;
			private ISatellitePropertyProvider valueConverter;
			private int positionPrescription;
			
			public System.String PropertyName
			{
				get
				{
					return propertyName;
				}
			}
			
			public ISatellitePropertyProvider SatellitePropertyProvider
			{
				get
				{
					return valueConverter;
				}
			}
			
			public int PositionPrescription
			{
				get
				{
					return positionPrescription;
				}
			}
			
			public bool ReadOnly
			{
				get
				{
					return readOnly;
				}
			}
		}
	}
}
