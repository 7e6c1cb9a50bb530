/*
 * Declares lookups that turn a code string into a display name for link cardinalities and for
 * stereotypes of links, actors, use cases, classes, packages, objects and components.
 */
namespace Elrevia.Together.Core.Util {
	public interface IPropValueConverter {
		string getLinkCardinalityName(string sCode);
		string getLinkStereotypeName(string sCode);
		string getActorStereotypeName(string sCode);
		string getUseCaseStereotypeName(string sCode);
		string getClassStereotypeName(string sCode);
		string getPackageStereotypeName(string sCode);
		string getObjectStereotypeName(string sCode);
		string getComponentStereotypeName(string sCode);
	}
}
