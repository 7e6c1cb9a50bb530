/*
 * Presents the supplier end of an association element as a standalone object that TgEcoAssociation
 * shows as End2. It mirrors the client-end adapter on supplier keys and adds a Navigable flag that
 * the client end lacks.
 */
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Studio.Together
{
	public class TgEcoEnd2Adapter : EcoTaggedValues
	{
		public TgEcoEnd2Adapter(Element element) : base(element)
		{
		}
		[System.ComponentModel.Category("General")]
		[LocalizableDescription("sName")]
		public string Name
		{
			get
			{
				return (string)GetValue("@supplierRole");
			}
			set
			{
				SetValue("@supplierRole", value);
			}
		}

		[System.ComponentModel.Category("General")]
		[System.ComponentModel.TypeConverter(typeof(VisibilityTypeConverter))]
		[LocalizableDescription("sAccessModifier")]
		public string Visibility
		{
			get
			{
				return (string)GetValue("@supplierVisibility");
			}
			set
			{
				SetValue("@supplierVisibility", value);
			}
		}

		/// <summary>
		/// Stored as a bool under SupplierNavigable through GetBoolValue and SetBoolValue.
		/// </summary>
		[System.ComponentModel.Category("General")]
		[LocalizableDescription("sNavigable")]
		public bool Navigable
		{
			get
			{
				return (bool)GetBoolValue("SupplierNavigable");
			}
			set
			{
				SetBoolValue("SupplierNavigable", value);
			}
		}

		/// <summary>
		/// Stored under SupplierLinkType, which has no @ prefix, unlike the role, visibility and
		/// cardinality keys.
		/// </summary>
		[System.ComponentModel.TypeConverter(typeof(AggregationKindTypeConverter))]
		[System.ComponentModel.Category("General")]
		[LocalizableDescription("sComposition")]
		public string Aggregation
		{
			get
			{
				return (string)GetValue("SupplierLinkType");
			}
			set
			{
				SetValue("SupplierLinkType", value);
			}
		}

		[System.ComponentModel.TypeConverter(typeof(CardinalityConverter))]
		[System.ComponentModel.Category("General")]
		[LocalizableDescription("sMultiplicity")]
		public string Multiplicity
		{
			get
			{
				return (string)GetValue("@supplierCardinality");
			}
			set
			{
				SetValue("@supplierCardinality", value);
			}
		}
		
		[System.ComponentModel.Category("General")]
		[LocalizableDescription("sStereotype")]
		public string Stereotype
		{
			get
			{
				return (string)GetValue("@supplierStereotype");
			}
			set
			{
				SetValue("@supplierStereotype", value);
			}
		}
		
	}
}
