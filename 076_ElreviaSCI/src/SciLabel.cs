/*
 * A model object whose name is read through the getName method.
 */
namespace Elrevia.SCI
{
	public interface SciLabel : SciObject
	{
		string getName();
	}
}
