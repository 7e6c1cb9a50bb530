/*
 * Offers the link kind as a combo box of three stored values, labelled through the caller's
 * resource provider.
 */
using Elrevia.Together.OpenAPI3.Inspector.Basics;
using Elrevia.Together.OpenAPI3.Resources;
using static Elrevia.Together.OpenAPI3.Resources.ResourcesAccess;

namespace Elrevia.Together.UMLDiagrams1x.Common.Properties.Editors
{
	internal class LinkTypeEditor : ComboBoxEditor
	{
		public LinkTypeEditor( ) : base( "$editor.link_type", true )
		{
		}

		/// <summary>
		/// Creates data in order all at once for this editor
		/// </summary>
		protected override string[,] GetData()
		{
			// The stored value "aggregationByValue" is the one shown with the
			// "link.type.composition" label.
			return new string[,] {
				{ "association", "link.type.association" },
				{ "aggregation", "link.type.aggregation" },
				{ "aggregationByValue", "link.type.composition" } } ;
		}

		protected override IResProvider GetResourceProvider()
		{
			return ResManager.CallerResourceProvider() ;
		}
	}
}
