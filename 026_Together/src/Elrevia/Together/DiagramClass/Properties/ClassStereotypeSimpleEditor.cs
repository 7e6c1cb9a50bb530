/*
 * Offers the class stereotype set as a simple editor, so the SimpleEditor base converts between
 * each stored value and its display text.
 */
using Elrevia.Together.OpenAPI3.Resources;
using static Elrevia.Together.OpenAPI3.Resources.ResourcesAccess;

namespace Elrevia.Together.DiagramClass.Properties {
	internal class ClassStereotypeSimpleEditor : SimpleEditor {
		public ClassStereotypeSimpleEditor()
			: base("$property.common.class_stereotype_simple_editor") {
		}

		/// <summary>
		/// SimpleEditor reads this table once, on the first access to Converter, and resolves each
		/// key through GetResourceProvider. If the provider returns null for a key, the row
		/// displays its stored value, for example "visitor". Values missing from the table pass
		/// through the converter unchanged.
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

		/// <summary>
		/// Its GetString result becomes the display text for every row.
		/// </summary>
		protected override IResProvider GetResourceProvider() {
			return ResManager.CoreResourceProvider();
		}
	}
}
