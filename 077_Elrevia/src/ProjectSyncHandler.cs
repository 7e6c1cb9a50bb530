using System;
using Elrevia.SCI;
using Elrevia.SCI.Ext;
using EnvDTE;
using VSLangProj;
using Elrevia.SCI.VS;

partial class ProjectSyncHandler {

    // Model to notify
    private ClsModel model;

    /// <summary>
    /// The handler keeps no state besides this model, and every event below is forwarded to it or
    /// to its project graph.
    /// </summary>
    internal ProjectSyncHandler(ClsModel clsModel) {
        model = clsModel;
    }

    private ClsModel GetModel() {
        return model;
    }

    private void AttachEvents(DTE dTe) {
        // Extract "events" node from the IDE
        Events events = ((_DTE) dTe).Events;

        // Handlers for text change events
        AttachTextEvents(events);

        // Handlers for project item (add, remove, open, etc.) events
        AttachItemsEvents(events);

        // Handlers for project (add, remove, save, etc.) events
        AttachProjectEvents(events);
    }

    private void AttachItemsEvents(Events events) {
        AttachItemsEvents(events, "CSharp" /* 
						 "ProjectItemsEvents" - is generic for any language project 
						 But text edit events must be handled for appropriate language
						*/
        );
    }

    private void AttachItemsEvents(Events events, String language) {
        // Extract items events object from the appropriate language events
        object eventsObject
            = events.GetObject(GetProjectItemsEventsName(language) /* "CSharpProjectItemsEvents" */);
        ProjectItemsEvents projectItemEvents = eventsObject as ProjectItemsEvents;

        AttachProjectItemsEvents(projectItemEvents);
    }

    private static string GetProjectItemsEventsName(string a) {
        return a + "ProjectItemsEvents";
    }

    internal void OnTextPointChanged(EnvDTE.TextPoint startPoint, EnvDTE.TextPoint endPoint,
            int number) {
        // Notify the manager
        ProjectItem changedItem = startPoint.Parent.Parent.ProjectItem;
        if (changedItem != null) {
            HandleItemChanged(changedItem);
        }
    }

    internal void OnItemModified(ProjectItem projectItem) {
        HandleItemChanged(projectItem);
    }

    internal void OnProjectChanged(Project project, String oldName) {
        ProcessFileChange(project, oldName);
    }

    internal void OnItemAdded(ProjectItem projectItem) {
        // The event for, Load for VB and Open for C#
        AddItem(projectItem);
    }

    internal void OnItemRemoved(ProjectItem projectItem) {
        RemoveItem(projectItem);
    }

    internal void ReloadFile(ProjectItem projectItem, String oldName) {
        // While edits are suppressed, reloads are ignored so the model does not react to changes
        // it is making itself.
        if (EditSuppression.IsSuppressed) {
            return;
        }

        // Get containing project
        Project containingProject = projectItem.ContainingProject;
        ClsProject clsContainingProject = GetModel().FindProject(containingProject)
                as ClsProject;
        if (clsContainingProject == null) {
            return;
        }

        // The cast is unchecked, so a file object of another type makes this throw rather than
        // return.
        ClsFile clsFile = (ClsFile) clsContainingProject.GetSciFile(projectItem);
        if (clsFile == null) {
            return;
        }

        // A reload is reported as a removal followed by an addition of the same file object;
        // listeners must handle this pair in that order.
        GetModel().NotifyFileChanged(clsFile, SciFileChangeKind.FILE_REMOVED_EXTERNALY);
        GetModel().NotifyFileChanged(clsFile, SciFileChangeKind.FILE_ADDED_EXTERNALY);
    }

    internal void OnReferenceAdded(Project project, Reference reference) {
        GetModel().GetProjectGraph().AddReference(project, reference);
    }

    internal void OnReferenceRemoved(Project project, Reference reference) {
        GetModel().GetProjectGraph().ClearReference(project, reference);
    }

    internal bool ValidateReference(Project project, Reference reference) {
        return GetModel().GetProjectGraph().RemoveReference(project, reference);
    }

    internal void ClearProjectElements(Project project, string oldName) {
        ClsProject clsProject = GetModel().FindProject(project) as ClsProject;
        if (clsProject == null) {
            return;
        }

        // Notify model about project update
        foreach (ClsElement e in clsProject.GetAllElements()) {
            // The result is discarded, so the loop only touches each element and changes nothing
            // in the model.
            e.GetElementSite();
        }
        // One PROJECT_CONTENTS change is recorded for the whole project rather than one per
        // element.
        GetModel().RecordProjectChange((IDependencyProject) clsProject, SciChangeKind.Changed);
    }

    private void RemoveItem(ProjectItem projectItem) {
        // Get containing project
        Project containingProject = projectItem.ContainingProject;
        IDependencyProject clsContainingProject = GetModel().FindProject(containingProject) as IDependencyProject;
        // The cast runs before the null check, but casting null yields null, so a missing project
        // still reaches the early return.
        ClsProject clsProject = (ClsProject)clsContainingProject;
        if (clsContainingProject == null) {
            return;
        }

        // Skip projects that are not initialized
        if (!clsProject.IsInitialized()) {
            return;
        }

        // Anything that is not a source file of the project language is treated as a folder.
        if (!ClsProject.IsSourceFile(projectItem, clsContainingProject.Language)) {
            // It's folder - remove all items

            // Get new folder contents
            System.Collections.ArrayList folderItems
                    = new System.Collections.ArrayList();
            System.Collections.ArrayList itemsWithInvalidLanguage
                    = new System.Collections.ArrayList();

            // The project's current items are collected so the loop below can find model items
            // that no longer exist.
            clsProject.CollectProjectItems(folderItems);

            // Remove all model items associated with old filenames
            foreach (ProjectItem item in clsProject.GetProjectItems()) {
                // Check for containing
                if (!folderItems.Contains(item)) {
                    // Items missing from the current contents are gathered first and removed
                    // afterwards, so the project's list is not changed while it is being
                    // enumerated.
                    itemsWithInvalidLanguage.Add(item);
                }
            }

            foreach (ProjectItem e in itemsWithInvalidLanguage) {
                // Remove item
                RemoveItem(e);
            }

            // It may happen (on "delete" operation) that COM is unable to 
            // return correctly item.ProjectItems.get_Name so remove
            // all project items also
            foreach (ProjectItem item in projectItem.ProjectItems) {
                // Each child goes through the same removal, so nested folders are handled
                // recursively.
                RemoveItem(item);
            }

            return;
        }

        // Get name of the file
        ClsFile clsFile = clsContainingProject.FindFile(
                ClsProject.GetFileName(projectItem)) as ClsFile;
        if (clsFile == null) {
            return;
        }

        // Release the previous file object associated with this file
        if (clsFile.PreviousFile != null) {
            // The nested file created for identical text is marked dirty and unlinked before this
            // file goes away.
            clsFile.PreviousFile.MarkDirty();
            clsFile.PreviousFile = null;
        }

        // Remove all model items
        GetModel().NotifyFileChanged(clsFile, SciFileChangeKind.FILE_REMOVED_EXTERNALY);
        // The change is reported while the elements are still alive, and only then are they marked
        // deleted.
        clsFile.MarkAllElementsDeleted();

        // Remove file
        clsProject.RemoveFile(projectItem);
    }

    private void AddItem(ProjectItem projectItem) {
        // Get containing project
        Project containingProject = projectItem.ContainingProject;
        ClsProject clsContainingProject = GetModel().FindProject(containingProject)
                as ClsProject;
        if (clsContainingProject == null) {
            return;
        }

        // Skip projects that are not initialized
        if (!clsContainingProject.IsInitialized()) {
            return;
        }

        // Items that are not source files of the project language, such as folders, are not added.
        if (!ClsProject.IsSourceFile(projectItem, clsContainingProject.AsSciProject()
                .Language)) {
            return;
        }

        // Read the text of the file
        String fileName = ClsFile.ReadText(projectItem);

        // Check if we already have model associated with this file
        foreach (ClsFile clsExistingFile in clsContainingProject.GetFiles()) {
            // Check is this project item has the same text
            if (((SciObject) clsExistingFile.AsSciObject()).GetText().Equals(fileName)) {
                // Create the file object for the item
                ClsFile clsNestedFile = clsContainingProject.AddNestedFile(
                        projectItem, clsExistingFile);
                // When an existing file has exactly the same text, the new item becomes a nested
                // file linked to it instead of being parsed again.
                clsExistingFile.PreviousFile = clsNestedFile;

                System.GC.Collect();

                // Notify about addition of the existing file
                GetModel().NotifyFileChanged(clsNestedFile,
                        SciFileChangeKind.FILE_ADDED_EXTERNALY);

                return;
            }
        }

        // Add file into the model
        ClsFile clsFile = clsContainingProject.AddFile(projectItem);

        // Notify about addition of the existing file
        GetModel().NotifyFileChanged(clsFile, SciFileChangeKind.FILE_ADDED_EXTERNALY);

        // Added elements are fixed only after listeners have been told about the new file.
        clsFile.FixAddedElements();
    }

    private void HandleItemChanged(ProjectItem projectItem) {
        // Get containing project
        Project containingProject = projectItem.ContainingProject;

        // Get name of the file
        String fileName = ClsProject.GetFileName(projectItem);

        ProcessFileChange(containingProject, fileName);
    }

    /// <summary>
    /// A project rename arrives here with the old name in place of a file name, so the lookup is by
    /// name only.
    /// </summary>
    private void ProcessFileChange(Project containingProject, String fileName) {
        IDependencyProject clsContainingProject = GetModel()
                .FindProject(containingProject) as IDependencyProject;
        if (clsContainingProject == null) {
            return;
        }

        // Skip projects that are not initialized
        if (!((ClsProject) clsContainingProject).IsInitialized()) {
            return;
        }

        // Get corresponding file
        ClsFile clsFile = clsContainingProject.FindFile(fileName) as ClsFile;
        if (clsFile == null) {
            return;
        }

        // Notify client
        GetModel().NotifyFileChanged(clsFile, SciFileChangeKind.FILE_CHANGED_EXTERNALY);

        // Add text changed indication to the file
        clsFile.MarkDirty();
    }

    internal void RefreshModel() {
        // Notify model about ide started event
        ClsModel.Instance.RemoveAllProjects();
    }

    private void OnSolutionClosing() {
    }

    private void OnQueryCloseSolution(ref bool arg0) {
    }

    private void OnSolutionClosed() {
    }

    private void OnSolutionRenamed(String arg0) {
    }

    private void OnProjectAdded(Project arg0) {
    }

    internal void OnProjectRemoved(EnvDTE.Project project) {
        // Removal of a project is the only solution-level event that changes the model.
        GetModel().RemoveProject(project);
    }

    private void OnProjectRenamed(Project arg0, String arg1) {
    }

}
