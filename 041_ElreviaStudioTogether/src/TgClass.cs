/*
 * Wraps a class element for a property grid. Every TgClass property is marked ReadOnly(true), so
 * the grid shows the properties without allowing edits, although each setter still forwards to
 * SetValue or SetBoolValue. TgClassRef, tagged with MetaclassRef instead of Metaclass, inherits
 * these properties and adds editable Design-category colors that forward to the inherited BgColor
 * and FgColor.
 */
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Studio.Together
{
	/// <summary>
	/// Ties this type to the "Class" metaclass name; TgClassRef below uses MetaclassRef with the
	/// same name.
	/// </summary>
	[Metaclass("Class")]
	public class TgClass : TgColorable
	{
		public TgClass(Element element) : base(element)
		{
		}
		[System.ComponentModel.ReadOnly(true)]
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

		[System.ComponentModel.ReadOnly(true)]
		[System.ComponentModel.Category("General")]
		[LocalizableDescription("sFileName")]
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

		[System.ComponentModel.ReadOnly(true)]
		[System.ComponentModel.Category("General")]
		[LocalizableDescription("sNameSpace")]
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

		/// <summary>
		/// Stored under the $abstract key, the same key that TgOperation.Abstract uses.
		/// </summary>
		[System.ComponentModel.ReadOnly(true)]
		[System.ComponentModel.Category("General")]
		[LocalizableDescription("sAbstractClass")]
		public bool Abstract
		{
			get
			{
				return (bool)GetBoolValue("$abstract");
			}
			set
			{
				SetBoolValue("$abstract", value);
			}
		}
		[System.ComponentModel.ReadOnly(true)]
		[System.ComponentModel.Category("General")]
		[LocalizableDescription("sSealedClass")]
		public bool Sealed
		{
			get
			{
				return (bool)GetBoolValue("Sealed");
			}
			set
			{
				SetBoolValue("Sealed", value);
			}
		}

		/// <summary>
		/// Extends and Implements are each one string under their own key, not a list.
		/// </summary>
		[System.ComponentModel.ReadOnly(true)]
		[System.ComponentModel.Category("General")]
		[LocalizableDescription("sSuperClass")]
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
		[System.ComponentModel.ReadOnly(true)]
		[System.ComponentModel.Category("General")]
		[LocalizableDescription("sImplementedInterfaces")]
		public string Implements
		{
			get
			{
				return (string)GetValue("Implements");
			}
			set
			{
				SetValue("Implements", value);
			}
		}
	}
	[MetaclassRef("Class")]
	public class TgClassRef : TgClass
	{
		public TgClassRef(Element element) : base(element)
		{
		}
		/// <summary>
		/// Renames the inherited BgColor for the grid, so BackgroundColor and BgColor are the same
		/// value; ForegroundColor does the same for FgColor.
		/// </summary>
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
