/*
 * Shows an association link, its tagged values and both of its ends as one property grid object.
 * The constructor wraps the same Element three times, in EcoAssociationTaggedValues and in the two
 * end adapters, so all of them read and write that element's values. Tagged values use keys
 * prefixed [TV] and are handled by the inherited enum and Eco bool helpers.
 */
using Elrevia.Together.OpenAPI3.Model.Elements;
using System.ComponentModel;


namespace Elrevia.Studio.Together
{
	[Metaclass("EcoAssociation Link")]
	public class TgEcoAssociation : EcoTaggedValues
	{
		private EcoAssociationTaggedValues ecoTaggedValues;
		private TgEcoEnd1Adapter tgEco1;
		private TgEcoEnd2Adapter tgEco2;
		/// <summary>
		/// The nested objects are built once here; the Eco, End1 and End2 setters can replace them,
		/// and the grid then shows the replacement.
		/// </summary>
		public TgEcoAssociation(Element element)
			: base(element)
		{
			this.ecoTaggedValues = new EcoAssociationTaggedValues(element);
			tgEco1 = new TgEcoEnd1Adapter(element);
			tgEco2 = new TgEcoEnd2Adapter(element);
		}
		[System.ComponentModel.Category("General")]
		[LocalizableDescription("sName")]
		public string Name
		{
			get
			{
				return (string)GetValue("$name");
			}
			set
			{
				SetValue("$name", value);
			}
		}

		[System.ComponentModel.Category("General")]
		[LocalizableDescription("sType")]
		public string AssociationClass
		{
			get
			{
				return (string)GetValue("@associationAsClass");
			}
			set
			{
				SetValue("@associationAsClass", value);
			}
		}

		[System.ComponentModel.Category("Tagged Values")]
		[LocalizableDescription("sECOTaggedValues")]
		public EcoAssociationTaggedValues Eco
		{
			get
			{
				return ecoTaggedValues;
			}
			set
			{
				ecoTaggedValues = value;
			}
		}

		/// <summary>
		/// Read and written as an enum under [TV]persistence, with the enum type passed along with
		/// the key.
		/// </summary>
		[System.ComponentModel.Category("Tagged Values")]
		[LocalizableDescription("sPersistent")]
		public EcoPersistence persistence
		{
			get
			{
				return (EcoPersistence)GetEnumValue("[TV]persistence", typeof(EcoPersistence));
			}
			set
			{
				SetEnumValue("[TV]persistence", typeof(EcoPersistence), value);
			}
		}

		/// <summary>
		/// Uses GetEcoBoolValue and SetEcoBoolValue rather than the plain bool helpers used for
		/// flags elsewhere.
		/// </summary>
		[System.ComponentModel.Category("Tagged Values")]
		[LocalizableDescription("sDerived")]
		public bool derived
		{
			get
			{
				return GetEcoBoolValue("[TV]derived");
			}
			set
			{
				SetEcoBoolValue("[TV]derived", value);
			}
		}
		
		/// <summary>
		/// ExpandableObjectConverter lets the grid expand End1 into its own properties; the
		/// category text AssocationEnds is shown exactly as spelled.
		/// </summary>
		[System.ComponentModel.Category("AssocationEnds")]
		[System.ComponentModel.TypeConverter(typeof(ExpandableObjectConverter))]
		[LocalizableDescription("sEnd1")]
		public TgEcoEnd1Adapter End1
		{
			get
			{
				return tgEco1;
			}
			set
			{
				tgEco1 = value;
			}
		}
		
		
		[System.ComponentModel.Category("AssocationEnds")]
		[System.ComponentModel.TypeConverter(typeof(ExpandableObjectConverter))]
		[LocalizableDescription("sEnd2")]
		public TgEcoEnd2Adapter End2
		{
			get
			{
				return tgEco2;
			}
			set
			{
				tgEco2 = value;
			}
		}
		
	}
}
