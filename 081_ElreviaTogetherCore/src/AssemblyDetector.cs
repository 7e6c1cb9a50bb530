/*
 * Holds only an empty class with a default constructor.
 */
namespace Elrevia.Together.Core
{
	public class AssemblyDetector
	{
		public AssemblyDetector()
		{
		}
	}
}
