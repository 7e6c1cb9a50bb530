/*
 * Looks up this assembly's own build-task strings by name through one static resource string
 * manager.
 */
using System.Text;
using System.Resources;

namespace Elrevia.Build.Tasks.Common.Metadata
{
	public class GlobalResources
	{
		private static Elrevia.Globalization.ResourceStringManager rm = new Elrevia.Globalization.ResourceStringManager("Elrevia.Build.Tasks.ResourceStrings", typeof(GlobalResources).Assembly);

		public static string GetString(string name)
		{
            return rm.GetString(name);
		}
	}
}
