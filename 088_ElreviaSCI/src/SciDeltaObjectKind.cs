/*
 * Filter for SciDelta queries: any object, or only namespaces, classes, members or inheritances.
 */
namespace Elrevia.SCI
{
	public enum SciDeltaObjectKind {
		Any,
		Namespaces,
		Classes,
		Members,
		Inheritances
	};
}
