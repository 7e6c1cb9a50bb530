/*
 * Presents the five visibility levels from public through private in a combo box, resolving
 * display keys with the caller's resource provider.
 */
using Elrevia.Together.OpenAPI3.Inspector.Basics;
using Elrevia.Together.OpenAPI3.Resources;
using static Elrevia.Together.OpenAPI3.Resources.ResourcesAccess;

namespace Elrevia.Together.DiagramClass.Properties {
	internal class VisibilityEditor : ComboBoxEditor {
		#region Private Fields
		private const string EDITOR_ID = "$editor.visibility";
		private const bool LOCALIZE = true;
		#endregion

		#region Construction
		public VisibilityEditor()
			: base(EDITOR_ID, LOCALIZE) {
		}
		#endregion

		#region ComboBoxEditor Overridings
		/// <summary>
		/// Has the same stored values as Visibility2Editor but uses the "protected_internal" and
		/// "internal" keys rather than the friend-named ones.
		/// </summary>
		protected override string[,] GetData() {
			return new string[,] {
				{"public", "visibility.public"},
				{"protected internal", "visibility.protected_internal"},
				{"protected", "visibility.protected"},
				{"internal", "visibility.internal"},
				{"private", "visibility.private"}
			};
		}

		protected override IResProvider GetResourceProvider() {
			return ResManager.CallerResourceProvider();
		}
		#endregion
	}
}
