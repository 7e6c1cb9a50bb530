using Elrevia.Globalization;

namespace com.elrevia.cbuilder
{
	/// <summary>
	/// The package's strings, from its ResourceStrings resource; a name it lacks stands for itself.
	/// </summary>
	public class GlobalResources
	{
		private static ResourceStringManager rm = new ResourceStringManager("com.elrevia.cbuilder.ResourceStrings", typeof(GlobalResources).Assembly);

		public static string GetString(string name)
		{
			return rm.GetString(name) ?? name;
		}
	}
}
