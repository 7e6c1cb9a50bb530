/*
 * Looks up localized ToolsAPI strings, building the resource manager lazily on first use from the
 * assembly name plus ".ToolsAPIResources".
 */
using System;
using System.Resources;
using System.Reflection;
using Elrevia.Globalization;

namespace Elrevia.Studio.ToolsAPI
{
  class GlobalResources
  {
    static ResourceStringManager rm = null;
        
    public static String GetString(String name)
    {
      if (rm == null)
      {
        Assembly assembly = typeof(GlobalResources).Assembly;
        rm = new ResourceStringManager(assembly.GetName().Name + ".ToolsAPIResources", assembly);
      }
      try
      {
        return rm.GetString(name);
      }
      catch
      {        
      }
      // Reached only when the lookup throws, so the key is returned as its own text.
      return name;
    }
  }
}
