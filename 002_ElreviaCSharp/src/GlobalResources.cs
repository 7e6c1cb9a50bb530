/*
 * Looks up localized strings and binary objects from two resource sets named after this assembly,
 * each created lazily on first use.
 */
using System.Reflection;
using System.Resources;

using Elrevia.Globalization;

namespace Elrevia.CSharp
{
	internal class GlobalResources 
	{
		static void EnsureManager() 
		{
			if (rm == null) 
			{
				Assembly assem = typeof( GlobalResources ).Assembly;
				rm = new ResourceStringManager(assem.GetName().Name + ".ResourceStrings", assem);
			}

			if (binaryMgr == null) 
			{
				Assembly assem = typeof( GlobalResources ).Assembly;
				binaryMgr = new ResourceStringManager(assem.GetName().Name + ".BinaryResources", assem);
			}
		}


		public static string GetString(string name) 
		{
			EnsureManager();

			try 
			{
				return rm.GetString(name);
			} 
			catch 
			{
				// A failing string lookup returns the key itself as display text instead of
				// throwing.
				return name;
			}
		}


		public static object GetObject(string name) 
		{
			EnsureManager();

			try 
			{
				return binaryMgr.GetObject(name);
			} 
			catch 
			{
				// A failing object lookup gives null, so callers must check for it.
				return null;
			}
		}


		private static ResourceStringManager rm;
		private static ResourceStringManager binaryMgr;
		}
}
