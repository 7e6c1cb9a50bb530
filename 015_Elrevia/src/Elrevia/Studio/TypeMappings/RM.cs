/*
 * Looks up resource strings by name through one static ResourceStringManager bound to this
 * assembly, formatting them with String.Format when arguments are given.
 */
using System;
using System.Reflection;
using System.Resources;
using Elrevia.Globalization;

namespace Elrevia.Studio.TypeMappings
{
	public class RM
	{
		private static ResourceStringManager rsManager = new ResourceStringManager("Elrevia.Studio.TypeMappings.ResourceStrings", typeof(RM).Assembly);

		public static string GetString(string name) { return rsManager.GetString(name); }

		public static string GetString(string name, params object[] args) 
		{ 
			string format = rsManager.GetString(name);
			// With null or no args the raw string returns unformatted, so braces in it are never
			// parsed.
			if (args != null && args.Length > 0)
				return String.Format(format, args);
			return format;
		}
	}
}
