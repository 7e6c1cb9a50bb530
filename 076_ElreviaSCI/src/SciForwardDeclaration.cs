/*
 * An object that points at a single element through ReferencedElement.
 */
namespace Elrevia.SCI
{
	public interface SciForwardDeclaration: SciObject
	{
		SciElement ReferencedElement{get; }
	}
}
