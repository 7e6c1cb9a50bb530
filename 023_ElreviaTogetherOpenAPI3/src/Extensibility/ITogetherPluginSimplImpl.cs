using System.Windows.Forms;
using Elrevia.Together.OpenAPI3;


namespace Elrevia.Together.OpenAPI3.Extensibility
{
    /// <summary>
    /// Plug-ins should inherit from class ITogetherPluginSimplImpl.
    /// </summary>
    public abstract class ITogetherPluginSimplImpl : ITogetherPlugin {
        /// <summary>
        /// The method is automatically called when installing the plug-in into Together ControlCenter (TogetherCC).
        /// Do not use the method to implement custom functionalities; use OnLoad.
        /// </summary>
        public virtual void OnInstall() {
        }

        public virtual void OnPreload() {
        }

        public virtual void OnPostload() {
        }

        /// <summary>
        /// The method is automatically called immediately after the plug-in is loaded into Together ControlCenter (TogetherCC).
        /// The method intentionally has no implementation in this class. Implement functionality for
        /// the target plug-in.
        /// </summary>
        public abstract void OnLoad();

        /// <summary>
        /// The method is automatically called immediately before the plug-in is unloaded from Together ControlCenter
        /// (TogetherCC).
        /// The method intentionally lacks an implementation in this class. Once
        /// implemented, save all unsaved data.
        /// </summary>
        public abstract void OnUnload();
    }
}
