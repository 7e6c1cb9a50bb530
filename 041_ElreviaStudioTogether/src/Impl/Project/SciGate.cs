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
        /// </summary>
        private SciGate() {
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
