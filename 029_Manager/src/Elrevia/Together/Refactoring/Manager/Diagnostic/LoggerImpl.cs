/*
 * Adapts the refactoring API's Logger to the Tracer log file. Init builds one instance and
 * installs it through setLogger. After that, severe messages and severe throwables are passed to
 * Tracer.Instance.Write. The warning, info, fine, finer and finest overloads have empty bodies, so
 * text logged at those levels is accepted and then discarded.
 */
namespace Elrevia.Together.Refactoring.Manager.Diagnostic {
	internal class LoggerImpl : com.elrevia.refactoring.api.Logger {
    internal static void Init() {
      setLogger(new Elrevia.Together.Refactoring.Manager.Diagnostic.LoggerImpl());
    }

    #region Logger methods
    public override void severe(string message) {
      Elrevia.Together.Refactoring.Manager.Diagnostic.Tracer.Instance.Write(message);
    }

    public override void warning(string message) {
    }

    public override void info(string message) {
    }

    public override void fine(string message) {
    }

    public override void finer(string message) {
    }

    public override void finest(string message) {
    }

    /// <summary>
    /// The throwable is passed to Tracer.Instance.Write unchanged, with no message text added
    /// around it.
    /// </summary>
    public override void severe(java.lang.Throwable thr) {
      Elrevia.Together.Refactoring.Manager.Diagnostic.Tracer.Instance.Write(thr);
    }

    public override void warning(java.lang.Throwable thr) {
    }

    public override void info(java.lang.Throwable thr) {
    }

    public override void fine(java.lang.Throwable thr) {
    }

    public override void finer(java.lang.Throwable thr) {
    }

    public override void finest(java.lang.Throwable thr) {
    }
    #endregion
  }
}
