/*
 * Looks up strings by name in one resource set of this assembly, created once, and returns the
 * name itself when the lookup throws.
 */
namespace Elrevia.Delphi
{
    using Elrevia.Globalization;
    using System.CodeDom;
    using System.Reflection;

    public class GlobalResources
    {
        private static ResourceStringManager resMgr = new ResourceStringManager("Elrevia.Studio.Delphi.ResourceStrings", typeof(GlobalResources).Assembly);

        public static string GetString(string name)
        {
            try
            {
                return resMgr.GetString(name);
            }
            catch
            {
                return name;
            }
        }
    }
}
