/*
 * Offers four operation stereotypes in a combo box, with keys read through the core resource
 * provider.
 */
using Elrevia.Together.OpenAPI3.Inspector.Basics;
using Elrevia.Together.OpenAPI3.Resources;
using static Elrevia.Together.OpenAPI3.Resources.ResourcesAccess;

namespace Elrevia.Together.DiagramClass.Properties {
	#region OperationStereotypeEditor Class
	/**
	 * Standard editor with basic set of stereotypes that are usefull for operations.
	 */

	public class OperationStereotypeEditor : ComboBoxEditor {
		#region Construction
		public OperationStereotypeEditor()
			: base("$editor.operation.stereotype", false) {
		}
		#endregion

		#region ComboBoxEditor Overridings

		/// <summary>
		/// "constructor" is the same string that OperationRegPropertyPerformer looks for among
		/// stereotypes when choosing constructor registration classes.
		/// </summary>
		protected override string[,] GetData() {
			return new string[,] {
			{"constructor",
				"Stereotype.constructor"},
			{"external", "Stereotype.external"},
			{"query", "Stereotype.query"},
			{"update", "Stereotype.update"}
			};
		}

		protected override IResProvider GetResourceProvider() {
			return ResManager.CoreResourceProvider();
		}
		#endregion
	}
	#endregion
}
