using Elrevia.SCI;
using Elrevia.SCI.Impl;
using VFS;

namespace Elrevia.Studio.Together.Impl.Project
{
    /// <summary>
    /// Registers platform projects in the source code model.
    /// </summary>
    public class SciGate
    {
        internal static SciGate instance;

        /// <summary>
        /// Creating the gate initializes the model, so Initialize must run before instance is used.
        /// The IDE's own gate (035's SciGate) may have made the model already, with its language
        /// plug-ins; that model is kept (a second Init replaced it with one that had none).
        /// </summary>
        private SciGate() {
            if (SciModelAccess.Model == null)
                SciModelImpl.Init();
        }

        internal static void Initialize() {
            instance = new SciGate();
        }

        /// <summary>
        /// The project is added only when the model does not already hold it, so calling this twice
        /// is harmless.
        /// </summary>
        internal void AddProject(PlatformProject platformProject) {
            SciProject sciProject = Model.FindProject(platformProject);
            if (sciProject == null) {
                sciProject = Model.AddProject(platformProject);
            }
        }

        internal void RemoveProject(PlatformProject platformProject) {
            SciProject sciProject = Model.FindProject(platformProject);
            if (sciProject != null) {
                Model.RemoveProject(platformProject);
            }
        }

        private SciModelImpl Model
        {
            get { return SciModelImpl.Instance; }
        }
    }
}
