/*
 * Offers a link stereotype as a combo box of twenty-one stored values whose labels are
 * "Stereotype." resource keys resolved through the core resource provider.
 */
using Elrevia.Together.OpenAPI3.Inspector.Basics;
using Elrevia.Together.OpenAPI3.Resources;
using static Elrevia.Together.OpenAPI3.Resources.ResourcesAccess;

namespace Elrevia.Together.UMLDiagrams1x.Common.Properties.Editors
{
	internal class LinkStereotypeEditor : ComboBoxEditor
	{
		public LinkStereotypeEditor( ) : base( "$editor.link_stereotype", false )
		{
		}

		/// <summary>
		/// Creates data in order all at once for this editor
		/// </summary>
		protected override string[,] GetData()
		{
			// Each stored value maps to its own key, but the key's suffix need not match the value
			// exactly: "runtime" pairs with "Stereotype.runTime".
			return new string[,] {
				{ "access", "Stereotype.access" },
				{ "becomes", "Stereotype.becomes" },
				{ "bind", "Stereotype.bind" },
				{ "call", "Stereotype.call" },
				{ "communicate", "Stereotype.communicate" },
				{ "compilation", "Stereotype.compilation" },
				{ "derive", "Stereotype.derive" },
				{ "friend", "Stereotype.friend" },
				{ "import", "Stereotype.import" },
				{ "include", "Stereotype.include" },
				{ "information", "Stereotype.information" },
				{ "instanceOf", "Stereotype.instanceOf" },
				{ "instantiate", "Stereotype.instantiate" },
				{ "merge", "Stereotype.merge" },
				{ "powertype", "Stereotype.powertype" },
				{ "refine", "Stereotype.refine" },
				{ "runtime", "Stereotype.runTime" },
				{ "send", "Stereotype.send" },
				{ "supports", "Stereotype.supports" },
				{ "trace", "Stereotype.trace" },
				{ "use", "Stereotype.use" } } ;
		}

		protected override IResProvider GetResourceProvider()
		{
			// Like the diagram stereotype editor, this uses the core provider, so the keys must be
			// present in the core resource set.
			return ResManager.CoreResourceProvider() ;
		}
	}
}
