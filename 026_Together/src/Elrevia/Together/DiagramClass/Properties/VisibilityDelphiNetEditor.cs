/*
 * Offers six visibility levels in a combo box, with keys under their own prefix read through the
 * caller's resource provider.
 */
using Elrevia.Together.OpenAPI3.Inspector.Basics;
using Elrevia.Together.OpenAPI3.Resources;
using static Elrevia.Together.OpenAPI3.Resources.ResourcesAccess;

namespace Elrevia.Together.DiagramClass.Properties {
	#region VisibilityDelphiNetEditor Class

	internal class VisibilityDelphiNetEditor : ComboBoxEditor {
		/// <summary>
		/// This editor id is distinct from "$editor.visibility" and "$editor.visibility2".
		/// </summary>
		private const string ID = "$editor.visibility.delphi.net";
		private const bool LOCALIZE = true;
		public VisibilityDelphiNetEditor()
			: base(ID, LOCALIZE) {
		}

		#region ComboBoxEditor Overridings

		/// <summary>
		/// Adds "published" after "public" to the five stored values that VisibilityEditor uses,
		/// and gives each row its own "visibility_delphi_net" key.
		/// </summary>
		protected override string[,] GetData() {
			return new string[,] {
				{ "public", "visibility_delphi_net.public" },
				{ "published", "visibility_delphi_net.published" },
				{ "protected internal", "visibility_delphi_net.protected_internal" },
				{ "protected", "visibility_delphi_net.protected" },
				{ "internal", "visibility_delphi_net.internal" },
				{ "private", "visibility_delphi_net.private" }
			};
		}

		protected override IResProvider GetResourceProvider() {
			return ResManager.CallerResourceProvider();
		}
		#endregion
	}
	#endregion
}
