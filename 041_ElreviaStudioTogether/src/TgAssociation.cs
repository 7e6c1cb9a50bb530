/*
 * Exposes an association element's seven properties to a property grid. Each property reads and
 * writes a keyed value through the inherited GetValue and SetValue and casts reads to string. The
 * key strings decide which stored value is touched, not the property names.
 */
using System;
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Studio.Together
{
	public class TgAssociation : TgElement
	{
		public TgAssociation(Element element) : base(element)
		{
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

		/// <summary>
		/// The @ and $ prefixes are part of the keys and are passed exactly as written.
		/// </summary>
		[System.ComponentModel.Category("General")]
		[LocalizableDescription("sLabel")]
		public string Label
		{
			get
			{
				return (string)GetValue("@label");
			}
			set
			{
				SetValue("@label", value);
			}
		}

		[System.ComponentModel.Category("General")]
		[LocalizableDescription("sClientRole")]
		public string ClientRole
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

		
		/// <summary>
		/// The grid converts text for this field through CardinalityConverter and shows it under
		/// the display name given here.
		/// </summary>
		[System.ComponentModel.Category("General")]
		[System.ComponentModel.DisplayName("Client Cardinality")]
		[System.ComponentModel.TypeConverter(typeof(CardinalityConverter))]
		[LocalizableDescription("sClientCardinality")]
		public string ClientCardinality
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

		/// <summary>
		/// Unlike its neighbours, this property carries a fixed English description instead of a
		/// LocalizableDescription key.
		/// </summary>
		[System.ComponentModel.Category("General")]
		[System.ComponentModel.DescriptionAttribute("Supplier role")]
		[System.ComponentModel.DisplayName("Supplier Role")]
		public string SupplierRole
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
		[System.ComponentModel.DisplayName("Supplier Cardinality")]
		[System.ComponentModel.TypeConverter(typeof(CardinalityConverter))]
		[LocalizableDescription("sSupplierCardinality")]
		public string SupplierCardinality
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

		/// <summary>
		/// The property is named Type, but its stored key is TypeName, so renaming the property
		/// leaves the key unchanged.
		/// </summary>
		[System.ComponentModel.Category("General")]
		[LocalizableDescription("sType")]
		public string Type
		{
			get
			{
				return (string)GetValue("TypeName");
			}
			set
			{
				SetValue("TypeName", value);
			}
		}
	}
}
