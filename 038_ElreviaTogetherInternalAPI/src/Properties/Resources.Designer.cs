using System.Globalization;
using System.Resources;

namespace Elrevia.Together.InternalAPI.Properties
{
  [System.Diagnostics.DebuggerNonUserCode]
  internal class Resources
  {
    private static ResourceManager resourceMan;
    private static CultureInfo resourceCulture;

    internal Resources()
    {
    }

    internal static ResourceManager ResourceManager
    {
      get
      {
        if (resourceMan == null)
        {
          ResourceManager manager = new ResourceManager("Elrevia.Together.InternalAPI.Properties.Resources", typeof(Resources).Assembly);
          resourceMan = manager;
        }
        return resourceMan;
      }
    }

    internal static CultureInfo Culture
    {
      get
      {
        return resourceCulture;
      }
      set
      {
        resourceCulture = value;
      }
    }
  }
}
