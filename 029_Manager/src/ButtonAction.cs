/*
 * Wraps a toolbar button's behavior in three delegates: an optional guard, the action itself, and
 * an optional refresh that runs only after the action has run.
 */
using System.Windows.Forms;
using Elrevia.Together.Refactoring.Platform.UI;



internal class ButtonAction {
    
    private RunHandler run;
    private CanRunHandler canRun;
    private UpdateHandler update;

    public ButtonAction(UpdateHandler update, CanRunHandler Can, RunHandler Do) {
        this.update = update;
        canRun = Can;
        run = Do;
    }

    public void Run() {
        // A null guard means the action always runs.
        if (canRun == null || canRun()) {
            run();
            if (update != null) update();
        }
    }

    public delegate bool CanRunHandler();

    public delegate void RunHandler();

    public delegate void UpdateHandler();
}
