/*
 * Looks up localized strings in the assembly's parser resource table, creating the manager on
 * first use and returning the key itself when the lookup throws.
 */
using System.Reflection;

using Elrevia.SCI;
using Elrevia.Globalization;

namespace Elrevia.Studio {
	internal class GlobalResources {
		private static ResourceStringManager rm;
		public static string GetString(string name) {
			if (rm == null) {
				Assembly a = typeof(Elrevia.Studio.GlobalResources).Assembly;
				rm = new ResourceStringManager(a.GetName().Name + ".parser.ResourceStrings", a);
			}
			try {
				return rm.GetString(name);
			}
			catch {
				return name;
			}
		}
	}
}
