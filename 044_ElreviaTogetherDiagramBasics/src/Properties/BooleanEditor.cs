/*
 * Combo-box property editor with two choices: the stored values are the framework's Boolean true
 * and false strings, and the display texts come from resource keys.
 */
using Elrevia.Together.OpenAPI3.Inspector;
using Elrevia.Together.OpenAPI3.Inspector.Basics;
using Elrevia.Together.OpenAPI3.Resources;


namespace Elrevia.Together.Diagram.Basics.Properties
{
	internal class BooleanEditor : ComboBoxEditor
	{
		public BooleanEditor() : this("$editor.boolean")
		{
		}

		/// <summary>
		/// Protected so subclasses can reuse these two choices under their own editor id.
		/// </summary>
		protected BooleanEditor(System.String id) : base(id, true)
		{
		}

		protected override System.String[,] GetData()
		{
			return new System.String[,]{{System.Boolean.TrueString, "boolean.true"}, {System.Boolean.FalseString, "boolean.false"}};
		}

		protected override IResProvider GetResourceProvider()
		{
			return Elrevia.Together.OpenAPI3.Resources.ResourcesAccess.ResManager.CallerResourceProvider();
		}
	}
}
