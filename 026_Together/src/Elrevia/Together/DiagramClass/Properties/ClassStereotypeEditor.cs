/*
 * Offers the class stereotype set in a combo box, pairing each stored stereotype value with a key
 * read through the core resource provider.
 */
using Elrevia.Together.OpenAPI3.Inspector.Basics;
using Elrevia.Together.OpenAPI3.Resources;
using static Elrevia.Together.OpenAPI3.Resources.ResourcesAccess;

namespace Elrevia.Together.DiagramClass.Properties {
	#region ClassStereotypeEditor Class
	/**
	 * Standard editor for common stereotypes as specified in UML
	 */

	public class ClassStereotypeEditor : ComboBoxEditor {
		#region Construction
		/// <summary>
		/// The false flag matches the attribute and operation stereotype editors, while the
		/// visibility editors pass true.
		/// </summary>
		public ClassStereotypeEditor()
			: base("$property.common.class_stereotype_editor", false) {
		}
		#endregion

		#region ComboBoxEditor Overridings
		/// <summary>
		/// The 29 rows have the same values and keys as ClassStereotypeSimpleEditor, so editing one
		/// list without the other makes the two editors offer different choices. Keys cannot be
		/// derived from values by a rule: "abstract_factory" maps to "Stereotype.abstractfactory"
		/// and "mi_detail" maps to "Stereotype.mi-detail".
		/// </summary>
		protected override string[,] GetData() {
			return new string[,] {
			{"abstract_factory", "Stereotype.abstractfactory"},
			{"actor", "Stereotype.actor"},
			{"boundary", "Stereotype.boundary"},
			{"container", "Stereotype.container"},
			{"control", "Stereotype.control"},
			{"description", "Stereotype.description"},
			{"entity", "Stereotype.entity"},
			{"enumeration", "Stereotype.enumeration"},
			{"factory", "Stereotype.factory"},
			{"IDL", "Stereotype.IDL"},
			{"implementation_class", "Stereotype.implementationClass"},
			{"interface", "Stereotype.interface"},
			{"metaclass", "Stereotype.metaclass"},
			{"mi_detail", "Stereotype.mi-detail"},
			{"moment_interval", "Stereotype.moment-interval"},
			{"party", "Stereotype.party"},
			{"place", "Stereotype.place"},
			{"plug_in_point", "Stereotype.plug-in-point"},
			{"powertype", "Stereotype.powertype"},
			{"process", "Stereotype.process"},
			{"role", "Stereotype.role"},
			{"stereotype", "Stereotype.stereotype"},
			{"struct", "Stereotype.struct"},
			{"thing", "Stereotype.thing"},
			{"thread", "Stereotype.thread"},
			{"type", "Stereotype.type"},
			{"union", "Stereotype.union"},
			{"utility", "Stereotype.utility"},
			{"visitor", "Stereotype.visitor"}
			};
		}

		protected override IResProvider GetResourceProvider() {
			return ResManager.CoreResourceProvider();
		}
		#endregion
	}
	#endregion
}
