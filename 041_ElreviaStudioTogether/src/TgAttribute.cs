/*
 * Presents an attribute element in a property grid, built on TgBgColorable. Text properties go
 * through GetValue and SetValue. The four flags, New, Static, Const and Readonly, go through
 * GetBoolValue and SetBoolValue, and each property uses a literal string key.
 */
using System;
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Studio.Together
{
	public class TgAttribute : TgBgColorable
	{
		public TgAttribute(Element element) : base(element)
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

		/// <summary>
		/// Shown as the attribute type but stored under TypeName, the same key that
		/// TgAssociation.Type and TgProperty.Type use.
		/// </summary>
		[System.ComponentModel.Category("General")]
		[LocalizableDescription("sAttributeType")]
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

		[System.ComponentModel.Category("General")]
		[LocalizableDescription("sNew")]
		public bool New
		{
			get
			{
				return (bool)GetBoolValue("New");
			}
			set
			{
				SetBoolValue("New", value);
			}
		}

		/// <summary>
		/// The grid edits this value through VisibilityTypeConverter; the same key is used by
		/// TgOperation and TgProperty.
		/// </summary>
		[System.ComponentModel.Category("General")]
		[System.ComponentModel.TypeConverter(typeof(VisibilityTypeConverter))]
		[LocalizableDescription("sAccessModifier")]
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

		[System.ComponentModel.Category("General")]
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

		[System.ComponentModel.Category("General")]
		[LocalizableDescription("sInitialValue")]
		public string InitialValue
		{
			get
			{
				return (string)GetValue("InitialValue");
			}
			set
			{
				SetValue("InitialValue", value);
			}
		}

		/// <summary>
		/// Stored under the Const key through the bool helpers.
		/// </summary>
		[System.ComponentModel.Category("General")]
		[LocalizableDescription("sConstant")]
		public bool Const
		{
			get
			{
				return (bool)GetBoolValue("Const");
			}
			set
			{
				SetBoolValue("Const", value);
			}
		}

		/// <summary>
		/// Carries both a localized description key and a fixed English description. The property
		/// is spelled Readonly, but the stored key is ReadOnly, and its getter returns the bool
		/// helper result without a cast.
		/// </summary>
		[System.ComponentModel.Category("General")]
		[LocalizableDescription("sReadOnly")]
		[System.ComponentModel.DescriptionAttribute("Read only")]
		public bool Readonly
		{
			get
			{
				return GetBoolValue("ReadOnly");
			}
			set
			{
				SetBoolValue("ReadOnly", value);
			}
		}
	}
}
