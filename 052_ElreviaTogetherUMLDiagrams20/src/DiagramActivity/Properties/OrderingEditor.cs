using System;
using Elrevia.Together.OpenAPI3.Resources;
using Elrevia.Together.OpenAPI3.Inspector.Basics;

namespace Elrevia.Together.UMLDiagrams20.DiagramActivity.Properties
{
	internal class OrderingEditor: ComboBoxEditor  
	{
		public OrderingEditor() : base( "$property.editor.activity20.ordering_editor", true)
		{}

		/// <summary>
		/// Get the enumeratores and their resource file keys.
		/// </summary>
		/// <returns>An array of strings for each entry. entry[i][0] = enumcontextname and entry[i][1]=resourcekey</returns>
		protected override String[,] GetData()
		{
			// The first column holds the stored values and the second their resource keys. These
			// four values are the only ones OrderingPropertyPerformer accepts, and fifo is also
			// its default.
			String[,] data = {
					{"unordered", "ordering.unordered"},
					{"ordered", "ordering.ordered"},
					{"lifo", "ordering.lifo"},
					{"fifo", "ordering.fifo"}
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
