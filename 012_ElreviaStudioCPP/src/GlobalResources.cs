using System.Resources;

namespace Elrevia.Studio.CPP
{
	/// <summary>
	/// The package's strings, from its ResourceStrings resource; a name it lacks stands for itself.
	/// </summary>
	internal class GlobalResources
	{
		private static ResourceManager rm = new ResourceManager ("Elrevia.Studio.CPP.ResourceStrings", typeof(GlobalResources).Assembly);

		public static string GetString (string name)
		{
			return rm.GetString (name) ?? name;
		}
	}
}
