/*
 * Reads localized strings from the assembly's embedded ResourceStrings resources through one
 * shared static ResourceStringManager.
 */
namespace Elrevia.ITE
{
	using Elrevia.Globalization;
	using System.Resources;

	public class GlobalResources
	{
		private static ResourceStringManager sResourceManager =
			new ResourceStringManager("Elrevia.ITE.ResourceStrings", typeof(GlobalResources).Assembly);

		public static string GetString(string name)
		{
			return sResourceManager.GetString(name);
		}
	}
}
