/*
 * Passes rename parameters straight to its base worker, adding no behaviour of its own.
 */
namespace com.elrevia.refactoring.plugins.rename {
    using com.elrevia.refactoring.plugins.util.sci;
    public class RenameClassCppWorker : RenameClassWorker {
        public RenameClassCppWorker(RenameParameters parameters) :
            base(parameters) {}
    }
}
