/*
 * Looks up localized strings by name from the ResourceStrings resources embedded in this assembly,
 * through one shared static manager.
 */
using System.Resources;
using System.Reflection;
using Elrevia.Globalization;

namespace Elrevia.Studio.Interop
{
	public class GlobalResources
	{
		static private ResourceStringManager rm = new ResourceStringManager("Elrevia.Studio.Interop.ResourceStrings", 
																typeof(GlobalResources).Assembly);
		static public string GetString(string name)
		{
			return rm.GetString(name);
		}
	}
}
