/*
 * Offers three attribute stereotypes in a combo box, pairing each stored value with a key read
 * through the core resource provider.
 */
using Elrevia.Together.OpenAPI3.Inspector.Basics;
using Elrevia.Together.OpenAPI3.Resources;
using static Elrevia.Together.OpenAPI3.Resources.ResourcesAccess;

namespace Elrevia.Together.DiagramClass.Properties {
	#region AttributeStereotypeEditor Class
	/**
	 * Standard editor with basic set of stereotypes that are usefull for attributes.
	 */

	public class AttributeStereotypeEditor : ComboBoxEditor {
		/// <summary>
		/// Passes false where the visibility editors pass their LOCALIZE constant of true.
		/// </summary>
		public AttributeStereotypeEditor()
			: base("$editor.attribute.stereotype", false) {
		}
		#region ComboBoxEditor Overridings

		protected override string[,] GetData() {
			return new string[,] {
			{"external", "Stereotype.external"},
			{"event", "Stereotype.event"},			
			{"property", "Stereotype.property"}
			};
		}	

		protected override IResProvider GetResourceProvider() {
			return ResManager.CoreResourceProvider();
		}
		#endregion
	}
	#endregion
}
