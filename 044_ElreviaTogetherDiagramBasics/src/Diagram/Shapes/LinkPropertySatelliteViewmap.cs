/*
 * Viewmap that creates a LinkPropertySatelliteShape for a named property and hands each shape its
 * value converter, position prescription and read-only flag.
 */
using System;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.Diagram.Basics.Diagram.Shapes;
using Elrevia.Together.Diagram.Basics.Diagram.ShapeInplace;
using Elrevia.Together.Diagram.Basics.Diagram.Viewmap;

namespace Elrevia.Together.Diagram.Basics.Diagram.Shapes
{

	/// <summary>
	/// Summary description for LinkPropertySatelliteViewmap.
	/// </summary>
	public class LinkPropertySatelliteViewmap : PropertySatelliteViewmap
	{

		private bool fld_readOnly;
		private int fld_propertyPrescription;
		private ISatellitePropertyProvider myValueConverter;
		/// <summary>
		/// Chains with a null converter, so the shape reads the raw property value instead of a
		/// converted one.
		/// </summary>
		public LinkPropertySatelliteViewmap( String propName, int positionPrescription, bool readOnly )
			:this( propName, null, positionPrescription, readOnly )
		{}
		/// <summary>
		/// The base receives only the name and read-only flag, so its own provider stays null; the
		/// converter kept here is the one that reaches the shape.
		/// </summary>
		public LinkPropertySatelliteViewmap( String propName, ISatellitePropertyProvider valueConverter, int positionPrescription, bool readOnly ):base(propName, readOnly)
		{
			myValueConverter = valueConverter;
			fld_propertyPrescription = positionPrescription;
			fld_readOnly = readOnly;
		}

		protected override IDiagramElement createTopShape(Reference reference, IDiagramElement parent)
		{
			return new LinkPropertySatelliteShape(reference, parent, PropertyName, myValueConverter, fld_propertyPrescription, fld_readOnly );
		}

	}
}
