/*
 * Offers object persistence as a combo box of "persistent", "static" and "transient", labelled by
 * "Persistence." keys resolved through the core resource provider.
 */
using Elrevia.Together.OpenAPI3.Inspector.Basics;
using Elrevia.Together.OpenAPI3.Resources;
using static Elrevia.Together.OpenAPI3.Resources.ResourcesAccess;

namespace Elrevia.Together.UMLDiagrams1x.Common.Properties.Editors
{
	internal class ObjectPersistenceEditor : ComboBoxEditor
	{
		public ObjectPersistenceEditor( ) : base( "$editor.object.persistence", false )
		{
		}

		protected override string[,] GetData()
		{
			return new string[,] {
				{ "persistent", "Persistence.persistence" },
				{ "static", "Persistence.static" },
				{ "transient", "Persistence.transient" } } ;
		}

		protected override IResProvider GetResourceProvider()
		{
			return ResManager.CoreResourceProvider() ;
		}
	}
}
