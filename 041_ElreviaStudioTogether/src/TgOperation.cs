/*
 * Presents an operation element in a property grid, built on TgBgColorable. All eighteen
 * properties are editable: twelve text values go through GetValue and SetValue, and six flags go
 * through GetBoolValue and SetBoolValue.
 */
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Studio.Together
{
	public class TgOperation : TgBgColorable
	{
		public TgOperation(Element element) : base(element)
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
		/// The parameters are held as one string under the Params key.
		/// </summary>
		[System.ComponentModel.Category("General")]
		[LocalizableDescription("sOperationParameters")]
		public string Parameters
		{
			get
			{
				return (string)GetValue("Params");
			}
			set
			{
				SetValue("Params", value);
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
		/// Shown as Returns but stored under the ReturnValue key.
		/// </summary>
		[System.ComponentModel.Category("General")]
		[LocalizableDescription("sReturnValue")]
		public string Returns
		{
			get
			{
				return (string)GetValue("ReturnValue");
			}
			set
			{
				SetValue("ReturnValue", value);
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
		/// Uses the same converter and Visibility key as TgAttribute and TgProperty.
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
		[LocalizableDescription("sVirtual")]
		public bool Virtual
		{
			get
			{
				return (bool)GetBoolValue("Virtual");
			}
			set
			{
				SetBoolValue("Virtual", value);
			}
		}

		/// <summary>
		/// Stored under $abstract, the key that TgClass.Abstract also uses.
		/// </summary>
		[System.ComponentModel.Category("General")]
		[LocalizableDescription("sAbstract")]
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
	
		[System.ComponentModel.Category("General")]
		[LocalizableDescription("sOverride")]
		public bool Override
		{
			get
			{
				return (bool)GetBoolValue("Override");
			}
			set
			{
				SetBoolValue("Override", value);
			}
		}

		[System.ComponentModel.Category("General")]
		[LocalizableDescription("sExtern")]
		public bool Extern
		{
			get
			{
				return (bool)GetBoolValue("Extern");
			}
			set
			{
				SetBoolValue("Extern", value);
			}
		}

		/// <summary>
		/// Input, Output and Time are free text stored under keys matching their names.
		/// </summary>
		[System.ComponentModel.Category("General")]
		[LocalizableDescription("sInput")]
		public string Input
		{
			get
			{
				return (string)GetValue("Input");
			}
			set
			{
				SetValue("Input", value);
			}
		}

		[System.ComponentModel.Category("General")]
		[LocalizableDescription("sOutput")]
		public string Output
		{
			get
			{
				return (string)GetValue("Output");
			}
			set
			{
				SetValue("Output", value);
			}
		}

		[System.ComponentModel.Category("General")]
		[LocalizableDescription("sTime")]
		public string Time
		{
			get
			{
				return (string)GetValue("Time");
			}
			set
			{
				SetValue("Time", value);
			}
		}
		
		/// <summary>
		/// The property names use a lowercase c, but the keys are PreCondition and PostCondition;
		/// the key casing must be kept as written.
		/// </summary>
		[System.ComponentModel.Category("General")]
		[LocalizableDescription("sPrecondition")]
		public string Precondition
		{
			get
			{
				return (string)GetValue("PreCondition");
			}
			set
			{
				SetValue("PreCondition", value);
			}
		}

		[System.ComponentModel.Category("General")]
		[LocalizableDescription("sPostcondition")]
		public string Postcondition
		{
			get
			{
				return (string)GetValue("PostCondition");
			}
			set
			{
				SetValue("PostCondition", value);
			}
		}

		[System.ComponentModel.Category("General")]
		[LocalizableDescription("sSemantics")]
		public string Semantics
		{
			get
			{
				return (string)GetValue("Semantics");
			}
			set
			{
				SetValue("Semantics", value);
			}
		}
	}
}
