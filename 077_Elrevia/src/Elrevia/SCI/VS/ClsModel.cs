/*
 * Keeps the model of a Visual Studio session. An instance installed by Init maps each
 * EnvDTE.Project to its project wrapper, forwards IDE events to a ProjectSyncHandler and gathers
 * change records for the Changed event. AddProject and RemoveProject keep that map and the
 * ReferenceManager dependency graph in step, and they record Created or Deleted changes. Execute
 * runs a batch under a flag that blocks nested batches and defers notification; NotifyChanged then
 * synchronizes sources, hands the gathered changes to listeners and clears them. Language lookups
 * accept "csharp" and "vbnet", plus "msil" for helpers only.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Elrevia.SCI.Ext;
using EnvDTE;
using VSLangProj;
using com.tormera.openapi.sci.delta;
using com.tormera.openapi.util.@enum;
using com.tormera.openapi.sci.@enum;

namespace Elrevia.SCI.VS
{
    public class ClsModel : SciModelAccess, SciModel, Elrevia.SCI.Ext.SciModelExt, com.tormera.openapi.sci.SciModel
    {
        private DTE m_dte = null;
        private Hashtable m_factories = null;
        /// <summary>
        /// Keyed by EnvDTE.Project; the values are the project wrappers, read back as SciProject or
        /// IDependencyProject.
        /// </summary>
        private Hashtable m_projects = new Hashtable();
        /// <summary>
        /// True only while Execute runs a batch. It rejects a nested Execute and makes
        /// NotifyChanged return at once.
        /// </summary>
        private bool m_inExecute = false;
        private bool m_renamerEnabled = true;
        private bool m_deleteInhAndAssocOnClassDelete = true;
        
        private ReferenceManager m_projectHelper;
        private ProjectSyncHandler m_projectItemHelper;

        /// <summary>
        /// Null until the first change is recorded. The Changes property creates it and
        /// FlushChanges sets it back to null.
        /// </summary>
        private ArrayList m_changes = null;
        private com.tormera.openapi.sci.delta.SciDeltaManager m_deltaManager;

        /// <summary>
        /// Private, so instances come only from Init, which hands them to SciModelAccess.SetModel.
        /// </summary>
        private ClsModel(DTE dte)
        {
            m_dte = dte;
            m_projectItemHelper = new ProjectSyncHandler(this);
            m_projectHelper = new ReferenceManager(this);
        }

        /// <summary>
        /// Because the method is conditional on DEBUG, calls to it, along with the evaluation of
        /// their arguments, are dropped from builds without that symbol.
        /// </summary>
        [Conditional("DEBUG")]
        private void Trace2OutputWindow(string msg)
        {
            Window output = GetDte().Windows.Item(Constants.vsWindowKindOutput);
            OutputWindow outputWindow = (OutputWindow)output.Object;
            OutputWindowPane p = null;
            // If several panes share the name, the last one found is used. A missing pane is
            // created, and later calls then find it.
            foreach (OutputWindowPane pane in outputWindow.OutputWindowPanes) {
                if (pane.Name.Equals("SciOutput")) {
                    p = pane;
                }
            }
            if (p == null) {
                p = outputWindow.OutputWindowPanes.Add("SciOutput");
            }
            p.OutputString(msg+ "\n");
        }
        
        public static void Init(DTE dte)
        {
            // A null DTE throws NullReferenceException, and no model is registered.
            if (dte != null) {
                SciModelAccess.SetModel(new ClsModel(dte));
            } else {
                throw new System.NullReferenceException("DTE is null.");
            }
        }

        public SciProject AddProject(Project project)
        {
            // A project that is already registered returns its existing wrapper and records no
            // change.
            if (m_projects.Contains(project)) {
                return (SciProject)m_projects[project];
            }
            // A wrapper held by the reference manager is taken back first. Only when there is none
            // is a new wrapper built, along with its root namespaces.
            IDependencyProject clsProject = m_projectHelper.DetachProject(project);
            if (clsProject == null) {
                clsProject = new ClsProject(project);
                ((ClsProject)clsProject).CreateRootNamespaces();
            }
            m_projects.Add(project, clsProject);
            // The project is registered before its dependencies are built, and the Created change
            // is recorded last.
            m_projectHelper.BuildDependencies(clsProject);
            RecordProjectChange(clsProject, SciChangeKind.Created);
            return clsProject;
        }
        
        public void RemoveProject(Project project)
        {
            // An unregistered project is ignored.
            if (m_projects.Contains(project)) 
            {
                IDependencyProject clsProject = (IDependencyProject)m_projects[project];
                // The map entry goes first. The wrapper is deleted only when ReactivateProject
                // returns true, yet the Deleted change is recorded in both cases.
                m_projects.Remove(project);
                bool removed = m_projectHelper.ReactivateProject((SciProject)clsProject);
                if( removed ) {
                    clsProject.Delete();
                }
                RecordProjectChange(clsProject, SciChangeKind.Deleted);
            }
        }
        
        //Implementation of SciModel.FindProject
        public SciProject FindProject(Object project)
        {
            // Null gives null, an object that is not an EnvDTE.Project throws
            // NotSupportedException, and an unregistered project gives null.
            if (project == null)
            {
                return null;
            }
            if (!(project is Project))
            {
                throw new System.NotSupportedException("The project is not the EnvDTE.Project instance.");
            }
            else if (m_projects.Contains(project))
            {
                return (SciProject)m_projects[project];
            }
            else return null;
        }//FindProject

        public static ClsModel Instance 
        {
            get 
            {
                // The as-cast gives null when the registered model is not a ClsModel.
                return Model as ClsModel;
            }
        }
        
        public void ProjectItemChanged(ProjectItem pi) 
        {
            m_projectItemHelper.OnItemModified(pi);
        }
        
        public void ProjectFileChanged(Project containingProject, string fileQualifiedName) 
        {
            m_projectItemHelper.OnProjectChanged(containingProject, fileQualifiedName);
        }

        public void TextEditorEvents_LineChanged(TextPoint startPoint, TextPoint endPoint, int hint) {
            // Line changes are not forwarded while EditSuppression is active; the same check
            // guards item adds and removes.
            if (EditSuppression.IsSuppressed) {
                return;
            }
            m_projectItemHelper.OnTextPointChanged(startPoint, endPoint, hint);
        }
        
        public void ProjectItemsEvents_ItemAdded(ProjectItem projectItem) 
        {
            // Any exception from the handler is swallowed, so the code raising the event never
            // sees it. The rename, solution and reference handlers below do not catch.
            try {
                if (EditSuppression.IsSuppressed) {
                    return;
                }
                m_projectItemHelper.OnItemAdded(projectItem);
            } catch (System.Exception) {
            }
        }
        
        public void ProjectItemsEvents_ItemRemoved(ProjectItem projectItem) 
        {
            try {
                if (EditSuppression.IsSuppressed) {
                    return;
                }
                m_projectItemHelper.OnItemRemoved(projectItem);
            }
            catch (System.Exception) {
            }
        }
        
        public void ProjectItemsEvents_ItemRenamed(ProjectItem projectItem, string oldName) 
        {
            m_projectItemHelper.ReloadFile(projectItem, oldName);
        }
        
        public void SolutionEvents_AfterClosing() 
        {
            m_projectItemHelper.RefreshModel();
        }
        
        public void SolutionEvents_ProjectRemoved(Project project) 
        {
            m_projectItemHelper.OnProjectRemoved(project);
        }
        
        public void ProjectRenamed(Project project, string oldName) 
        {
            m_projectItemHelper.ClearProjectElements(project, oldName);
        }
        
        public void ReferenceAdded(Project project, Reference pReference) 
        {
            m_projectItemHelper.OnReferenceAdded(project, pReference);
        }
        
        public void ReferenceChanged(Project project, Reference pReference) 
        {
            // A changed reference is handled as a removal followed by an addition, in that order.
            m_projectItemHelper.OnReferenceRemoved(project, pReference);
            m_projectItemHelper.OnReferenceAdded(project, pReference);
        }
        
        public bool ReferenceRemoved(Project project, Reference pReference) 
        {
            // Returns whatever ValidateReference decides for the removed reference.
            return m_projectItemHelper.ValidateReference(project, pReference);
        }
        //Implementation of SciModelExt
        private SciFileListener m_fileChanged;
        public event SciFileListener fileChangeListener
        {
            // Synchronized add and remove accessors lock on the instance, so subscriptions from
            // several threads do not interleave.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                m_fileChanged += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                m_fileChanged -= value;
            }
        }

        public SciFile CreateFile(SciProject project, string fullName, string content)
        {
            return  ClsUtil.CreateProjectItem((ClsProject)project, fullName, content);
        }

        public void SetFileText(SciFile file, string newText)
        {
            ((ClsFile)file).ReplaceText2(newText);
        }

        public void EnableRenamer(bool enable) 
        {
            m_renamerEnabled = enable;
        }

        public void EnableDeleteInheritanceAndAssociationOnDeleteClass(bool enable) 
        {
            m_deleteInhAndAssocOnClassDelete = enable;
        }

        internal void NotifyFileChanged(ClsFile clsFile, SciFileChangeKind kind)
        {
            // The file's cache is cleared before listeners run, so they read current state. It is
            // cleared again afterwards, dropping anything cached while they ran.
            clsFile.InvalidateCache();
            
            if(m_fileChanged != null)
                m_fileChanged(clsFile, kind);
            
            clsFile.InvalidateCache();
        }

        internal void NotifyProjectItemChanged(ProjectItem projectItem)
        {
            // Items whose project is not registered, or whose file is not in that project's model,
            // are ignored.
            IDependencyProject clsProject = FindProject( projectItem.ContainingProject) as IDependencyProject;
            if (clsProject == null) {
                return;
            }
            String qualifiedFileName = ClsProject.GetFileName(projectItem);
            ClsFile clsFile = clsProject.FindFile( qualifiedFileName ) as ClsFile;
            if( clsFile == null ) {
                return; // file not found (i.e. not part of the model)
            }
            NotifyFileChanged(clsFile, SciFileChangeKind.FILE_CHANGED);
        }
        internal bool IsRenamerEnabled() 
        {
            return m_renamerEnabled;
        }
        internal bool IsDeleteInheritanceEnabled () 
        {
            return m_deleteInhAndAssocOnClassDelete;
        }
        internal ReferenceManager GetProjectGraph()
        {
            return m_projectHelper;
        }

        internal DTE GetDte()
        {
            return this.m_dte;
        }
        
        internal ClsFactory GetFactoryFor(string language) 
        {
            // Both factories are created together on first use and then kept. An unknown language
            // finds no key, and the Hashtable indexer returns null.
            if (this.m_factories == null) 
            {
                this.m_factories = new Hashtable();
                this.m_factories["csharp"] = new ClsFactory(this, "csharp");
                this.m_factories["vbnet"] = new ClsFactory(this, "vbnet");
            }
            return (ClsFactory)this.m_factories[language];
        }

        internal SciModel AsSciModel() 
        {
            return this;
        }

        public bool IsProjectLanguageSupported(Project project) 
        {
            // The DTE code-model language is mapped to the model's language name before the
            // support check.
            return AsSciModel().IsLanguageSupported(ClsUtil.getLanguage(project.CodeModel.Language));
        }

        #region SciModel Members

        private SciChangeHandler m_changed;
        public event SciChangeHandler Changed
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                m_changed += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                m_changed -= value;
            }
        }

        System.Collections.IEnumerable SciModel.Projects()
        {
            return m_projects.Values;
        }

        SciLanguageHelper SciModel.GetLanguageHelper(string language)
        {
            // A new helper is made on each call. "msil" gets a helper even though
            // IsLanguageSupported reports false for it, and any other language gets null.
            switch (language) 
            {
                case "csharp":
                    return new ClsLanguageHelper(this, language);
                case "vbnet":
                    return new VbNetLanguageHelper(this);
                case "msil":
                    return new StubLanguageHelper();
                default:
                    return null;
            }
        }
        
        void SciModel.FormatFile(SciFile sciFile)
        {
        }

        SciFactory SciModel.GetFactory(string language)
        {
            // Cached factories come from GetFactoryFor, and only the two supported languages reach
            // it.
            switch (language) 
            {
                case "csharp":
                case "vbnet":
                    return GetFactoryFor(language);
                default:
                    return null;
            }
        }
        
        SciGenericFactory SciModel.GetGenericFactory(string language) 
        {
            // Unlike GetFactory, a new generic factory is made on each call.
            switch (language) 
            {
                case "csharp":
                    return new ClsGenericFactory("csharp");
                case "vbnet":
                    return new ClsGenericFactory("vbnet");
                default:
                    return null;
            }
        }

        System.Collections.IEnumerable SciModel.Languages()
        {
            return null;
        }

        bool SciModel.IsLanguageSupported(string language)
        {
            switch (language) 
            {
                case "csharp":
                case "vbnet":
                    return true;
                default:
                    return false;
            }
        }

        void SciModel.CommitChanges() { }

        System.Collections.IEnumerable SciModel.GetDependencies(SciProject project)
        {
            return m_projectHelper.GetProjectDependencies(project);
        }

        System.Collections.IEnumerable SciModel.GetDependants(SciProject project)
        {
            return m_projectHelper.GetReferencingProjects(project);
        }

        void SciModel.Execute(SciBatch batch)
        {
            // A nested call throws before touching the flag, so the outer batch keeps running with
            // the flag still set.
            if (this.m_inExecute) 
            {
                throw new System.Exception("Illegal recursive call of the SciModel.Execute(SciBatch) method.");
            }
            this.m_inExecute = true;
            try 
            {
                batch.Invoke();
            }
            finally
            {
                // The flag is cleared before NotifyChanged, which would otherwise return at once.
                // Listeners are notified even when the batch throws, and that exception then
                // propagates.
                this.m_inExecute = false;
                NotifyChanged(); 
            }
        }
        
        void SciModel.FireChangeEvent()
        {
            NotifyChanged();
        }

        bool SciModel.IsBatchInProgress()
        {
            return this.m_inExecute;
        }

        public void SynchronizeSource() 
        {
            // Only wrappers that are ClsProject instances apply pending file changes; other values
            // are skipped.
            foreach (SciProject clsProject in m_projects.Values) 
            {
                ClsProject clsProject1 = clsProject as ClsProject;
                if (clsProject1 != null) 
                {
                    clsProject1.ApplyFileChanges();
                }
            }
        }

        #endregion

        #region Explicitly implemented interface CMA
        com.tormera.openapi.sci.SciFactory com.tormera.openapi.sci.SciModel.getFactory(string language)
        {
            return (com.tormera.openapi.sci.SciFactory) this.AsSciModel().GetFactory(language);
        }

        com.tormera.openapi.sci.SciGenericFactory com.tormera.openapi.sci.SciModel.getGenericFactory(string language)
        {
            return (com.tormera.openapi.sci.SciGenericFactory) this.AsSciModel().GetGenericFactory(language);
        }

        com.tormera.openapi.sci.SciLanguageHelper com.tormera.openapi.sci.SciModel.getLanguageHelper(string language)
        {
            return (com.tormera.openapi.sci.SciLanguageHelper) this.AsSciModel().GetLanguageHelper(language);
        }

        com.tormera.openapi.util.@enum.StringEnumeration com.tormera.openapi.sci.SciModel.languages()
        {
            return new StringEnumerationAdapter(this.AsSciModel().Languages());
        }

        bool com.tormera.openapi.sci.SciModel.isLanguageSupported(string language)
        {
            return this.AsSciModel().IsLanguageSupported(language);
        }

        void com.tormera.openapi.sci.SciModel.formatFile(com.tormera.openapi.sci.SciFile sciFile)
        {
            this.AsSciModel().FormatFile((Elrevia.SCI.SciFile)sciFile);
        }

        void com.tormera.openapi.sci.SciModel.commitChangedFiles()
        {
            this.AsSciModel().CommitChanges();
        }

        com.tormera.openapi.sci.SciProject com.tormera.openapi.sci.SciModel.getProject(object id, string language)
        {
            SciProject clsProject = null;
            EnvDTE.Project proj = id as EnvDTE.Project;
            // An id that is not an EnvDTE.Project gives null, and so does a registered project
            // whose language differs. For example, a "vbnet" project asked for with "csharp"
            // returns null.
            if(proj == null) {
                return null;
            }
            if(m_projects.Contains(proj)) {
                clsProject = (SciProject) m_projects[proj];
                if (!clsProject.Language.Equals(language)) {
                    clsProject = null;
                }
            }

            return (com.tormera.openapi.sci.SciProject) clsProject;
        }

        com.tormera.openapi.sci.delta.SciDeltaManager com.tormera.openapi.sci.SciModel.getDeltaManager()
        {
            // Created on first request and kept, so later calls return the same manager.
            if (m_deltaManager == null) {
                m_deltaManager = new DeltaManager(this);
            }
            return m_deltaManager;
        }

        com.tormera.openapi.sci.@enum.SciProjectEnumeration com.tormera.openapi.sci.SciModel.dependencies(com.tormera.openapi.sci.SciProject project)
        {
            return new SciProjectEnumerationAdapter(this.AsSciModel().GetDependencies((SciProject)project));
        }

        com.tormera.openapi.sci.@enum.SciProjectEnumeration com.tormera.openapi.sci.SciModel.dependants(com.tormera.openapi.sci.SciProject project)
        {
            return new SciProjectEnumerationAdapter(this.AsSciModel().GetDependants((SciProject)project));
        }

        com.tormera.openapi.sci.@enum.SciProjectEnumeration com.tormera.openapi.sci.SciModel.projects()
        {
            return new SciProjectEnumerationAdapter(this.AsSciModel().Projects());
        }

        #endregion Explicitly implemented interface CMA
        #region CMA helper methods
        /// <summary>
        /// Fires changed event if needed.
        /// </summary>
        internal void NotifyChanged() {
            // During a batch nothing fires. Execute calls this again once the batch ends, so all
            // changes recorded inside the batch are reported together.
            if (this.m_inExecute) {
                return;
            }
            // synchronize the model
            SynchronizeSource();
            // The list is taken before FlushChanges sets the field to null, so listeners still
            // receive the recorded changes. With none recorded, Changes creates an empty list, and
            // listeners are still called with it.
            ArrayList changes = this.Changes;
            FlushChanges();
            if (this.m_changed != null) {
                this.m_changed(changes);
            }
        }
        
        /// <summary>
        /// Appends to the pending list, creating the list if needed. The change is reported at the
        /// next NotifyChanged outside a batch.
        /// </summary>
        internal ClsProjectChange RecordProjectChange(IDependencyProject clsProject, SciChangeKind changeKind) {
            ClsProjectChange projChange = new ClsProjectChange(clsProject, changeKind);
            Changes.Add(projChange);
            return projChange;
        }

        private void FlushChanges() {
            this.m_changes = null;
            // Each project's own change record is reset too; the projects are read through the
            // registered Instance.
            foreach (IDependencyProject clsProject in Instance.AsSciModel().Projects()) {
                clsProject.ResetChanges();
            }
        }

        private ArrayList Changes 
        {
            get
            {
                // Created lazily, so the first recorded change or the first notification allocates
                // the list.
                if (this.m_changes == null) 
                {
                    return this.m_changes = new ArrayList();
                }
                return this.m_changes; 
            }
        }
        #endregion CMA helper methods
        internal void RemoveAllProjects() {
            // The keys are copied first because RemoveProject removes entries from m_projects, and
            // changing a Hashtable while enumerating its keys throws InvalidOperationException.
            ArrayList array = new ArrayList(m_projects.Keys);
            foreach (Project project in array) {
                RemoveProject(project);
            }
        }
    }
}
