/*
 * Declares a public interface over Entity values. Two methods map a source, a destination and a
 * registration-class string to another string. The rest are boolean checks for links, inheritance
 * and interfaces, a string lookup, and a string-array property.
 */
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.ModelPerformers {
	public interface IGeneralizationLinkHelper {
		string AdjustLinkMetaclass(Entity source, Entity destination, string childRegclass);
		string AdjustLinkRegistrationClass(Entity source, Entity destination, string childRegclass);
		bool IsLinkExists(Entity parent, Entity source, Entity destination);
		bool IsInterface(Entity entity);
		string GetDSPropertyName(string linkMetaclass);
		bool IsInheritanceExists(Entity clazz, Entity superClass);
		string[] InheritanceLinkMetaClasses {get;}
	}
}
