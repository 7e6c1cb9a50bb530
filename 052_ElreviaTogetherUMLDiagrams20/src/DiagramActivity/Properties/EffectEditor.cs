using System;
using Elrevia.Together.OpenAPI3.Resources;
using Elrevia.Together.OpenAPI3.Inspector.Basics;

namespace Elrevia.Together.UMLDiagrams20.DiagramActivity.Properties
{
	internal class EffectEditor : ComboBoxEditor 
	{
		public EffectEditor() : base( "$property.editor.activity20.effect", true)
		{}

		/// <summary>
		/// Get the enumeratores and their resource file keys.
		/// </summary>
		/// <returns>An array of strings for each entry. entry[i][0] = enumcontextname and entry[i][1]=resourcekey</returns>
		protected override String[,] GetData()
		{
			// Undefined is listed because EffectPropertyPerformer reports undefined for any
			// unknown or missing effect.
			String[,] data = {
								{"undefined", "effect.undefined"},
								{"create", "effect.create"},
								{"read", "effect.read"},
								{"update", "effect.update"},
								{"delete", "effect.delete"}
							};

			return data;
		}

		/// <summary>
		/// Get the resource provider
		/// </summary>
		/// <returns>the provider</returns>
		protected override IResProvider GetResourceProvider()
		{
			return ResourcesAccess.ResManager.CallerResourceProvider();
		}
	}
}
