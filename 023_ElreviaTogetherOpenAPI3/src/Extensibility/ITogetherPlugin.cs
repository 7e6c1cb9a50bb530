using Elrevia.Together.OpenAPI3.Config;
using System.Windows.Forms;

namespace Elrevia.Together.OpenAPI3.Extensibility
{
    /// <summary>
    /// Five lifecycle callbacks with no arguments and no return value, so a plugin cannot return a
    /// result from them.
    /// </summary>
    public interface ITogetherPlugin
    {
        void OnInstall();
        void OnLoad();
        void OnPreload();
        void OnPostload();
        void OnUnload();
    }

    /// <summary>
    /// CSharp wrapper for unload event handling delegate
    /// </summary>
    public delegate void UnloadHandler();
}
