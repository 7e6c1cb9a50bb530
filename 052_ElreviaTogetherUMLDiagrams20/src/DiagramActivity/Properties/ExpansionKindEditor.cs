using System;
using Elrevia.Together.OpenAPI3.Resources;
using Elrevia.Together.OpenAPI3.Inspector.Basics;

namespace Elrevia.Together.UMLDiagrams20.DiagramActivity.Properties
{
	internal class ExpansionKindEditor : ComboBoxEditor 
	{
		public ExpansionKindEditor() : base( "$property.editor.activity20.expansion_kind", true)
		{}

		/// <summary>
		/// Get the enumeratores and their resource file keys.
		/// </summary>
		/// <returns>An array of strings for each entry. entry[i][0] = enumcontextname and entry[i][1]=resourcekey</returns>
		protected override String[,] GetData()
		{
            // Undefined is listed because ExpansionKindPropertyPerformer reports undefined for any
            // value other than parallel, iterative or stream.
            String[,] data = {
                                 {"undefined", "expansionKind.undefined"},
                                 {"parallel", "expansionKind.parallel"},
                                 {"iterative", "expansionKind.iterative"},
                                 {"stream", "expansionKind.stream"}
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
