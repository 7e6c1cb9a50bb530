/*
 * Looks up localized toolset strings. Each toolset key gets one ResourceStringManager, which is
 * created on the first request and cached in a static table. Every lookup falls back to the name
 * it was asked for when no usable value comes back.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Windows.Forms;
using Elrevia.Globalization;
using java.lang;
using java.util;
using com.elrevia.cbuilder.ui;
namespace com.elrevia.cbuilder
{
	public class ToolsetResources
	{
		/// <summary>
		/// Maps each toolset key to its ResourceStringManager and is filled lazily by the public
		/// GetString, so a second call with the same key reuses the manager built on the first.
		/// </summary>
		private static readonly System.Collections.Hashtable rmHash = new System.Collections.Hashtable();
		
		private ToolsetResources()
		{
		}
		
		public static System.String GetString(System.String toolsetKey, System.String name)
		{
			Interop.outputMessage(System.String.Format("ToolsetResources.GetString({0}, {1})", toolsetKey, name));
			ResourceStringManager rm = (ResourceStringManager) rmHash[toolsetKey];
			if (rm == null)
			{
				System.Reflection.Assembly execAssembly = System.Reflection.Assembly.GetExecutingAssembly();
				// The resource base name is the build namespace plus the key, so "abc" becomes
				// "com.elrevia.cbuilder.build.abc", looked up in this assembly.
				rm = new ResourceStringManager("com.elrevia.cbuilder.build." + toolsetKey, execAssembly);
				rmHash[toolsetKey] = rm;
				Interop.outputMessage(System.String.Format("Created ResourceStringManager for {0}", toolsetKey));
			}
			
			return GetString(rm, name);
		}
		
		/// <summary>
		/// Returns the name itself when rm is null, when the lookup throws, or when the value is
		/// empty. A null name yields an empty string.
		/// </summary>
		private static System.String GetString(ResourceStringManager rm, System.String name)
		{
			
			if (rm == null)
				return name;
			
			try
			{
				if (name != null)
				{
					System.String value_Renamed = rm.GetString(name);
					
					if (value_Renamed == null)
						value_Renamed = "(null)";
					
					Interop.outputMessage(System.String.Format("Retrieved value: {0}", value_Renamed));
					
					return (value_Renamed == null || System.String.Equals("",value_Renamed))?name:value_Renamed;
				}
				else
					return "";
			}
			catch (System.Exception e)
			{
				Interop.outputMessage(System.String.Format("Exception: {0}", e.Message));
				return name;
			}
		}
	}
}
