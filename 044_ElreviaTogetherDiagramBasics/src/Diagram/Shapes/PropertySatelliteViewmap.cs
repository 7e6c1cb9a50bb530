/*
 * Viewmap that creates a PropertySatelliteShape for one named property, with an optional value
 * provider and a read-only flag. The provider defaults to null and read-only defaults to false.
 * Every shape it creates is placed directly in the diagram.
 */
using System;

using Elrevia.Together.DrawingSurface;
using Elrevia.Together.DrawingSurface.Shapes;
using Elrevia.Together.DrawingSurface.Shapes.Node;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.Diagram.Basics.Diagram.Shapes;
using Elrevia.Together.Diagram.Basics.Diagram.ShapeInplace;
using Elrevia.Together.Diagram.Basics.Diagram.Viewmap;
using Elrevia.Together.Diagram.Basics.Diagram.Util;

namespace Elrevia.Together.Diagram.Basics.Diagram.Shapes
{
	/// <summary>
	/// Summary description for PropertySatelliteViewmap.
	/// </summary>
	public class PropertySatelliteViewmap : MutableNodeViewmap
	{
		protected ISatellitePropertyProvider myPropertyProvider;
		private String fld_propertyName;
		private bool fld_readOnly;

		public PropertySatelliteViewmap( String propName, ISatellitePropertyProvider provider )
			:this( propName, provider, false )
		{}
		
		public PropertySatelliteViewmap( String propName, ISatellitePropertyProvider provider, bool readOnly )
		{
			fld_propertyName = propName;
			myPropertyProvider = provider;
			fld_readOnly = readOnly;
		}
		public PropertySatelliteViewmap( String propName )
			:this( propName, false )
		{}
		
		/// <summary>
		/// Chains with a null provider; the name is already stored by the chained constructor
		/// before it is assigned again here.
		/// </summary>
		public PropertySatelliteViewmap( String propName, bool readOnly )
			:this( propName, null, readOnly )
		{
			fld_propertyName = propName;
		}

		protected override IDiagramElement createTopShape(Reference reference, IDiagramElement parent)
		{
			return new PropertySatelliteShape( reference, parent, PropertyName, myPropertyProvider, fld_readOnly );
		}
  
		/// <summary>
		/// Returns the diagram's own reference for every element, so satellite shapes always belong
		/// to the diagram and not to the element's container.
		/// </summary>
		public override Reference resolveContainer(Reference reference, IDiagramDrawing diagram)
		{   
			return diagram.DiagramReference;
		}

		protected String PropertyName
		{
			get
			{
				return fld_propertyName;
			}
		}
	}
}
