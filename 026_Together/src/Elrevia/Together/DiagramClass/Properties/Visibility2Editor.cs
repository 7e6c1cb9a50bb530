/*
 * Offers five visibility levels in a combo box, with keys read through the caller's resource
 * provider.
 */
using Elrevia.Together.OpenAPI3.Inspector.Basics;
using Elrevia.Together.OpenAPI3.Resources;
using static Elrevia.Together.OpenAPI3.Resources.ResourcesAccess;

namespace Elrevia.Together.DiagramClass.Properties {
	#region Visibility2Editor Class

	internal class Visibility2Editor : ComboBoxEditor {
		private const string ID = "$editor.visibility2";
		private const bool LOCALIZE = true;
		public Visibility2Editor()
			: base(ID, LOCALIZE) {
		}

		#region ComboBoxEditor Overridings

		/// <summary>
		/// Unlike VisibilityEditor, "protected internal" and "internal" use the "protected_friend"
		/// and "friend" keys, so the two editors can show different text for the same stored
		/// values.
		/// </summary>
		protected override string[,] GetData() {
			return new string[,] {
				{ "public", "visibility.public" },
				{ "protected internal", "visibility.protected_friend" },
				{ "protected", "visibility.protected" },
				{ "internal", "visibility.friend" },
				{ "private", "visibility.private" }
			};
		}

		protected override IResProvider GetResourceProvider() {
			return ResManager.CallerResourceProvider();
		}
		#endregion
	}
	#endregion
}
