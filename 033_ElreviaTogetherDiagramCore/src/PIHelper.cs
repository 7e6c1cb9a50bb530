/*
 * Keeps one shared reference to the IDE progress indicator most recently started through it,
 * created lazily on first getInstance call.
 */
using static Elrevia.Together.OpenAPI3.IDECore.IdeCoreAccess;
using Elrevia.Together.OpenAPI3.IDECore.Progress;

namespace Elrevia.Together.Diagram.Core {

    internal class PIHelper {
        private IIdeProgress progress_ = null;
        private static PIHelper instance = null;
        internal static PIHelper getInstance() {
            if (instance == null) {
                instance = new PIHelper();
            }
            return instance;
        }

        private PIHelper() {
        }

        public IIdeProgress InitializeProgressIndicator(int total, string pattern, bool animated) {
            // Each call starts a new indicator at normal thread priority and replaces the stored
            // reference.
            this.progress_ = IdeProgressIndicator.Start(false, total, pattern, (int) System.Threading.ThreadPriority.Normal, animated);
            return this.progress_;
        }
        public IIdeProgress ProgressIndicator {
            get {
                return this.progress_;
            }
        }

        public void DisposeProgressIndicator() {
            // Only the stored reference is dropped; nothing here stops the indicator itself.
            this.progress_ = null;
        }
    }
}
