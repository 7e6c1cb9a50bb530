using EnvDTE;

// The DTE event wiring that AttachEvents names: the text and project item events go to the
// model's handlers of those names, the solution events to this handler's.
partial class ProjectSyncHandler {

    // The event sources are held so that their handlers stay attached.
    private TextEditorEvents textEditorEvents;
    private ProjectItemsEvents projectItemsEvents;
    private SolutionEvents solutionEvents;

    private void AttachTextEvents(Events events) {
        textEditorEvents = events.get_TextEditorEvents(null);
        textEditorEvents.LineChanged += GetModel().TextEditorEvents_LineChanged;
    }

    private void AttachProjectItemsEvents(ProjectItemsEvents itemsEvents) {
        // a language whose project item events the IDE doesn't give has none to attach
        if (itemsEvents == null) {
            return;
        }
        projectItemsEvents = itemsEvents;
        itemsEvents.ItemAdded += GetModel().ProjectItemsEvents_ItemAdded;
        itemsEvents.ItemRemoved += GetModel().ProjectItemsEvents_ItemRemoved;
        itemsEvents.ItemRenamed += GetModel().ProjectItemsEvents_ItemRenamed;
    }

    private void AttachProjectEvents(Events events) {
        solutionEvents = events.SolutionEvents;
        solutionEvents.BeforeClosing += OnSolutionClosing;
        solutionEvents.QueryCloseSolution += OnQueryCloseSolution;
        solutionEvents.AfterClosing += OnSolutionClosed;
        solutionEvents.Renamed += OnSolutionRenamed;
        solutionEvents.ProjectAdded += OnProjectAdded;
        solutionEvents.ProjectRemoved += OnProjectRemoved;
        solutionEvents.ProjectRenamed += OnProjectRenamed;
    }
}
