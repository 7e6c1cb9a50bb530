using System;
using System.Collections;
using System.Collections.Specialized;
using System.Diagnostics;
using System.IO;

using Elrevia.Together.InternalAPI.Diagnostics;
using Elrevia.Together.InternalAPI.IDEInterop;
using Elrevia.Together.InternalAPI.Undo;
using Elrevia.Together.OpenAPI3.Commands;
using Elrevia.Together.OpenAPI3.IDECore.Project;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Notify;
using Elrevia.Together.OpenAPI3.Resources;
using Elrevia.Together.OpenAPI3.ServiceProvider;
using Elrevia.Together.OpenAPI3.Undo;
using VFS;



namespace Elrevia.Together.Core.Project {
    /// <summary>
    /// ProjectManager
    /// </summary>
    public class ProjectManager : IIdeProjectManager, IIdeClientService, INotificationListener {

        #region Initialization
        /// <summary>
        /// Constructor
        /// </summary>
        public ProjectManager() {
            // Events subscription 
            NotificationDispatcher.Instance.SubscribeToCategory(EVENT_CATEGORY.EVTCTG_Model, this);
            // Only MODEL events are acted on in Notify; ERROR_HANDLING messages arrive but are
            // ignored.
            NotificationDispatcher.Instance.SubscribeToCategory(EVENT_CATEGORY.ERROR_HANDLING, this);
            // The manager is also the IDE's client service (IdeClientService.Instance), through
            // which the IDE's integration hands it the projects it opens and closes.
            ((IServiceProviderManager)ServiceProvider.Instance).AddService(typeof(IIdeClientService), this);
        }

        /// <summary>
        /// Dispose Method
        /// </summary>
        public void Dispose() {
            // Events unsubscription
            NotificationDispatcher.Instance.UnsubscribeToCategory(EVENT_CATEGORY.EVTCTG_Model, this);
            NotificationDispatcher.Instance.UnsubscribeToCategory(EVENT_CATEGORY.ERROR_HANDLING, this);
        }
        #endregion

        #region IIdeClientService Members
        /// <summary>
        /// Id
        /// </summary>
        /// <value></value>
        public string Id { get { return this.GetType().FullName; } }
        #endregion

        #region INotificationListener Members
        /// <summary>
        /// Notify
        /// </summary>
        /// <param name="Args"></param>
        public void Notify(NotificationEventArgs Args) {
            EVENT_CATEGORY category = Args.Category;
            // Automatic synchronization in progress suppresses the synchronizations this class
            // starts itself, until it finishes.
            if (category == EVENT_CATEGORY.EVTCTG_Model) {
                // Get Model enum
                MODEL_EVENTS modelEvents = (MODEL_EVENTS)Args.Message;
                switch (modelEvents) {
                    case MODEL_EVENTS.AutoSynchronizationStarted:
                        ModelSynchronizeWasDone = true;
                        break;
                    case MODEL_EVENTS.AutoSynchronizationFinished:
                        ModelSynchronizeWasDone = false;
                        break;
                }
            }
        }
        #endregion

        #region IIdeProjectManager Members
        /// <summary>
        ///<para>returns the IdeProjects in the solution
        ///refers to the projects returned by the IDE</para>
        /// </summary>
        public IIdeProjectGroup IdeGroup {
            get { return GetIdeProjectGroup(); }
        }

        ///<summary>
        /// returns the IdeProjects with Model Support
        ///</summary>
        public IIdeProjectGroup SupportedGroup {
            get { return GetSupportedProjectGroup(); }
        }


        ///<summary>
        /// Checks if the project with the correspondent project name has Model Support
        ///</summary>
        ///<param name="projectName">The project file name without extension</param>
        public bool IsSupported(string projectName) {
            // ContainsProject on a Hashtable throws on a null name.
            return SupportedGroup != null && SupportedGroup.ContainsProject(projectName);
        }

        ///<summary>
        /// returns the absolut path to the folder containing the supported projects
        ///</summary>
        /// <Remarks>
        /// Venice does not have a solution sorted folder, therefore it <br/>
        /// does not need specific implementation.
        /// </Remarks>
        public string ProjectGroupPath {
            get { return IdeService.Instance.GetSolutionFolder(); }
        }

        ///<summary>
        /// returns the path to the folder associated with the model support
        ///</summary>
        ///<param name="projectName">The project file name without extension</param>
        public string GetSupportFolderPath(string projectName) {
            IIdeProject project = this.IdeGroup.GetProject(projectName);
            return GetSupportFolderPath(project);
        }

        string GetSupportFolderPath(IIdeProject project) {
            if (project == null) return null;

            // Returns null if CombinePaths fails, for example on invalid path characters.
            return ProjectUtil.CombinePaths(project.Folder, project.ModelSupportRoot);
        }

        /// <summary>
        ///<para>gets the path to the folder containing the projects support</para>
        /// </summary>
        /// <returns>the path as string or null if it cannot be created</returns>
        public string GetLibrariesModelSupportFolderPath() {
            string slnPath = IdeService.Instance.GetSolutionFolder();
            return ProjectUtil.CombinePaths(slnPath, "LibrarySupport");
        }

        /// <summary>
        /// Gets the library support folder path
        /// </summary>
        /// <param name="libName"></param>
        /// <returns></returns>
        public string GetLibrarySupportFolderPath(string libName)
        {
            return ProjectUtil.CombinePaths(this.GetLibrariesModelSupportFolderPath(), libName);
        }

        ///<summary>
        /// Notifies the listeners that the IIde.PlatformEntity solution is opened
        ///</summary>
        public void SolutionOpened() {
            NotificationDispatcher.Instance.SendNotification(new NotificationEventArgs(EVENT_CATEGORY.EVTCTG_Solution, SOLUTION_EVENTS.Opened, null));
        }

        ///<summary>
        /// Notifies the listeners that the IIde.PlatformEntity solution is closed
        ///</summary>
        public void SolutionClosed() {
            //ProjectManager does not need specific actions when closing solution
        }

        ///<summary>
        /// Updates project group when a project is added to external model.
        ///</summary>
        ///<param name="project">The added project</param>
        public void ProjectAdded(IIdeProject project) {
            GetIdeProjectGroup().AddProject(project);
        }

        ///<summary>
        /// Updates project group when a project is removed from external model.
        ///</summary>
        ///<param name="project">The removed project</param>
        public void ProjectRemoved(IIdeProject project) {
            GetIdeProjectGroup().RemoveProject(project);
        }

        ///<summary>
        /// Updates project group when a project is renamed in external model.
        ///</summary>
        ///<param name="project">The new IIDE project</param>
        ///<param name="oldFileName">The old project name</param>
        public void ProjectRenamed(IIdeProject project, string oldFileName) {
            // Sync is turned off during the rename so the model does not synchronize against a
            // half-renamed group. It is switched back on afterwards, which runs one
            // synchronization.
            SetModelSynchronizationAvailability(false);
            string oldFileNameWithoutExtension = System.IO.Path.GetFileNameWithoutExtension(oldFileName);
            // GetFileNameWithoutExtension returns empty for names such as ".proj"; in that case
            // the raw name is used as the key.
            if (oldFileNameWithoutExtension == string.Empty)
                oldFileNameWithoutExtension = oldFileName;
            GetIdeProjectGroup().RenameProject(oldFileNameWithoutExtension, project);
            // Renaming in the supported group does nothing if the project had no support.
            GetSupportedProjectGroup().RenameProject(oldFileNameWithoutExtension, project);

            NotificationDispatcher.Instance.SendNotification(
                new NotificationEventArgs(EVENT_CATEGORY.EVTCTG_Support,
                    SUPPORT_EVENTS.ProjectRenamed,
                    new ProjectEventInfo(project, ((PlatformEntity)project).Name, ((PlatformEntity)project).Name, ((PlatformEntity)project).FullName,
                                         oldFileNameWithoutExtension,
                                         oldFileName)));
            // This forces sync back on even if it was off before the call.
            SetModelSynchronizationAvailability(true);
        }

        ///<summary>
        /// Add the Model Support for the given IDE project if it is done for all the projects then the support folder is initialized
        ///</summary>
        ///<param name="project"> the project for adding support, not null</param>
        ///<exception cref="ArgumentNullException">Argument project cannot be null </exception>
        ///<exception cref="ApplicationException">actions did not finish succesfully</exception>
        public void AddProjectSupport(IIdeProject project) {
            // 1. Check if it already Supported
            // 2. Check if it can be added
            if (project == null || this.IsSupported(((PlatformEntity)project).Name)) return;
            // If this is the first supported project, support persistence is initialized before
            // the project is added, so listeners set up storage first.
            if (!IdeService.Instance.SolutionSpecific.CanBeSupportAdded(project)) return;
            // 3. Initialize project Support if it is the first one
            if (SupportedGroup.ProjectCount == 0) {
                IdeService.Instance.SolutionSpecific.OnAddSupport();

                NotificationDispatcher.Instance.SendNotification(
                    new NotificationEventArgs(EVENT_CATEGORY.EVTCTG_Support,
                        SUPPORT_EVENTS.BeforeAdded, null));

                InitializeModelSupport();
            }

            //single model changes not needed
            bool initialAutoSyncValue = SynchronizationDefaultValue;
            SetModelSynchronizationAvailability(false);
            // The folder is created before the project joins the group; a failure is traced and
            // the project is still added.
            string projectSupportFolder = this.CreateProjectSupportFolder(project);
            GetSupportedProjectGroup().AddProject(project);

            SupportEventInfo info = new SupportEventInfo(project);

            NotificationDispatcher.Instance.SendNotification(new NotificationEventArgs(EVENT_CATEGORY.EVTCTG_Support, SUPPORT_EVENTS.BeforeProjectAdded, info));
            IdeService.Instance.SolutionSpecific.OnAddProjectSupport(project);

            // Restoring the flag runs a single synchronization here, before AfterProjectAdded is
            // sent.
            SetModelSynchronizationAvailability(initialAutoSyncValue);

            NotificationDispatcher.Instance.SendNotification(
                new NotificationEventArgs(EVENT_CATEGORY.EVTCTG_Support,
                SUPPORT_EVENTS.AfterProjectAdded, info));
        }


        ///<summary>
        /// Remove the Model Support for the given project
        ///</summary>
        /// <param name="project">IDE project Reference can not be null. </param>
        /// <param name="markAsRemoved"> is used to remove project from vtu </param>
        /// <exception cref="ApplicationException"> removing the support for the dirictory </exception>
        public void RemoveProjectSupport(IIdeProject project, bool markAsRemoved) {

            // A null project throws here, unlike AddProjectSupport, which returns.
            if (!SupportedGroup.ContainsProject(((PlatformEntity)project).Name))
                return;

            //single model changes not needed
            bool initialAutoSyncValue = SynchronizationDefaultValue;
            SetModelSynchronizationAvailability(false);

            // The second argument is the inverse of markAsRemoved.
            SupportEventInfo info = new SupportEventInfo(project, !markAsRemoved);
            NotificationDispatcher.Instance.SendNotification(
                new NotificationEventArgs(EVENT_CATEGORY.EVTCTG_Support,
                SUPPORT_EVENTS.BeforeProjectRemoved, info));

            IdeService.Instance.SolutionSpecific.OnRemoveProjectSupport(project, markAsRemoved);
            GetSupportedProjectGroup().RemoveProject(project);

            NotificationDispatcher.Instance.SendNotification(
                new NotificationEventArgs(EVENT_CATEGORY.EVTCTG_Support,
                SUPPORT_EVENTS.AfterProjectRemoved, info));

            SetModelSynchronizationAvailability(initialAutoSyncValue);

            // Removing the last supported project disposes persistence and drops the cached
            // command, so the next first support starts fresh.
            if (SupportedGroup.ProjectCount == 0) {
                DisposeModelSupport();
                rfcCmd = null;
                // The last project's info: the diagram manager closes its diagrams when its support is gone.
                NotificationDispatcher.Instance.SendNotification(new NotificationEventArgs(EVENT_CATEGORY.EVTCTG_Support, SUPPORT_EVENTS.AfterRemoved, info));
                IdeService.Instance.SolutionSpecific.OnRemoveSupport();
            }
        }

        ///<summary>
        /// Handler for Reference notifications from IDE
        ///</summary>
        ///<param name="reference">The reference added</param>
        ///<param name="OnReferenceAdded">The delegate to be executed on the reference</param>
        public void ReferenceAdded(PlatformReference reference, ReferenceHandler OnReferenceAdded) {
            // The handler runs before the model is synchronized and listeners are told, so both
            // see the new reference.
            OnReferenceAdded(reference);
            ExecuteModelSynchronization();
            NotificationDispatcher.Instance.SendNotification(new NotificationEventArgs(EVENT_CATEGORY.EVTCTG_Support, SUPPORT_EVENTS.AfterReferenceAdded, reference.Name));
        }

        ///<summary>
        /// Handler for Reference notifications from IDE
        ///</summary>
        ///<param name="reference">The reference removed</param>
        ///<param name="OnReferenceRemoved">The delegate to be executed on the reference</param>
        public void ReferenceRemoved(PlatformReference reference, ReferenceHandler OnReferenceRemoved) {
            // Listeners hear about the removal before the handler runs, while the reference is
            // still present.
            NotificationDispatcher.Instance.SendNotification(new NotificationEventArgs(EVENT_CATEGORY.EVTCTG_Support, SUPPORT_EVENTS.BeforeReferenceRemoved, reference.Name));
            OnReferenceRemoved(reference);
            ExecuteModelSynchronization();
        }

        ///<summary>
        ///Handler for project item(file) added notifications from IDE
        ///</summary>
        ///<param name="nativeProjectItem">Native project item (for C# is EnvDTE.ProjectItem)</param>
        ///<param name="projectName">Project name (without extension)</param>
        ///<param name="itemName">Item name</param>
        ///<param name="itemFileName">File name os project item</param>
        public void ProjectItemAdded(object nativeProjectItem, string projectName, string itemName, string itemFileName) {
            // A listener failure is only traced, so the synchronization still runs.
            try {
                NotificationDispatcher.Instance.SendNotification(
                    new NotificationEventArgs(EVENT_CATEGORY.EVTCTG_Project,
                                               PROJECT_EVENTS.ItemAdded, new ProjectEventInfo(nativeProjectItem, projectName, itemName, itemFileName, null, null)));
            } catch (Exception exc) {
                DebugMonitor.TraceException(this, exc);
            }
            ExecuteModelSynchronization();
        }

        ///<summary>
        ///Handler for project item(file) removed notifications from IDE
        ///</summary>
        ///<param name="nativeProjectItem">Native project item (for C# is EnvDTE.ProjectItem)</param>
        ///<param name="projectName">Project name (without extension)</param>
        ///<param name="itemName">Item name</param>
        ///<param name="itemFileName">Item file path</param>
        public void ProjectItemRemoved(object nativeProjectItem, string projectName, string itemName, string itemFileName) {
            try {
                NotificationDispatcher.Instance.SendNotification(
                    new NotificationEventArgs(EVENT_CATEGORY.EVTCTG_Project,
                                               PROJECT_EVENTS.ItemRemoved, new ProjectEventInfo(nativeProjectItem, projectName, itemName, itemFileName, null, null)));
            } catch (Exception exc) {
                DebugMonitor.TraceException(this, exc);
            }
            ExecuteModelSynchronization();
        }

        ///<summary>
        ///Handler for project item(file) renamed notifications from IDE
        ///</summary>
        ///<param name="nativeProjectItem">Native project item (for C# is EnvDTE.ProjectItem)</param>
        ///<param name="projectName">Project name (without extension)</param>
        ///<param name="itemName">New item name</param>
        ///<param name="itemFileName">New item file path</param>
        ///<param name="oldItemName">Old item name</param>
        public void ProjectItemRenamed(object nativeProjectItem, string projectName, string itemName, string itemFileName, string oldItemName) {
            try {
                NotificationDispatcher.Instance.SendNotification(
                    new NotificationEventArgs(EVENT_CATEGORY.EVTCTG_Project,
                                               PROJECT_EVENTS.ItemRenamed, new ProjectEventInfo(nativeProjectItem, projectName, itemName, itemFileName, oldItemName, null)));
            } catch (Exception exc) {
                DebugMonitor.TraceException(this, exc);
            }
            ExecuteModelSynchronization();
        }

        /// <summary>
        /// UpdateProjectsSupport
        /// </summary>
        /// <param name="projectNamesToSupport"></param>
        public void UpdateProjectsSupport(StringCollection projectNamesToSupport) {
            // Changes are collected first, because adding support changes the groups being
            // iterated.
            ArrayList projectsToAddSupport = new ArrayList();
            ArrayList projectsToRemoveSupport = new ArrayList();
            string projectName;

            foreach (IIdeProject project in GetIdeProjectGroup().Projects) {
                projectName = ((PlatformEntity)project).Name;
                if (SupportedGroup.ContainsProject(projectName)) {
                    if (!projectNamesToSupport.Contains(projectName)) {
                        projectsToRemoveSupport.Add(project);
                    }
                } else {
                    if (projectNamesToSupport.Contains(projectName)) {
                        projectsToAddSupport.Add(project);
                    }
                }
            }

            // Sync stays off during the batch; the nested calls restore false, so only the final
            // true synchronizes once.
            SetModelSynchronizationAvailability(false);
            foreach (IIdeProject project in projectsToAddSupport) {
                AddProjectSupport(project);
            }

            // Removals run after additions, so support is not disposed and re-initialized when one
            // project is swapped for another.
            foreach (IIdeProject project in projectsToRemoveSupport) {
                RemoveProjectSupport(project, true);
            }
            SetModelSynchronizationAvailability(true);
        }



        /// <summary>
        /// Window focus got notification from IDE
        /// </summary>
        /// <param name="docFile">Contains full path file name of the window that gets focus</param>
        public void WindowFocusGot(string docFile) {
            NotificationDispatcher.Instance.SendNotification(new NotificationEventArgs(
                EVENT_CATEGORY.EVTCTG_Window, WINDOW_EVENTS.WINDOW_GotFocus, new WindowEventInfo(docFile)));

            // to force the "reload on change" model
            if (ModelAccess.getInstance() != null)
                FireModelChangedEvent();
        }

        /// <summary>
        /// Window focus lost notification from IDE
        /// </summary>
        /// <param name="docFile">Contains full path file name of the window that loses focus</param>
        public void WindowFocusLost(string docFile) {
            NotificationDispatcher.Instance.SendNotification(new NotificationEventArgs(
                EVENT_CATEGORY.EVTCTG_Window, WINDOW_EVENTS.WINDOW_LostFocus, new WindowEventInfo(docFile)));
        }
        #endregion

        #region Undo support
        ///<summary>
        /// Class FireChangeEventCommand that fires the synchronize model event is registered in the undo list as command
        ///</summary>
        class FireChangeEventCommand : IUndoableCommand {
            /// <summary>
            /// The description is read from resources each time a command is built; the command
            /// carries no undo context, so undo has nothing to revert.
            /// </summary>
            private string description = ResourcesAccess.ResManager.CoreResourceProvider().GetString("Command.Synchronization.Description");

            internal FireChangeEventCommand() { }

            #region ICommand Members
            /// <summary>
            /// Command description
            /// </summary>
            /// <value></value>
            public string Description {
                get { return description; }

            }

            /// <summary>
            /// This Command does not have any undo context
            /// </summary>
            /// <returns></returns>
            public IUndoContext[] GetUndoContexts() {
                return undoContexts;
            }
            private static readonly IUndoContext[] undoContexts = new IUndoContext[0];

            /// <summary>
            /// Fires the system find change event
            /// </summary>
            public void Execute() {
                ModelAccess.getInstance().synchronizeExternalChanges();
            }
            #endregion
        }
        #endregion


        #region private functions

        ///<summary>
        /// Fires the FIND_CHANGES event
        ///</summary>
        private void FireModelChangedEvent() {
            // Same gate as ExecuteModelSynchronization, but it goes through the undo service so it
            // is recorded as a command.
            if (this.SynchronizationDefaultValue && !this.ModelSynchronizeWasDone) {
                // The command is created once and reused until support is fully removed.
                if (rfcCmd == null && this.SupportedGroup.ProjectCount > 0) {
                    rfcCmd = new FireChangeEventCommand();
                }

                //execute command iff we have something to run
                if (rfcCmd != null) {
                    //execute command
                    this.UndoService.ExecuteUndoableCommand(rfcCmd);
                }
            }
        }
        private IUndoableCommand rfcCmd;

        ///<summary>
        /// Initialize model support in the corespondet root folder
        ///</summary>
        private void InitializeModelSupport() {
            DebugMonitor.Trace(this, "Add Model Support : SendNotification BEFORE MODEL_EVENTS.InitializePersistence");

            NotificationDispatcher.Instance.SendNotification(
                new NotificationEventArgs(EVENT_CATEGORY.EVTCTG_Model,
                MODEL_EVENTS.InitializePersistence, null));

            DebugMonitor.Trace(this,
                "Add Model Support : SendNotification AFTER MODEL_EVENTS.InitializePersistence,  BEFORE MODEL_EVENTS.PersistenceInitialized");

            NotificationDispatcher.Instance.SendNotification(
                new NotificationEventArgs(EVENT_CATEGORY.EVTCTG_Model, 
                MODEL_EVENTS.PersistenceInitialized, null));
            DebugMonitor.Trace(this, "Add Model Support : AFTER SendNotification MODEL_EVENTS.PersistenceInitialized");

        }

        ///<summary>
        ///Dispose model support from the coresponded root folder
        ///</summary>
        private void DisposeModelSupport() {
            DebugMonitor.Trace(this, "Remove Model Support : SendNotification BEFORE MODEL_EVENTS.DisposePersistence");

            NotificationDispatcher.Instance.SendNotification(
                new NotificationEventArgs(EVENT_CATEGORY.EVTCTG_Model,
                MODEL_EVENTS.DisposePersistence, null));

            NotificationDispatcher.Instance.SendNotification(
                new NotificationEventArgs(EVENT_CATEGORY.EVTCTG_Model,
                MODEL_EVENTS.PersistenceDisposed, null));

            DebugMonitor.Trace(this, "Remove Model Support : SendNotification AFTER MODEL_EVENTS.PersistenceDisposed");

            // The auto-sync marker is reset so a later re-initialization is not blocked by a stale
            // flag.
            ModelSynchronizeWasDone = false;
        }

        ///<summary>
        /// CreateProjectSupportFolder
        ///</summary>
        ///<param name="project"></param>
        ///<returns></returns>
        private string CreateProjectSupportFolder(IIdeProject project) {
            string path = this.GetSupportFolderPath(project);
            try {
                if (!Directory.Exists(path))
                    Directory.CreateDirectory(path);
            } catch (Exception exc) {
                path = null;
                DebugMonitor.TraceException(this, exc);
            }
            return path;
        }

        ///<summary>
        ///ApplicationHelper wrapper over remove folder in the IDE
        ///</summary>
        ///<param name="project">an ide project</param>
        ///<returns>
        /// true if the folder has been removed
        ///</returns>
        private bool RemoveProjectSupportFolder(IIdeProject project) {
            bool removed = true;
            try {
                string supportPath = GetSupportFolderPath(project);
                // Returns true when excluding throws, since removed starts as true and only the
                // exception is traced.
                removed = project.ExcludeFolder(supportPath);
            } catch (Exception exc) {
                DebugMonitor.TraceException(this, exc);
            }
            return removed;
        }

        /// <summary>
        /// Setting the flag always triggers one synchronization attempt, so restoring true
        /// synchronizes straight away.
        /// </summary>
        private void SetModelSynchronizationAvailability(bool flag) {
            this.SynchronizationDefaultValue = flag;
            ExecuteModelSynchronization();
        }

        ///<summary>
        /// Fire the synchronization with the external model
        ///</summary>
        private void ExecuteModelSynchronization() {
            if (SynchronizationDefaultValue && !this.ModelSynchronizeWasDone) {
                Model model = ModelAccess.getInstance();
                if (model != null)
                    model.synchronizeExternalChanges();
            }
        }

        private bool SynchronizationDefaultValue {
            get { return synchronizationDefaultValue; }
            set { synchronizationDefaultValue = value; }
        }

        private bool synchronizationDefaultValue = true;


        private bool ModelSynchronizeWasDone {
            get { return this.modelSynchronizeWasDone; }
            set { this.modelSynchronizeWasDone = value; }
        }

        private bool modelSynchronizeWasDone;


        #region project group initializing
        ///<summary>
        /// Funciton used to initialize the Supported Projects 
        ///</summary>
        ///<returns>the group of supported projects</returns>
        private ProjectGroup InitializeSupportedProjectGroup() {
            return new ProjectGroup();
        }

        ///<summary>
        /// Function used to initialize the projects
        ///</summary>
        ///<returns>a project group with all the projects</returns>
        private ProjectGroup InitializeCompleteProjectGroup() {
            return new ProjectGroup();
        }
        #endregion
        #endregion

        #region private properties

        ///<summary>
        /// Get the group of IDE projects
        ///</summary>
        private ProjectGroup GetIdeProjectGroup() {
            if (ideProjectGroup == null) ideProjectGroup = InitializeCompleteProjectGroup();
            return ideProjectGroup;
        }

        ///<summary>
        /// Get the group of supported projects
        ///</summary>
        private ProjectGroup GetSupportedProjectGroup() {
            if (supportedProjectsGroup == null) supportedProjectsGroup = InitializeSupportedProjectGroup();
            return supportedProjectsGroup;
        }
        private ProjectGroup supportedProjectsGroup;
        private ProjectGroup ideProjectGroup;

        ///<summary>
        /// Undo Service
        ///</summary>
        private IUndoService UndoService {
            get {
                if (undoService == null) {
                    // The lookup is cached only when it succeeds; a null result is retried on the
                    // next access.
                    undoService = ServiceProvider.Instance.GetService(typeof(IUndoService)) as IUndoService;
                }
                return undoService;
            }
        }
        private IUndoService undoService;
        #endregion
    }
}
