/*
 * Supplies the source-code and design implementation-link registration class names to its base
 * performer.
 */
namespace Elrevia.Together.DiagramClass.ModelPerformers.Registration {
	internal class ImplementationRegPropertyPerformer : BaseRegPropertyPerformer {
		public ImplementationRegPropertyPerformer()
			: base("rc:sc:ImplementationLink", "rc:design:ImplementationLink") {
		}
	}
}
