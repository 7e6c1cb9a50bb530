/*
 * Presents the client end of an association element as a standalone object that TgEcoAssociation
 * shows as End1. Each property maps to a client-side key: Name to @clientRole, Visibility to
 * @clientVisibility, Aggregation to ClientLinkType, Multiplicity to @clientCardinality, and
 * Stereotype to @clientStereotype.
 */
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Studio.Together
{
	public class TgEcoEnd1Adapter : EcoTaggedValues
	{
		public TgEcoEnd1Adapter(Element element) : base(element)
		{
		}
		[System.ComponentModel.Category("General")]
		[LocalizableDescription("sName")]
		public string Name
		{
			get
			{
				return (string)GetValue("@clientRole");
			}
			set
			{
				SetValue("@clientRole", value);
			}
		}

		[System.ComponentModel.Category("General")]
		[System.ComponentModel.TypeConverter(typeof(VisibilityTypeConverter))]
		[LocalizableDescription("sAccessModifier")]
		public string Visibility
		{
			get
			{
				return (string)GetValue("@clientVisibility");
			}
			set
			{
				SetValue("@clientVisibility", value);
			}
		}

		/// <summary>
		/// Edited through AggregationKindTypeConverter and stored under ClientLinkType, which has
		/// no @ prefix.
		/// </summary>
		[System.ComponentModel.Category("General")]
		[System.ComponentModel.TypeConverter(typeof(AggregationKindTypeConverter))]
		[LocalizableDescription("sComposition")]
		public string Aggregation
		{
			get
			{
				return (string)GetValue("ClientLinkType");
			}
			set
			{
				SetValue("ClientLinkType", value);
			}
		}
		
		[System.ComponentModel.TypeConverter(typeof(CardinalityConverter))]
		[System.ComponentModel.Category("General")]
		[LocalizableDescription("sMultiplicity")]
		public string Multiplicity
		{
			get
			{
				return (string)GetValue("@clientCardinality");
			}
			set
			{
				SetValue("@clientCardinality", value);
			}
		}
		
		[System.ComponentModel.Category("General")]
		[LocalizableDescription("sStereotype")]
		public string Stereotype
		{
			get
			{
				return (string)GetValue("@clientStereotype");
			}
			set
			{
				SetValue("@clientStereotype", value);
			}
		}
	}
}
