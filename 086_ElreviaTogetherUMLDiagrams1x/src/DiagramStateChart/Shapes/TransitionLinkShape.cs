/*
 * Defines how state-chart transitions appear on a diagram: a viewmap that builds
 * TransitionLinkShape links, and a static list of labels placed around each link. Each
 * TransitionLinkShape ends in a pointer arrow. Each label descriptor ties a model property to a
 * position on the link. The constraint and stereotype labels get their shown text from a provider
 * object, while the other labels pass null or no provider. The nested constraint provider reads
 * "$constraint" and hands it to addBrackets with "{}".
 */
using System;
using System.Collections;

using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Resources;

using Elrevia.Together.DrawingSurface.Shapes;
using Elrevia.Together.DrawingSurface.Shapes.Link;
using Elrevia.Together.Diagram.Basics.Diagram.Shapes;

using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Viewmap;
using Elrevia.Together.Diagram.Basics.Diagram.ShapeInplace;

namespace Elrevia.Together.UMLDiagrams1x.DiagramStateChart.Shapes
{
	public class TransitionLinkViewmap : LinkViewmap
	{
		public TransitionLinkViewmap() : base()
		{
		}
		
		/**
	     * Create the shape on the diagram
	     * @param  parent - the parent shape under which the shape will be created
	     * @param  source - the source diagram element for the new link
	     * @param  dest   - the destination diagram element for the new link
	     * @param  reference - the element reference for which the shape is created
	     */
	    protected override IDiagramElement createShape( Reference reference, IDiagramElement parent, IDiagramElement source, IDiagramElement dest)
	    {
	        return new TransitionLinkShape( reference, parent, source, dest );
	    }
			
		/// <summary>
		/// Built on the first call to getSatelliteViewmapDescriptors; every later call returns that
		/// same list.
		/// </summary>
		private static ArrayList satelliteViewmapDescriptors;
	    public static ICollection getSatelliteViewmapDescriptors()
	    {
	        if (satelliteViewmapDescriptors == null)
	        {
	            satelliteViewmapDescriptors = new ArrayList();
	            // Send and receive times sit at opposite corners, northwest and southeast, and
	            // pass null where the constraint and stereotype entries pass a provider.
	            satelliteViewmapDescriptors.Add(new LinkSatelliteViewmapDescriptor("$send_time", null, ContainmentLocation.NORTHWEST));
	            satelliteViewmapDescriptors.Add(new LinkSatelliteViewmapDescriptor("$receive_time", null, ContainmentLocation.SOUTHEAST));
				satelliteViewmapDescriptors.Add(new LinkSatelliteViewmapDescriptor("$constraint",
					TransitionLinkShape.ConstraintSatellitePropertyProvider.Instance, ContainmentLocation.CENTER));
				satelliteViewmapDescriptors.Add(new LinkSatelliteViewmapDescriptor("@stereotype",
					DiagramLinkShape.StereotypeSatellitePropertyProvider.Instance, ContainmentLocation.NORTH));
	            // Uses the two-argument form with no provider; both the constraint and the event
	            // name are placed at CENTER.
	            satelliteViewmapDescriptors.Add(new LinkSatelliteViewmapDescriptor("$event_name", ContainmentLocation.CENTER));
	        }
	        return satelliteViewmapDescriptors;
	    }
	}
	
	
	public class TransitionLinkShape : DiagramLinkShape
	{
		public TransitionLinkShape( Reference reference, IDiagramElement parent, IDiagramElement source, IDiagramElement dest ) : base( reference, parent, source, dest )
		{
			// Every transition link ends with the "pointer_arrow" decoration.
			setEndDecoration( "pointer_arrow" );
		}
		
		public class ConstraintSatellitePropertyProvider : ISatellitePropertyProvider
		{
			/// <summary>
			/// One shared instance, created on the first read of Instance; the private constructor
			/// stops other code from creating more.
			/// </summary>
			private static ConstraintSatellitePropertyProvider instance;
			private ConstraintSatellitePropertyProvider() {}
			public String GetValue(IDiagramElement diagel, String propertyName)
			{
				// Reads "$constraint" through the element reference cast to PropertyMap and passes
				// it to addBrackets with the "{}" pair.
				return InplaceUtils.addBrackets(((PropertyMap) diagel.ElementReference).getPropertyValue( "$constraint" ), "{}");
			}
			public static ConstraintSatellitePropertyProvider Instance
			{
				get
				{
					if (instance == null)
					{
						instance = new ConstraintSatellitePropertyProvider();
					}
					return instance;
				}
			}
		}
	}
}
