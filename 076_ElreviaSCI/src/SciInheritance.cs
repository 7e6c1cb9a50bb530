/*
 * Both an element and a reference, naming its Inheritor class and carrying an Implementation flag.
 */
namespace Elrevia.SCI
{
	public interface SciInheritance:SciElement,SciReference
	{
		SciClass Inheritor{get;}
		bool Implementation { get; }
	}
}
