using System.Drawing;
using System.Reflection;
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.OpenAPI3.Resources
{
    /// <summary>
    /// The resource service reached through ResourcesAccess.ResManager: resource providers per
    /// assembly, and the strings and images that modules register for metaclasses.
    /// </summary>
    public interface IResManager
    {
        IResProvider CoreResourceProvider();
        IResProvider AssemblyResourceProvider(Assembly objAssembly);
        IResProvider CallerResourceProvider();
        Bitmap GetImageResource(string imgType, Element element);
        Bitmap GetImageResource(string imgType, params object[] data);
        string GetStringResource(string resType, params object[] data);
    }
}
