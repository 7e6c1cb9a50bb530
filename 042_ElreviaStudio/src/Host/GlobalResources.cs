/*
 * Looks up user-interface strings by name from the assembly's resource table. The manager is
 * created on the first call and reused after that. If a lookup throws, the name itself is
 * returned, so a missing string shows its key, such as "strOK", instead of failing.
 */
using System;
using System.Reflection;
using Elrevia.Globalization;

namespace Elrevia.Studio.Host
{
  class GlobalResources
  {
    static ResourceStringManager rm = null;

    public static String GetString(String name)
    {
      // Built only on the first call; every later call reuses the same manager.
      if (rm == null)
      {
        Assembly assembly = typeof(GlobalResources).Assembly;
        rm = new ResourceStringManager("Elrevia.Studio.Host.ResourceStrings", assembly);
      }
      // Any exception from the lookup is swallowed so the name is returned below. A failure never
      // reaches the dialogs that build their captions from this method.
      try
      {
        return rm.GetString(name);
      }
      catch
      {
      }
      return name;
    }
  }
}
