/*
 * Returns localized strings from the assembly's "<assembly name>.ResourceStrings" resources, which
 * are loaded on first use. If the lookup throws, the key itself is returned.
 */
using System.Text;
using Elrevia.Globalization;
using System.Reflection;
using System.Resources;
namespace Elrevia.Studio
{
	internal class GlobalResources
	{
		private static ResourceStringManager rm;
		public static string GetString(string name)
		{
			if (rm == null)
			{
				Assembly assembly = typeof(GlobalResources).Assembly;
				rm = new ResourceStringManager(assembly.GetName().Name + ".ResourceStrings", assembly);
			}
			try
			{
				return rm.GetString(name);
			}
			catch
			{
				return name;
			}
		}
	}
}
