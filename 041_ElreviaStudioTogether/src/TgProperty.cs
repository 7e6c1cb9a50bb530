/*
 * Presents a property element in a property grid, built on TgElement and without color members.
 * Name, Alias, Associates and Visibility are editable. Getter, Setter, Static and Type are marked
 * ReadOnly for the grid, although their setters still write through.
 */
using System;
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Studio.Together
{
	public class TgProperty : TgElement
	{
		public TgProperty(Element element) : base(element)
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

		[System.ComponentModel.Category("General")]
		[LocalizableDescription("sAlias")]
		public string Alias
		{
			get
			{
				return (string)GetValue("Alias");
			}
			set
			{
				SetValue("Alias", value);
			}
		}

		[System.ComponentModel.Category("General")]
		[LocalizableDescription("sAssociates")]
		public string Associates
		{
			get
			{
				return (string)GetValue("Associates");
			}
			set
			{
				SetValue("Associates", value);
			}
		}

		/// <summary>
		/// Getter and Setter are plain strings read from keys of the same names.
		/// </summary>
		[System.ComponentModel.Category("General")]
		[System.ComponentModel.ReadOnly(true)]
		[LocalizableDescription("sGetter")]
		public string Getter
		{
			get
			{
				return (string)GetValue("Getter");
			}
			set
			{
				SetValue("Getter", value);
			}
		}
		[System.ComponentModel.Category("General")]
		[System.ComponentModel.ReadOnly(true)]
		[LocalizableDescription("sSetter")]
		public string Setter
		{
			get
			{
				return (string)GetValue("Setter");
			}
			set
			{
				SetValue("Setter", value);
			}
		}
		[System.ComponentModel.Category("General")]
		[System.ComponentModel.ReadOnly(true)]
		[LocalizableDescription("sStatic")]
		public bool Static
		{
			get
			{
				return (bool)GetBoolValue("Static");
			}
			set
			{
				SetBoolValue("Static", value);
			}
		}

		/// <summary>
		/// Read-only here, whereas TgAttribute.Type, which uses the same TypeName key, is editable.
		/// </summary>
		[System.ComponentModel.Category("General")]
		[System.ComponentModel.ReadOnly(true)]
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

		/// <summary>
		/// Uses the sVisibility description key, while TgAttribute and TgOperation use
		/// sAccessModifier for the same Visibility key.
		/// </summary>
		[System.ComponentModel.Category("General")]
		[System.ComponentModel.TypeConverter(typeof(VisibilityTypeConverter))]
		[LocalizableDescription("sVisibility")]
		public string Visibility
		{
			get
			{
				return (string)GetValue("Visibility");
			}
			set
			{
				SetValue("Visibility", value);
			}
		}
	}
}
