/*
 * Wraps an interface element for a property grid. Name is editable, while File, Namespace and
 * Extends are marked ReadOnly(true). TgInterfaceRef adds Design-category colors that forward to
 * the inherited BgColor and FgColor.
 */
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Studio.Together
{
	[Metaclass("Interface")]
	public class TgInterface : TgColorable
	{
		public TgInterface(Element element) : base(element)
		{
		}
		/// <summary>
		/// Unlike TgClass.Name, this Name has no ReadOnly attribute, so the grid can rename an
		/// interface through SetValue.
		/// </summary>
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
		[LocalizableDescription("sFileName")]
		[System.ComponentModel.ReadOnly(true)]
		public string File
		{
			get
			{
				return (string)GetValue("$file");
			}
			set
			{
				SetValue("$file", value);
			}
		}

		[System.ComponentModel.Category("General")]
		[LocalizableDescription("sNameSpace")]
		[System.ComponentModel.ReadOnly(true)]
		public string Namespace
		{
			get
			{
				return (string)GetValue("Namespace");
			}
			set
			{
				SetValue("Namespace", value);
			}
		}
		[System.ComponentModel.Category("General")]
		[System.ComponentModel.ReadOnly(true)]
		[LocalizableDescription("sExtendedInterfaces")]
		public string Extends
		{
			get
			{
				return (string)GetValue("Extends");
			}
			set
			{
				SetValue("Extends", value);
			}
		}
	}
	/// <summary>
	/// Follows the same color pattern as TgClassRef, tagged with MetaclassRef("Interface").
	/// </summary>
	[MetaclassRef("Interface")]
	public class TgInterfaceRef : TgInterface
	{
		public TgInterfaceRef(Element element) : base(element)
		{
		}
		[System.ComponentModel.Category("Design")]
		[LocalizableDescription("sBackgroundColor")]
		[System.ComponentModel.DisplayName("Background color")]
		public System.Drawing.Color BackgroundColor
		{
			get
			{
				return this.BgColor;
			}
			set
			{
				this.BgColor = value;
			}
		}
		[System.ComponentModel.Category("Design")]
		[LocalizableDescription("sForegroundColor")]
		[System.ComponentModel.DisplayName("Foreground color")]
		public System.Drawing.Color ForegroundColor
		{
			get
			{
				return this.FgColor;
			}
			set
			{
				this.FgColor = value;
			}
		}
	}
}
