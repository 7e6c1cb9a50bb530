/*
 * A variable element that also names the object that owns it.
 */
namespace Elrevia.SCI
{
	public interface SciParameter : SciVariable, SciElement, SciObject
	{
		SciObject Owner{get;}
	}
}
