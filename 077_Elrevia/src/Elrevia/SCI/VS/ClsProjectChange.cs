/*
 * Describes one project-level model change: the project, a change kind and, only when a change
 * starts as PROJECT_COMPLETELY, a ClsDelta that begins empty.
 */
namespace Elrevia.SCI.VS {
    /// <summary>
    /// Description of model changes
    /// </summary>
    public class ClsProjectChange : SciProjectChange {
        private SciProject project;
        private SciChangeKind kind;
        private ClsDelta delta = null;

        internal ClsProjectChange(SciProject sciProject, SciChangeKind kind) {
            project = sciProject;
            this.kind = kind;

            if (kind == SciChangeKind.PROJECT_COMPLETELY) {
                // Create an empty delta instance
                delta = new ClsDelta();
            }
        }

        internal ClsDelta GetDelta() {
            return delta;
        }

        internal SciChangeKind GetKind() {
            return kind;
        }

        /// <summary>
        /// Setting the same kind returns early and keeps the current delta. Switching to any other
        /// kind discards the delta, and switching back to PROJECT_COMPLETELY does not recreate it,
        /// so Delta stays null from then on.
        /// </summary>
        internal void SetKind(SciChangeKind kind) {
            if (kind == this.kind) {
                return;
            }

            if (kind != SciChangeKind.PROJECT_COMPLETELY) {
                delta = null;
            }
            this.kind = kind;
        }

        #region SciProjectChange interface implementation

        SciChangeKind SciProjectChange.Kind {
            get {
                return GetKind();
            }

        }

        SciProject SciProjectChange.Project {
            get {
                return project;
            }

        }

        SciDelta SciProjectChange.Delta {
            get {
                return GetDelta();
            }

        }
        #endregion
    }
}
