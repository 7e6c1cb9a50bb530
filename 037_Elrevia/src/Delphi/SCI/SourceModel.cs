/*
 * Root of the Delphi source model and its SciModel entry point. The constructor publishes the
 * instance through the static Model property, which SourceProject and GetProjectFor depend on.
 * GetChildrenFor builds a fresh project list from the IDE's main project group, and Adopt stores a
 * list in _projects. Synchronize runs the inherited Update, reports added and deleted projects to
 * Changed handlers, and then lets each remaining project synchronize itself. Projects call back
 * into ProjectChanged to report element-level deltas. Factories and language helpers exist for the
 * "delphi" language only.
 */
using System.Collections;

using Elrevia.SCI;

using Elrevia.Studio.ToolsAPI;
using Elrevia.Studio.Interop;
using Elrevia.Studio.Delphi;

namespace Elrevia.Delphi.SCI{
    internal partial class SourceModel :
        SourceObject,
        SciModel
    {

        /// <summary>
        /// Holds the last constructed instance. It stays null until a SourceModel is created, and
        /// GetProjectFor returns null in that case.
        /// </summary>
        private static SourceModel _model = null;
        
        /// <summary>
        /// Static, so one helper is shared by every model instance, unlike the factory, which is
        /// created per instance.
        /// </summary>
        private static SciLanguageHelper _delphiHelper = null;
        
        
        private SciFactory _delphiFactory = null;

        private ArrayList _projects;
        
        private SciChangeHandler _changed;
        
        public static SourceModel Model{
            get{
                return _model;
            }
        }

        internal SourceModel() : base(null, null, null){
            _model = this;
        }
        
        internal override string UniqueName{
            get{
                return "$Model";
            }
        }
        
        internal override object Data{
            get{
                return null;
            }
            set{
            }
        }

        public static SourceProject GetProjectFor(DelphiProjectSymbolManager langProject){
            if(_model == null)
                return null;
            
            _model.Synchronize();
            _model.SynchronizeSource();
            
            foreach(SourceProject project in _model._projects){
                // Compared as object references so that any == overload on the symbol manager type
                // is bypassed; the first project wrapping the same manager is returned.
                if((object)(project.DelphiProject) == (object)langProject)
                        return project;
                }

            return null;
        }

        internal override IEnumerable GetChildren(){
            return _projects;
        }

        internal override IEnumerable GetChildrenFor(object data){
            ArrayList result = new ArrayList();
            
            // The data argument is not used: the list reflects the IDE's current main project
            // group and is empty when there is none.
            IOTAModuleServices moduleServices = ElreviaIDE.GetService(typeof(IOTAModuleServices)) as IOTAModuleServices;
                
            IOTAProjectGroup projectGroup = moduleServices.MainProjectGroup;
            
            if(projectGroup != null){
                try{
                    for(int i = 0; i < projectGroup.ProjectCount; i++){
                        IOTAProject project = projectGroup[i];
                        try{
                            // Projects that provide no DelphiProjectSymbolManager service are left
                            // out of the result.
                            DelphiProjectSymbolManager langProject = (DelphiProjectSymbolManager)project.GetService(typeof(DelphiProjectSymbolManager));
                            
                            if(langProject != null)
                                    result.Add(new SourceProject(langProject));
                        }
                        finally{
                            // Runs even when GetService throws, so the COM wrapper of each interop
                            // project is released after use.
                            if(project is IInteropModule){
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(project);
                            }
                        }
                    }
                }
                finally{
                    if(projectGroup is IInteropModule){
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(projectGroup);
                        
                        projectGroup = null;
                    }
                }
            }
            return result;
        }

        internal override void Adopt(IEnumerable children){
            // The cast requires an ArrayList, which is what GetChildrenFor returns.
            _projects = (ArrayList)children;
        }

        internal void Synchronize(){
            IList changed = new ArrayList();
                
            Update(null, changed, false);

            
            Hashtable changedProjects = new Hashtable();
            
            // Change records are built only when a handler is subscribed and Update reported at
            // least one change.
            if(_changed != null && changed.Count > 0){
                ArrayList changes = new ArrayList();
                
                foreach(SourceElementChange change in changed){
                    switch(change.kind){
                    case SciChangeKind.ChangeAdded:
                        // Marks a newly added project so that the loop below does not synchronize
                        // it in this pass. Deleted projects are reported but not marked.
                        changedProjects[change.element] = change.element;
                        break;
                    case SciChangeKind.ChangeDeleted:
                        break;
                    default:
                        // Any other change kind skips to the next record without creating a
                        // project change.
                        continue;
                    }
                    
                    SourceProjectChange projectChange = new SourceProjectChange(change.kind,
                        change.element as SciProject, null);

                    changes.Add(projectChange);
                }
                if(changes.Count > 0){
                    _changed(changes);
                }
            }
            
            // Each project not marked above runs its own Synchronize, which reports element
            // changes back through ProjectChanged.
            if(_projects != null){
                foreach(SourceProject project in _projects){
                    if(changedProjects[project] == null)
                            project.Synchronize(this);
                }
            }
        }
        
        internal void ProjectChanged(SourceProject project, IList changes){
            // All of one project's element changes reach handlers as a single ChangeChanged entry
            // whose SourceDelta wraps the list. An empty list raises nothing.
            if(_changed != null && changes.Count > 0){
                ArrayList projectChanges = new ArrayList();
                
                projectChanges.Add(new SourceProjectChange(
                    SciChangeKind.ChangeChanged, 
                    project,
                    new SourceDelta(changes)));

                _changed(projectChanges);
            }
        }
        
        public SciFactory GetFactory(string language){
            // Language names are compared exactly, so "Delphi" gets null. The factory is created
            // on the first request and reused afterwards.
            if(language == "delphi"){
                if(_delphiFactory == null)
                        _delphiFactory = new SourceFactoryDelphi();
                
                return _delphiFactory;
            }
            return null;
        }
        
        public SciGenericFactory GetGenericFactory(string language){
            return null;
        }
        
        public SciLanguageHelper GetLanguageHelper(string language){
            if(language != "delphi")
                return null;
            
            if(_delphiHelper == null)
                    _delphiHelper = new SourceLanguageHelperDelphi();
            
            return _delphiHelper;
        }
        
        public IEnumerable Languages(){
            return new string[] { "delphi" };
        }
        
        public bool IsLanguageSupported(string language){
            return language == "delphi";
        }
        
        public event SciChangeHandler Changed{
            // Synchronized locks the instance while a handler is added or removed, so concurrent
            // subscribers do not lose a handler.
            [System.Runtime.CompilerServices.MethodImpl(
                 System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add{
                _changed += value;
            }

            [System.Runtime.CompilerServices.MethodImpl(
                 System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove{
                _changed -= value;
            }
        }

        public IEnumerable GetDependencies(SciProject project){
            ArrayList result = new ArrayList();

            return result;
        }

        public IEnumerable Projects(){
            SynchronizeSource();
            
            return _projects;
        }

        public void FormatFile(SciFile sciFile){
        }
        
        public void CommitChanges(){
            if(_projects != null){
                foreach(SourceProject project in _projects){
                    // Every project commits its files first; Synchronize then picks up the
                    // resulting changes and raises events for them.
                    project.Commit();
                }
                Synchronize();
            }
        }
        
        
        /// <summary>
        /// Callers going through the SciModel interface receive this empty result rather than the
        /// public GetDependencies.
        /// </summary>
        IEnumerable SciModel.GetDependencies(SciProject project){
            return Stubs.EmptyEnum;
        }

        IEnumerable SciModel.GetDependants(SciProject project){
            return Stubs.EmptyEnum;
        }
            
        void SciModel.SynchronizeSource(){
        }

        void SciModel.FireChangeEvent(){
            // Gives the model an empty project list to start from before Synchronize runs.
            if(_projects == null)
                    _projects = new ArrayList();
            
            Synchronize();
        }

        void SciModel.Execute(SciBatch batch){
        }
        
        bool SciModel.IsBatchInProgress(){
            return false;
        }
    }
}
