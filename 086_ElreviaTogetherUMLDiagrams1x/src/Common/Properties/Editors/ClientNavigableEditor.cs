/*
 * Offers the client navigability property as a combo box of three fixed choices, each stored value
 * paired with a resource key whose display text comes from the caller's resource provider.
 */
using Elrevia.Together.OpenAPI3.Inspector.Basics;
using Elrevia.Together.OpenAPI3.Resources;
using static Elrevia.Together.OpenAPI3.Resources.ResourcesAccess;

namespace Elrevia.Together.UMLDiagrams1x.Common.Properties.Editors
{
	internal class ClientNavigableEditor : ComboBoxEditor
	{
		public ClientNavigableEditor( ) : base( "$property.editor.common.client_navigability", true )
		{
		}

		/// <summary>
		/// Creates data in order all at once for this editor
		/// </summary>
		protected override string[,] GetData()
		{
			// Each row holds the stored value first and the label's resource key second; the rows
			// reach the base editor in this order.
			return new string[,] {
				{ "$clientNavigable", "navigability.default" },
				{ "$clientNavigableExplicitly", "navigability.true" },
				{ "$clientNotNavigable", "navigability.false" } } ;
		}

		protected override IResProvider GetResourceProvider()
		{
			return ResManager.CallerResourceProvider() ;
		}
	}
}
