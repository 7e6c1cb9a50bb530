/*
 * Resolves named message strings; GetString returns the requested name unchanged, so callers print
 * the name itself.
 */
namespace Elrevia.CSharp {
    using System.Reflection;

    public class GlobalResources {
      private static System.Resources.ResourceManager resourceManager = new System.Resources.ResourceManager("ResourceStrings", typeof(GlobalResources).Assembly);

      public static string GetString(string name) {
        return name;
      }
    }
}
