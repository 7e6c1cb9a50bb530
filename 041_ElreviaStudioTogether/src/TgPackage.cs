/*
 * Wraps a package element with a single editable Name. TgPackageRef adds Design-category
 * background and foreground colors that forward to the inherited BgColor and FgColor.
 */
using Elrevia.Together.OpenAPI3.Model.Elements;


namespace Elrevia.Studio.Together
{
	[Metaclass("Package")]
	public class TgPackage : TgColorable
	{
		public TgPackage(Element element) : base(element)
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
	}

	/// <summary>
	/// Tagged MetaclassRef("Package"), matching the Metaclass name on TgPackage.
	/// </summary>
	[MetaclassRef("Package")]
    public class TgPackageRef : TgPackage 
    {
        public TgPackageRef(Element element) : base(element)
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
