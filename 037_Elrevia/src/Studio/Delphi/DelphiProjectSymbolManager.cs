namespace Elrevia.Studio.Delphi
{
    using System;
    using System.Globalization;
    using System.CodeDom.Compiler;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Windows.Forms;
    using Elrevia.Delphi;
    using Elrevia.Studio.Interop;
    using Elrevia.Studio.ToolsAPI;
    using Elrevia.Studio.Languages;
    using Elrevia.Studio.Refactoring;
    using Elrevia.Studio.Host;
    using IMessageReporter = Elrevia.Studio.IMessageReporter;
    using ISourceProvider = Elrevia.Studio.ISourceProvider;
    using Location = Elrevia.Studio.Location;
    
    /// <summary>
    /// There is one instance per project, or a project-less instance that borrows the active
    /// project while it updates. It registers itself as three services on its project, so other
    /// managers and tools can fetch it with GetService on that project.
    /// </summary>
    public class DelphiProjectSymbolManager: ICompileInformation, IProjectInformation, ISourceRecorder, Elrevia.Studio.Languages.IProject, IMessageReporter, Elrevia.Studio.Languages.IErrors, IDisposable, IOffsetRetriever, ISourceProviderCreator, Elrevia.Studio.Delphi.STAPI.IProjectParseManager
    {
        /// <summary>
        /// Holds FileInfo objects. A FileInfo's position in this list is the file marker that the
        /// scanner, the message reporter and CompiledNode.fileMarker use to name a file. Entries
        /// are appended by GetFileInfoIndex and removed by ClearFileInfo.
        /// </summary>
        ArrayList openedFiles = new ArrayList();

        /// <summary>
        /// Holds the names of units whose nodes in files were found on the search path rather than
        /// listed as project modules. UpdateProject uses it to avoid dropping those nodes as
        /// obsolete.
        /// </summary>
        System.Collections.Generic.HashSet<string> searchPathFiles;

        /// <summary>
        /// Keeps, for one file, the start offset of each line recorded by the scanner, plus the
        /// errors and warnings reported against that file. Offsets are turned into 1-based line and
        /// column values.
        /// </summary>
        private class FileInfo
        {
            public string  filename;
            /// <summary>
            /// Start offsets of lines in ascending order; offsets[0] is always 0 once allocated,
            /// and only the first count entries are valid.
            /// </summary>
            public int[] offsets;
            /// <summary>
            /// Number of valid entries in offsets. It is zero while offsets is null.
            /// </summary>
            private int count = 0;
            private ArrayList errors;
            private ArrayList warnings;
            
            public FileInfo(string name)
            {
                filename = name;
                
            }
            
            /// <summary>
            /// Resets the file to its unparsed state. Line offsets and both message lists are
            /// dropped together, because error locations were computed from those offsets.
            /// </summary>
            public void ClearOffsets()
            {
                offsets = null;
                count = 0;
                errors = null;
                warnings = null;
            }
            public void RecordLine(int offset)
            {
                if(offsets == null)
                {
                    offsets = new int[256];
                    offsets[count++] = 0;
                }
                else if(count >= offsets.Length)
                {
                    int[] newOffsets = new int[count*2];
                    Array.Copy(offsets, 0, newOffsets, 0, count);
                    offsets = newOffsets;
                }
                
                if(offsets[count-1] >= offset)
                {
                    //	we are re-parsing this unit.
                    count = GetOffsetsIndex(offset);
                    
                }
                offsets[count++] = offset;
            }
            /// <summary>
            /// One shared zero-length array, returned by GetErrors when the file has no messages at
            /// all.
            /// </summary>
            static Error[] emptyErrors = new Error[0];

            /// <summary>
            /// Adds an error unless one is already recorded at the same start line and column. The
            /// position comes from the recorded line offsets, so those lines must already be
            /// recorded when this is called.
            /// </summary>
            public void RecordError(string errorMessage, int start, int end)
            {
                Location startLocation = this.LocationFromOffset(start);

                if (errors == null) errors = new ArrayList();
                else {
                    // Scans from the newest error backward and stops at the first one that starts
                    // on an earlier line. Only recent errors on the same or later lines are
                    // checked for a duplicate position.
                    for (int i = errors.Count-1; i >= 0; i--) {
                        Error e = (Error)errors[i];
                        if (e.Start.Line == startLocation.Line && e.Start.Column == startLocation.Column) {
                            return;
                        } else if (e.Start.Line < startLocation.Line)
                            break;
                    }
                }

                // The start and end offsets are both converted here. The stored error holds line
                // and column values, not raw offsets.
                Error error = new Error();
                Location endLocation = this.LocationFromOffset(end);
                error.Text = errorMessage;
                error.Start.Line = startLocation.Line;
                error.Start.Column = startLocation.Column;
                error.Stop.Line = endLocation.Line;
                error.Stop.Column = endLocation.Column;
                errors.Add(error);
            }

            /// <summary>
            /// Works like RecordError but fills the separate warnings list, with the same duplicate
            /// check by start position.
            /// </summary>
            public void RecordWarning(string warningMessage, int start, int end)
            {
                Location startLocation = this.LocationFromOffset(start);
                if (warnings == null) warnings = new ArrayList();
                else {
                    for (int i = warnings.Count-1; i >= 0; i--) {
                        Error e = (Error)warnings[i];
                        if (e.Start.Line == startLocation.Line && e.Start.Column == startLocation.Column) {
                            return;
                        } else if (e.Start.Line < startLocation.Line)
                            break;
                    }
                }
                Error warning = new Error();
                Location endLocation = this.LocationFromOffset(end);
                warning.Text = warningMessage;
                warning.Start.Line = startLocation.Line;
                warning.Start.Column = startLocation.Column;
                warning.Stop.Line = endLocation.Line;
                warning.Stop.Column = endLocation.Column;
                warnings.Add(warning);
            }

            public bool HasErrors() { return errors!=null && errors.Count > 0; }

            public bool HasWarnings() { return warnings!=null && warnings.Count > 0; }

            /// <summary>
            /// Returns errors followed by warnings in a single array. Example: 2 errors and 1
            /// warning give a 3-element array with the warning at index 2.
            /// </summary>
            public Error[] GetErrors()
            {
                // Neither list has been created yet, so the shared empty array is returned instead
                // of a new one.
                if (errors == null && warnings == null) return emptyErrors;
                int errorsLen = errors != null ? errors.Count : 0;
                int warningsLen = warnings != null ? warnings.Count : 0;
                Error[] results = new Error[errorsLen + warningsLen];
                if (errors != null) {
                    errors.CopyTo(results, 0);
                } if (warnings != null) {
                    warnings.CopyTo(results, errorsLen);
                }
                return results;
            }
            
            //	binary search algorithm to find last offset on line or exact match.
            private int GetOffsetsIndex(int offset)
            {
                // Binary search over the first count offsets for the last line whose start is at
                // or before offset. Example: offsets [0,15,40], offset 20: mid 1 (15<=20) sets
                // start 1, mid 2 (40>20) sets end 2, and 15<=20 returns 1. It returns -1 when
                // count is 0 or when offset is below offsets[0].
                int start = 0;
                int end = count;
                
                while(start != end)
                {
                    int mid = start + (end-start)/2;
                
                    if(offsets[mid] > offset)
                        end = mid;
                    else
                        start = mid;
                        
                    if(start + 1 == end)
                    {
                        if(offsets[start] <= offset)
                            return start;
                        else
                            break;
                    }
                }
                return -1;
            }

            
            public Location LocationFromOffset(int offset)
            {
                Location loc;
                loc.Filename = filename;
                int index = GetOffsetsIndex(offset);
                loc.Line = index + 1;
                
                if(offsets != null)
                    loc.Column = offset - offsets[index] + 1;
                else
                    loc.Column = 1;
                    
                return loc;
            }
            /// <summary>
            /// Like LocationFromOffset, but also returns the bounds of the line. lineStart is the
            /// start of the line that holds offset. lineEnd is the start of the next recorded line,
            /// or 0 when this is the last recorded line.
            /// </summary>
            public Location LineAtOffset(int offset, out int lineStart, out int lineEnd)
            {
                Location loc;
                loc.Filename = filename;
                int index = GetOffsetsIndex(offset);
                loc.Line = index + 1;
                
                if(offsets != null)
                {
                    loc.Column = offset - offsets[index] + 1;
                    lineStart = offsets[index];
                    index++;
                    // Example: offsets [0,15,40] with count 3. Offset 20 gives lineStart 15 and
                    // lineEnd 40; offset 45 gives lineStart 40 and lineEnd 0.
                    if(index < count)
                        lineEnd = offsets[index];
                    else
                        lineEnd = 0;
                }
                else
                {
                    loc.Column = 1;
                    lineStart = 0;
                    lineEnd = 0;
                }
                    
                return loc;
            }
        }

        /// <summary>
        /// Selects how RealInternalParserGoal parses a file. Full parses the whole unit from offset
        /// 0. Interface stops after the interface part and saves the scanner state. Implementation
        /// resumes from that saved state.
        /// </summary>
        private enum ParseType
        {
            Full = 0,
            Interface = 1,
            Implementation = 2
        }
        
        //
        //	file state and contents
        //
        Hashtable files;

        /// <summary>
        /// Project file names, with the main editor file first and then each Delphi module.
        /// UpdateProject rebuilds this list; FileList returns it.
        /// </summary>
        ArrayList fileNameList;

        /// <summary>
        /// Maps unit name to CompilerUnitType for units the compiler supplies, including the
        /// implicit System and SysInit units. It is case-insensitive, like files.
        /// </summary>
        Hashtable compilerUnits;
        
        /// <summary>
        /// Case-insensitive invariant comparer used by every NewHashTable, so "SysUtils" and
        /// "sysutils" name the same unit and the same define.
        /// </summary>
        static StringComparer provider = StringComparer.InvariantCultureIgnoreCase;

        /// <summary>
        /// Incremented when the project is modified, when a file is invalidated, and when
        /// UpdateProject finds changed modules or options. Callers read it through SerialNumber to
        /// detect that cached results are stale.
        /// </summary>
        int serialNumber;
        /// <summary>
        /// Set by project events, SetModified and invalidations; UpdateProject does its work only
        /// while it is true.
        /// </summary>
        bool modified;
        /// <summary>
        /// Set together with modified and by environment option changes; UpdateOptionsLocked
        /// refetches compiler options only while it is true.
        /// </summary>
        bool optionsModified;

        Elrevia.Studio.ToolsAPI.IOTAProjectGroup group;
        Elrevia.Studio.ToolsAPI.IOTAProject project;
        string projectFileName = null;

        /// <summary>
        /// True only while UpdateProject runs its project branch. InternalInvalidateFile reads it
        /// to keep modified set when an invalidation arrives during an update.
        /// </summary>
        bool updatingProject;
        /// <summary>
        /// Library path from the IDE environment options for the project's personality. A change
        /// counts as a project change in UpdateProject.
        /// </summary>
        string libPath;
        string searchPath;
        /// <summary>
        /// Full paths of existing directories built from searchPath and libPath by
        /// UpdateCompilerSearchPath. It is null when no entry exists.
        /// </summary>
        List<string> compilerSearchPath;
        /// <summary>
        /// Namespace prefixes split from DCC_NameSpace. They are tried as "prefix.Unit" when
        /// resolving a unit name, and the same list is also handed to Parser.NamespacePrefixes.
        /// </summary>
        ArrayList namespacePrefixes;
        /// <summary>
        /// Raw DCC_NameSpace value last parsed. UpdateProject compares it with the current option
        /// to decide whether to rebuild namespacePrefixes.
        /// </summary>
        string namespacePrefixLine;
        NodesHelper nodesHelper;
        /// <summary>
        /// Case-insensitive set of active conditional defines. Each parse gets a clone, so
        /// directives inside one file do not change this table.
        /// </summary>
        Hashtable definesHash;
        /// <summary>
        /// Raw DCC_Define value last read. UpdateProject compares it with the current option.
        /// </summary>
        string defines;
        /// <summary>
        /// Directory path mapped to the file names in that directory. It is cleared at the start of
        /// each ParserGoal, so one parse lists a directory at most once.
        /// </summary>
        Dictionary<string, HashSet<string>> directoryListCache;
        /// <summary>
        /// Managers of projects this project depends on, including their own required projects,
        /// filled by UpdateRequiredProjects.
        /// </summary>
        ArrayList requiredProjects;

        //	cached compilerUnits
        //
        static SystemUnit dccilSystemUnit;      //	dccil
        /// <summary>
        /// The four implicit units are static, so every manager shares them. EnsureImplicitUnits
        /// points each at the calling manager's compile info before use.
        /// </summary>
        static SystemUnit dcc32SystemUnit;      //	dcc
        static CompilerUnitType mscorlibSystemUnit;     //	dccil
        static CompilerUnitType sysInitUnit;            //	dcc
        /// <summary>
        /// The system unit this manager hands out. It is chosen from the shared statics by
        /// EnsureImplicitUnits and is null until then.
        /// </summary>
        SystemUnit systemUnit;                  //	customSystemUnit
        

        /// <summary>
        /// Fixed at construction from the personality. It selects the .NET or native branch in type
        /// setup, defines, implicit units and compiler creation.
        /// </summary>
        bool isDelphiDotNet;
        string projectPersonality;

        DelphiProjectRefactoringManager refactoringManager;

        /// <summary>
        /// Read once from the environment. When it names an existing directory, each full or
        /// implementation parse writes a node dump file there.
        /// </summary>
        string ASTDebugPath;

        CompilerFactory compFactory;

        /// <summary>
        /// Sets up the empty tables, works out the personality, subscribes to project or group
        /// events and to environment option changes, and registers this manager both in the static
        /// list and as project services.
        /// </summary>
        public DelphiProjectSymbolManager(Elrevia.Studio.ToolsAPI.IOTAProject project, CompilerFactory compFactory)
        {
            this.project = project;
            this.compFactory = compFactory;

            // files maps unit name (the file name without extension) to CompiledNode and is
            // case-insensitive through provider.
            files = NewHashTable();

            searchPathFiles = new System.Collections.Generic.HashSet<string>(StringComparer.InvariantCultureIgnoreCase);

            fileNameList = new ArrayList();

            compilerUnits = NewHashTable();

            // The environment variable is read only here, so changing it later has no effect on
            // this instance.
            ASTDebugPath = Environment.GetEnvironmentVariable("AST_DEBUG_PATH");

            // Without its own project, the manager reads the personality from the IDE's active
            // project. It listens to the main group's Closed event instead of project events.
            if(project == null)
            {
                IOTAModuleServices modules = (IOTAModuleServices)ElreviaIDE.GetService(typeof(IOTAModuleServices));
                
                if(modules != null)
                {
                    group = modules.MainProjectGroup;
                    
                    IOTAProject proj = modules.ActiveProject;
                    try
                    {
                        if(proj != null)
                        {
                            projectPersonality = proj.Personality;
                        }
                    }
                    finally
                    {
                        // The active project is released in finally, because the manager does not
                        // keep it; only its personality string is stored.
                        if (proj != null && proj is IInteropModule)
                        {
                            Marshal.ReleaseComObject(proj);
                            proj = null;
                        }
                    }
                }
            }
            
            // Must run after group is set, since with no project it subscribes to the group's
            // Closed event.
            AddProjectEvents();

            if (project != null)
                projectPersonality = project.Personality;

            // Personality comparison decides the platform family for the manager's whole life; it
            // is not re-read later.
            isDelphiDotNet = projectPersonality == OTAIDEPersonalities.sDelphiDotNetPersonality;

            // Both flags start set, so the first UpdateProject and UpdateOptions calls do a full
            // load.
            modified = true;
            optionsModified = true;

            // Refactoring support exists only for a manager with its own project. The methods that
            // use it check for null first.
            if (project != null)
                refactoringManager = new DelphiProjectRefactoringManager(this, project);

            if (InteropHostApplication.HostApplication != null)
                InteropHostApplication.HostApplication.EnvironmentOptionsChanged += this.OnEnvOptionsChanged;

            // A weak reference lets InvalidateFile reach every live manager without keeping a
            // closed project's manager alive.
            projectSymbolManagers.Add(new WeakReference(this));

            // Runs last, so other code can fetch this manager from the project only after it is
            // fully built.
            AddServices();
        }

        /// <summary>
        /// Forces UpdateProject and UpdateOptionsLocked to reload on their next call.
        /// </summary>
        internal void SetModified()
        {
            modified = true;
            optionsModified = true;
        }

        /// <summary>
        /// Handles environment option changes. The compiler-unit reset and error invalidation are
        /// skipped during a background compile, while optionsModified is still set in every case.
        /// </summary>
        void OnEnvOptionsChanged(object s, EventArgs a)
        {
            // A unit whose compiler request was made but did not produce a valid unit gets its
            // request flag cleared, so it is requested again under the new options.
            if (!Compiler.IsBackgroundCompileActive()) {
                foreach(CompilerUnitType cunit in compilerUnits.Values) {
                    if (cunit.CompilerRequestMade && !cunit.Valid) {
                        cunit.CompilerRequestMade = false;
                    }
                }
                // Compiled source units with recorded errors, or with no FileInfo, become invalid,
                // so they are reparsed with the new options.
                this.InvalidateCompiledUnitsWithErrors();
            }
            optionsModified = true;
        }
        
        public bool IsDelphiDotNet
        {
            get {
                return isDelphiDotNet;
            }
        }
        
        /// <summary>
        /// Subscribes either to the project's Modified and Closed events, or to the group's Closed
        /// event when there is no project. ClearProjectReferences undoes exactly the same choice.
        /// </summary>
        void AddProjectEvents()
        {
            if(project != null)
            {
                project.Modified += this.OnProjectModified;
                project.Closed += this.OnProjectClosed;
            }
            else if(group != null)
            {
                group.Closed += this.OnProjectClosed;
            }
        }
        
        /// <summary>
        /// Unsubscribes and drops the reference that AddProjectEvents used. After this, project is
        /// null, so later code takes the project-less paths.
        /// </summary>
        void ClearProjectReferences()
        {
            if(project != null)
            {
                project.Modified -= this.OnProjectModified;
                project.Closed -= this.OnProjectClosed;
                project = null;
            }
            else if(group != null)
            {
                group.Closed -= this.OnProjectClosed;
                group = null;
            }
        }

        /// <summary>
        /// Must run before ClearProjectReferences in Dispose, because it needs project to remove
        /// the three services registered by AddServices.
        /// </summary>
        void RemoveServices()
        {
            if(project != null)
            {
                project.RemoveService(typeof(DelphiProjectSymbolManager));
                project.RemoveService(typeof(Elrevia.Studio.Languages.IProject));
                project.RemoveService(typeof(Elrevia.Studio.Delphi.STAPI.IProjectParseManager));
            }
        }
        
        /// <summary>
        /// Other managers find this one through these services, in RemoveProjectsThatRequireThis,
        /// HashProjectNames, UpdateOptionsLocked and UpdateRequiredProjects.
        /// </summary>
        void AddServices()
        {
            if(project != null)
            {
                project.AddService(typeof(DelphiProjectSymbolManager), this);
                project.AddService(typeof(Elrevia.Studio.Languages.IProject), this);
                project.AddService(typeof(Elrevia.Studio.Delphi.STAPI.IProjectParseManager), this);
            }
        }
        
        /// <summary>
        /// Stops any parse in progress and clears the refactoring and find-references views before
        /// disposing, so nothing keeps using nodes that Dispose frees.
        /// </summary>
        void OnProjectClosed(object s, EventArgs a)
        {
            Elrevia.Delphi.Parser.StopParse();
            
            IRefactoringUserInterface refui = (IRefactoringUserInterface)ElreviaIDE.GetService(typeof(IRefactoringUserInterface) );
            if (refui != null)
                refui.ClearChildren(null);

            IFindReferenceUserInterface fref = (IFindReferenceUserInterface)ElreviaIDE.GetService(typeof(IFindReferenceUserInterface) );
            if (fref != null)
                fref.ClearChildren(null);
            Dispose();
        }
        
        /// <summary>
        /// Tears down in dependency order. It unregisters from the static list and from the
        /// project's services while project is still set, then drops events, refactoring, compiled
        /// nodes, system and compiler units and file infos, and finally tells other managers to
        /// forget this one.
        /// </summary>
        public void Dispose()
        {
            // Removes only the first weak reference pointing at this manager and then stops, so
            // the list is not changed during further iteration.
            foreach (WeakReference wr in projectSymbolManagers) {
                if (wr.IsAlive && wr.Target == this) {
                    projectSymbolManagers.Remove(wr);
                    break;
                }
            }
            // A temporary file manager that still points at this instance is detached so it does
            // not reach a disposed manager.
            if (DelphiFileSymbolManager.temporaryManager == this)
                DelphiFileSymbolManager.temporaryManager = null;
            // Frees the compiler state this manager created, before project and the compiler cache
            // are cleared.
            ClearCompStat();
            // Uses project, which ClearProjectReferences sets to null on the next line, so the
            // order matters.
            RemoveServices();
            ClearProjectReferences();
            ClearRefactoringManager();
            // Disposes every CompiledNode and nulls files. InternalInvalidateFile treats a null
            // files table as a disposed manager and returns.
            ClearCompiledFiles();
            FreeSystemUnits();
            ClearCompilerUnits();
            ClearOpenedFiles();
            StringNameHash.ClearHashes();
            openedFiles = null;
            requiredProjects = null;
            files = null;
            searchPathFiles = null;
            fileNameList = null;
            compCache = null;
            namespacePrefixes = null;
            nodesHelper = null;
            if (InteropHostApplication.HostApplication != null)
                InteropHostApplication.HostApplication.EnvironmentOptionsChanged -= this.OnEnvOptionsChanged;
            // Remove references to this project from requiredProjects of all open projects:
            RemoveProjectsThatRequireThis();
        }

        /// <summary>
        /// Called by a manager being disposed, so this one no longer searches that project's units.
        /// </summary>
        void ProjectClosed(DelphiProjectSymbolManager closee)
        {
            if (requiredProjects != null)
                requiredProjects.Remove(closee);
        }

        /// <summary>
        /// Walks every project in the main group and asks each project's manager to drop this one
        /// from its required list.
        /// </summary>
        void RemoveProjectsThatRequireThis()
        {
            IOTAModuleServices moduleService = (IOTAModuleServices)ElreviaIDE.GetService(typeof(IOTAModuleServices));
            IOTAProjectGroup group = moduleService.MainProjectGroup;
            try
            {
                if (group == null) return;
                for (int index = 0; index < group.ProjectCount; index++)
                {
                    IOTAProject p = group[index];
                    try
                    {
                        DelphiProjectSymbolManager mgr = (DelphiProjectSymbolManager)p.GetService(typeof(DelphiProjectSymbolManager));
                        if (mgr != null && mgr != this)
                            mgr.ProjectClosed(this);
                    }
                    finally
                    {
                        // Each project wrapper fetched from the group is released right after use,
                        // whether or not the call succeeded.
                        if (p is IInteropModule)
                            Marshal.ReleaseComObject(p);
                    }
                }
            }
            finally
            {
                if (group != null && group is IInteropModule)
                {
                    Marshal.ReleaseComObject(group);
                    group = null;
                }
            }
        }

        /// <summary>
        /// Clears every FileInfo and drops the list. Any later use of openedFiles on this instance
        /// is after disposal.
        /// </summary>
        void ClearOpenedFiles()
        {
            if(openedFiles != null)
            {
                foreach(FileInfo info in openedFiles)
                    info.ClearOffsets();
                    
                openedFiles = null;
            }
        }
        
        /// <summary>
        /// Forgets the line offsets and messages of one file and removes its FileInfo.
        /// </summary>
        void ClearFileInfo(string filename)
        {
            FileInfo info = GetFileInfo(filename);
            if(info != null)
            {
                info.ClearOffsets();
                // Removing an entry moves each later FileInfo down one position.
                // RealInternalParserGoal compares a node's fileMarker with the current index and
                // invalidates the node when they differ.
                openedFiles.Remove(info);
            }
        }

        /// <summary>
        /// Empties this manager's compiler unit table. Each unit drops its compiler symbol, and the
        /// unit's compile info is cleared only when it points at this manager.
        /// </summary>
        void ClearCompilerUnits()
        {
            if(compilerUnits != null)
            {
                // The implicit System and SysInit entries are removed first, so the loop below
                // handles only the remaining units.
                systemUnit = null;
                DropSystemUnits();
                ClearCompileInfo(dccilSystemUnit);
                ClearCompileInfo(dcc32SystemUnit);
                ClearCompileInfo(mscorlibSystemUnit);
                ClearCompileInfo(sysInitUnit);

                // Every remaining unit drops its native compiler symbol before the table is
                // cleared and set to null.
                foreach(CompilerUnitType cUnit in compilerUnits.Values)
                {
                    cUnit.DropCompilerSymbol();
                    ClearCompileInfo(cUnit);
                }

                compilerUnits.Clear();
                compilerUnits = null;
            }
        }
        
        /// <summary>
        /// Disposes the four shared static implicit units and nulls them. Every manager gets fresh
        /// ones from EnsureImplicitUnits on next use.
        /// </summary>
        void FreeSystemUnits()
        {
            systemUnit = null;
            if(dccilSystemUnit != null)
            {
                dccilSystemUnit.Dispose();
                dccilSystemUnit = null;
            }
            if(dcc32SystemUnit != null)
            {
                dcc32SystemUnit.Dispose();
                dcc32SystemUnit = null;
            }
            if(mscorlibSystemUnit != null)
            {
                mscorlibSystemUnit.Dispose();
                mscorlibSystemUnit = null;
            }
            if(sysInitUnit != null)
            {
                sysInitUnit.Dispose();
                sysInitUnit = null;
            }
            // With the statics now null, the System and SysInit entries in this table are removed,
            // so a disposed unit is not served from compilerUnits.
            DropInvalidSystemUnits();
        }

        /// <summary>
        /// Detaches a unit only when its compile info is this manager. A shared unit already
        /// re-pointed at another manager is left alone.
        /// </summary>
        void ClearCompileInfo(CompilerUnitType compUnit)
        {
            if (compUnit != null && compUnit.CompileInfo == this)
                compUnit.SetCompileInfo(null);
        }

        /// <summary>
        /// Disposes every compiled node, then clears files and the search-path set.
        /// </summary>
        void ClearCompiledFiles()
        {
            this.searchPathFiles = null;
            if(files != null)
            {
                foreach(CompiledNode node in files.Values)
                {
                    node.Dispose();
                }
                files.Clear();
                files = null;
            }
        }
        
        /// <summary>
        /// Disposes and drops the refactoring manager, if one was created for a project.
        /// </summary>
        void ClearRefactoringManager()
        {
            if (refactoringManager != null) {
                refactoringManager.Dispose();
                refactoringManager = null;
            }
        }
        
        public Elrevia.Studio.ToolsAPI.IOTAProject Project
        {
            get
            {
                return project;
            }
        }



        //
        //	System Unit stuff
        //
        SystemUnit CreateSystemUnit(string systemUnitName)
        {
            // Builds the pre-declared types, constants and procedures of a system unit. Types must
            // be entered before the types built from them, such as StdChar before ShortString and
            // PAnsiChar.
            SystemUnit unit = new SystemUnit(this, systemUnitName);

            unit.EnterStdType("Boolean", unit.StdBool);
            
            // The platform comes from the compiler instance, so creating a system unit may create
            // the compiler.
            string platform = CompilerInstance.Platform;
            
            // Platforms in this first group get underscore-prefixed names for AnsiChar,
            // ShortString, OpenString, PAnsiChar, WideString and AnsiString, while the other
            // platforms get the plain names.
            bool isWin32 = platform == "WinNX32" || platform == "WinIoT32";
            // Platforms in this group enter Extended as a double-sized real; other native
            // platforms enter Extended as StdReal.
            bool isWin64 = platform == "Win64" || platform == "Android" || platform == "Android64"
                        || platform == "iOSDevice32" || platform == "iOSDevice64" || platform == "iOSSimARM64";
            
            if (isWin32)
                unit.EnterStdType("_AnsiChar", unit.StdChar);
            else
                unit.EnterStdType("AnsiChar", unit.StdChar);

            unit.EnterStdType("Char", unit.StdWChar);
            unit.EnterStdTypeAlias("WideChar", unit.StdWChar);

            unit.EnterStdType("Shortint", unit.StdShort);
            unit.EnterStdType("Smallint", unit.StdInt);
            unit.EnterStdType("Integer", unit.StdLong);
            unit.EnterStdType("Byte", unit.StdByte);
            unit.EnterStdType("Word", unit.StdWord);
            unit.EnterStdType("Pointer", unit.StdPointer);
            unit.EnterStdTypeAlias("Longint", unit.StdLong);
            unit.EnterStdType("Cardinal", unit.StdULong);
            unit.EnterStdTypeAlias("LongWord", unit.StdULong);
            unit.EnterStdType("Int64", unit.StdInt64);
            unit.EnterStdType("UInt64", unit.StdUInt64);
            unit.EnterStdType("NativeInt", unit.StdNativeInt);
            unit.EnterStdType("NativeUInt", unit.StdNativeUInt);
            // Single is entered the same way on every platform. The remaining real types depend on
            // the branch below.
            unit.EnterRealType("Single", RealSubType.RST_SINGLE, 0);

            // On .NET only Double and its Real alias exist. Real48, Extended80, Comp and Currency
            // are entered only on native targets.
            if (isDelphiDotNet)
            {
                unit.EnterStdType("Double", unit.StdReal);
                unit.EnterStdTypeAlias("Real", unit.StdReal);
            }
            else if (isWin64)
            {
                unit.EnterRealType("Real48", RealSubType.RST_REAL, 0);
                unit.EnterRealType("Extended80", RealSubType.RST_EXTENDED, 0);
                unit.EnterRealType("Extended", RealSubType.RST_DOUBLE, 0);
                unit.EnterRealType("Double", RealSubType.RST_DOUBLE, 0);
                unit.EnterRealType("Real", RealSubType.RST_DOUBLE, 0);
                unit.EnterRealType("Comp", RealSubType.RST_COMP, 0);
                unit.EnterRealType("Currency", RealSubType.RST_COMP, 1);
            }
            else
            {
                unit.EnterRealType("Real48", RealSubType.RST_REAL, 0);
                unit.EnterRealType("Extended80", RealSubType.RST_EXTENDED, 0);
                unit.EnterStdType("Extended", unit.StdReal);
                unit.EnterRealType("Double", RealSubType.RST_DOUBLE, 0);
                unit.EnterRealType("Real", RealSubType.RST_DOUBLE, 0);
                unit.EnterRealType("Comp", RealSubType.RST_COMP, 0);
                unit.EnterRealType("Currency", RealSubType.RST_COMP, 1);
            }
            // On .NET, string types get the imported CLR Array type as a base; on native targets
            // objType stays null.
            ObjectType objType = null;

            if(isDelphiDotNet)
            {
                // ImportCLRType reads mscorlibSystemUnit, so on .NET that unit must exist before
                // this method runs. EnsureImplicitUnits creates it first for this reason.
                objType = ImportCLRType("Array");
            }

            SymType type = ArrayType.NewStringType(256, unit.StdChar, unit.StdByte, objType);
                    
            // The 256 passed above is the length argument used for the short string type entered
            // here.
            if (isWin32)
            {
                unit.EnterStdType("_ShortString", type);
                unit.EnterStdType("_OpenString", ArrayType.NewOpenString(unit.StdChar, unit.StdLong, objType));
            }
            else
            {
                unit.EnterStdType("ShortString", type);
                unit.EnterStdType("OpenString", ArrayType.NewOpenString(unit.StdChar, unit.StdLong, objType));
            }
            
            // File and Text types are entered only for native targets.
            if(!isDelphiDotNet)
            {
                unit.EnterStdType("file", new FileType(SymType.VoidType));
                type = new FileType(unit.StdChar);
                unit.EnterStdType("Text", type);
                unit.EnterStdTypeAlias("TextFile", type);
            }

            // PChar is an alias of PWideChar in both branches; only the name of the AnsiChar
            // pointer differs.
            if (isWin32)
            {
                type = new PointerType(unit.StdChar);
                unit.EnterStdType("_PAnsiChar", type);
                type = new PointerType(unit.StdWChar);
                unit.EnterStdType("PWideChar", type);
                unit.EnterStdTypeAlias("PChar", type);
            }
            else
            {
                type = new PointerType(unit.StdChar);
                unit.EnterStdType("PAnsiChar", type);
                type = new PointerType(unit.StdWChar);
                unit.EnterStdType("PWideChar", type);
                unit.EnterStdTypeAlias("PChar", type);
            }
            // The three boolean variants differ only in the range bits passed to OrdType.
            unit.EnterStdType("ByteBool", new OrdType(TypeForm.TF_BOOL, 0, 1, (RangeBits)0xFF));
            unit.EnterStdType("WordBool", new OrdType(TypeForm.TF_BOOL, 0, 1, (RangeBits)0xFC));
            unit.EnterStdType("LongBool", new OrdType(TypeForm.TF_BOOL, 0, 1, RangeBits.R_LONGRANGE));

            // On .NET, string is the TF_WSTRING form and becomes StdString. AnsiString is built on
            // StdWChar here.
            if (isDelphiDotNet)
            {
                ArrayType strType = ArrayType.NewStringType(unit.StdChar, unit.StdInt.RangeBits, TypeForm.TF_WSTRING, objType);

                unit.EnterStdType("string", strType);
                unit.EnterStdTypeAlias("WideString", strType);

                // StdString is set in every branch. The .NET ancestor block below depends on it
                // being set.
                unit.StdString = strType;

                strType = ArrayType.NewStringType(unit.StdWChar, unit.StdInt.RangeBits, TypeForm.TF_LSTRING, objType);
                unit.EnterStdType("AnsiString", strType);
            }
            else if (isWin32)
            {
                // On the underscore platforms, string and UnicodeString are TF_USTRING. The
                // WideString and AnsiString forms are entered only under underscore names.
                ArrayType strType = ArrayType.NewStringType(unit.StdWChar, unit.StdInt.RangeBits, TypeForm.TF_USTRING, objType);

                unit.EnterStdType("string", strType);
                unit.EnterStdTypeAlias("UnicodeString", strType);

                unit.EnterStdType("_WideString", ArrayType.NewStringType(unit.StdWChar, unit.StdInt.RangeBits, TypeForm.TF_WSTRING, objType));
                
                unit.StdString = strType;

                strType = ArrayType.NewStringType(unit.StdChar, unit.StdInt.RangeBits, TypeForm.TF_LSTRING, objType);
                unit.EnterStdType("_AnsiString", strType);
            }
            else
            {
                ArrayType strType = ArrayType.NewStringType(unit.StdWChar, unit.StdInt.RangeBits, TypeForm.TF_USTRING, objType);

                unit.EnterStdType("string", strType);
                unit.EnterStdTypeAlias("UnicodeString", strType);

                unit.EnterStdType("WideString", ArrayType.NewStringType(unit.StdWChar, unit.StdInt.RangeBits, TypeForm.TF_WSTRING, objType));
                
                unit.StdString = strType;

                strType = ArrayType.NewStringType(unit.StdChar, unit.StdInt.RangeBits, TypeForm.TF_LSTRING, objType);
                unit.EnterStdType("AnsiString", strType);
            }

            //
            //      Std constants
            //
            unit.EnterStdConst("False", unit.StdBool, false);
            // Standard constants entered for every platform. MaxInt and MaxLongInt share one
            // value.
            unit.EnterStdConst("True", unit.StdBool, true);
            unit.EnterStdConst("MaxInt", unit.StdLong, (long)0x7FFFFFFF);
            unit.EnterStdConst("MaxLongInt", unit.StdLong, (long)0x7FFFFFFF);
            unit.EnterStdConst("CompilerVersion", unit.StdReal, 35.0);

            // Only the .NET branch passes mscorlibSystemUnit to the standard procedures; native
            // targets pass null.
            if (isDelphiDotNet){
                unit.InitStdProcedures(isDelphiDotNet, mscorlibSystemUnit);
            }
            else
            {
                unit.InitStdProcedures(isDelphiDotNet, null);
            }


            //
            //		Gives interface access to the .NET types for the default build configuration.
            //
            if(isDelphiDotNet)
            {
                // Each ancestor is looked up by name in mscorlib. A name that is missing there
                // leaves that ancestor null.
                unit.StdBool.Ancestor = ImportCLRType("Boolean");
                unit.StdChar.Ancestor = unit.StdWChar.Ancestor = ImportCLRType("Char");
                unit.StdShort.Ancestor = ImportCLRType("Char");
                unit.StdByte.Ancestor = ImportCLRType("Byte");
                unit.StdInt.Ancestor = ImportCLRType("Int32");
                unit.StdWord.Ancestor = ImportCLRType("UInt32");
                unit.StdLong.Ancestor = ImportCLRType("Int32");
                unit.StdULong.Ancestor = ImportCLRType("UInt32");
                unit.StdInt64.Ancestor = ImportCLRType("Int64");
                unit.StdUInt64.Ancestor = ImportCLRType("UInt64");
                unit.StdNativeInt.Ancestor = ImportCLRType("Int32");
                unit.StdNativeUInt.Ancestor = ImportCLRType("UInt32");
                unit.StdReal.Ancestor = ImportCLRType("Double");
                unit.StdString.Ancestor = ImportCLRType("string");
                unit.StdArray.Ancestor = ImportCLRType("Array");
            }


            // The returned unit is not registered here. EnsureImplicitUnits stores it in the
            // static field and in compilerUnits.
            return unit;
        }

        /// <summary>
        /// Looks a type name up in the mscorlib System unit. It returns null when the symbol is
        /// missing or is not an ObjectType, and requires mscorlibSystemUnit to be non-null.
        /// </summary>
        ObjectType ImportCLRType(string name)
        {

            Symbol sym = mscorlibSystemUnit.FindSymbol(name);
            if(sym != null)
            {
                return sym.SymType as ObjectType;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Every table built here compares keys case-insensitively through provider.
        /// </summary>
        Hashtable NewHashTable()
        {
            return new Hashtable(provider);
        }

        /// <summary>
        /// Runs UpdateProject first so the list reflects the current modules, then returns the live
        /// list rather than a copy.
        /// </summary>
        public System.Collections.ICollection FileList
        {
            get
            {
                UpdateProject();
                return fileNameList;
            }
        }

        //  compiler is single threaded.

        public static void Lock()
        {
            // Both Lock and UnLock forward to the static Compiler lock, so all managers share one
            // lock.
            Compiler.Lock();
        }

        public static void UnLock()
        {
            Compiler.UnLock();
        }

        /// <summary>
        /// MainThreadRequest is checked while the lock is still held. The unlock always happens in
        /// finally, and the exception is thrown only after that, so a cancelled call never leaves
        /// the compiler locked.
        /// </summary>
        public static void UnLockAndCheckCancelation()
        {
            bool doThrow = false;
            try {
                doThrow = Compiler.MainThreadRequest();
            } finally {
                UnLock();
            }
            if (doThrow) throw new ParseStopException();
        }

        /// <summary>
        /// Rebuilds compilerSearchPath from the project search path followed by the library path.
        /// It expands variables, resolves relative entries against the project directory, removes
        /// case-insensitive duplicates, and keeps only directories that exist.
        /// </summary>
        private void UpdateCompilerSearchPath()
        {
            if (this.compilerSearchPath == null)
                this.compilerSearchPath = new List<string>();
            else
                compilerSearchPath.Clear();
            // Example: searchPath "src;src" and libPath null give "src;src". In a project folder
            // containing src, this yields a single full path to src.
            string tmpSearchPath = "";
            if (searchPath != null) tmpSearchPath = searchPath;
            // A null searchPath leaves a leading empty entry here, and the loop below skips empty
            // entries.
            if (libPath != null) tmpSearchPath += ";" + libPath;
            string[] paths = tmpSearchPath.Split(';');
            string projectPath = "";
            // Relative entries are resolved by Path.GetFullPath against the current directory. The
            // current directory is therefore switched to the project folder and restored in
            // finally.
            if (projectFileName != null) projectPath = Path.GetDirectoryName(projectFileName);
            string oldCurrentDirectory = null;
            if (projectPath != null && projectPath != "") {
                try {
                    oldCurrentDirectory = Directory.GetCurrentDirectory();
                    // No switch is made when the current directory already matches the project
                    // folder. oldCurrentDirectory is nulled so finally does not restore anything.
                    if (String.Compare(oldCurrentDirectory, projectPath, true) != 0) {
                        Directory.SetCurrentDirectory(projectPath);
                    } else {
                        oldCurrentDirectory = null;
                    }
                } catch (Exception) {
                    oldCurrentDirectory = null;
                };
            }
            try {
                foreach (string s in paths)
                {
                    if (s != null && s != "")
                    {
                        try
                        {
                            // An entry that cannot be expanded or resolved throws inside this try
                            // and is skipped silently.
                            string dir = Path.GetFullPath(EnvUtils.ExpandVariables(s));
                            if (!DelphiProjectSymbolManager.StringListContains(compilerSearchPath, dir, StringComparison.OrdinalIgnoreCase)) {
                                if (Directory.Exists(dir)) {
                                    compilerSearchPath.Add(dir);
                                }
                            }
                        }
                        catch (Exception) { }
                    }
                }
            } finally {
                if (oldCurrentDirectory != null) {
                    Directory.SetCurrentDirectory(oldCurrentDirectory);
                };
            }
            // An empty result is stored as null, which FindFileOnCompilerSearchPath treats as "no
            // search path".
            if (compilerSearchPath.Count == 0) {
                compilerSearchPath = null;
            }
        }

        /// <summary>
        /// Brings files, fileNameList, defines, namespace prefixes, library path and search path in
        /// line with the project. It does work only while modified is set and no background compile
        /// is active.
        /// </summary>
        void UpdateProject()
        {
            // The flag is tested here without the lock and again after locking. A caller that
            // waited for the lock then skips a rebuild another caller just did.
            if(modified && !Compiler.IsBackgroundCompileActive())
            {
                // True when the active project is borrowed for this call only; finally releases it
                // and sets project back to null.
                bool madeProject = false;

                Lock();
                try {
                    if(!modified)
                        return;

                    // Cleared first, so it stays null when no Delphi project is found and parse
                    // methods then keep the current directory.
                    projectFileName = null;
                    
                    // Removes System or SysInit entries whose shared static unit was freed, before
                    // anything looks them up.
                    DropInvalidSystemUnits();

                    // A project-less manager borrows the IDE's active project, but only for the
                    // Delphi or Delphi .NET personality.
                    if (project == null)
                    {
                        madeProject = true;
                        IOTAModuleServices moduleServices = (IOTAModuleServices)ElreviaIDE.GetService(typeof(IOTAModuleServices));
                        if (moduleServices != null)
                            project = moduleServices.ActiveProject;
                        if (project != null &&
                            project.Personality != OTAIDEPersonalities.sDelphiPersonality &&
                            project.Personality != OTAIDEPersonalities.sDelphiDotNetPersonality)
                        {
                            project = null;
                        }
                    }
                    // The project branch rebuilds the file table. The else branch below only sets
                    // up options for a manager with no project.
                    if(project != null)
                    {
                        projectFileName = project.FileName;
                        updatingProject = true;
                        try
                        {
                            // Cleared before the work. The catch sets it back on any exception, so
                            // the next call retries the whole update.
                            modified = false;

                            // The platform has changed since the compiler was created. Compiler
                            // state, system units, compiler units, the compiler itself, defines
                            // and search-path file names are all discarded, and every node is
                            // invalidated. Setting compCache to null makes CompilerInstance build
                            // a compiler for the new platform.
                            if(compCache != null
                                    && compCache.Platform != project.CurrentPlatform)
                            {
                                ClearCompStat();
                                
                                FreeSystemUnits();
                                compilerUnits.Clear();
                                compCache = null;

                                definesHash.Clear();
                                definesHash = null;

                                searchPathFiles.Clear();
                                foreach (CompiledNode node in files.Values) {
                                    node.Invalidate();
                                }
                            }

                            // A compiler request that produced no compiler symbol has its flag
                            // reset, so the unit is requested again.
                            foreach(CompilerUnitType cu in compilerUnits.Values)
                            {
                                if(cu.CompilerRequestMade && (cu.GetCompilerSymbol() == IntPtr.Zero) )
                                {
                                    cu.CompilerRequestMade = false;
                                }
                            }

                            // Becomes true when any module, option or path changed. It then
                            // triggers the serial bump and search-path rebuild at the end.
                            bool removals = false;

                            // Starts with every known unit name. Each name found in the project is
                            // removed, so what remains are units that are no longer listed.
                            Hashtable obsoletNames = NewHashTable();

                            // The list is rebuilt from scratch: the main editor file first, then
                            // each Delphi module in project order.
                            fileNameList.Clear();
                            
                            foreach(string mkey in files.Keys)
                            {
                                obsoletNames[mkey] = false;
                            }


                            // The project's main source file is added before the modules, so it is
                            // first in fileNameList.
                            IOTAEditor editor = DelphiDomHandler.GetDelphiEditor(project);
                            
                            if(editor != null)
                            {
                                string filename = editor.FileName;
                                fileNameList.Add(filename);
                                string unitName = GetUnitNameFromFileName(filename);

                                // An unknown unit name gets a new node. A known name whose stored
                                // path differs, compared case-insensitively, gets its node
                                // replaced.
                                if (!obsoletNames.Contains(unitName))
                                {
                                    removals = true;
                                    files[unitName] = new CompiledNode(filename);
                                }
                                else
                                {
                                    CompiledNode existingNode = (CompiledNode)files[unitName];

                                    if (string.Compare(existingNode.filename, filename, true) != 0)
                                    {
                                        removals = true;
                                        files[unitName] = new CompiledNode(filename);
                                        obsoletNames.Remove(unitName);
                                    }
                                    else
                                        obsoletNames.Remove(unitName);
                                }
                            }
                            // Only files that DelphiDomHandler accepts as Delphi files are added.
                            // Other module kinds are ignored here.
                            for(int index = 0; index < project.ModuleCount; index++)
                            {
                                string filename = project.GetModuleFileName(index);
                                string ext = Path.GetExtension(filename);

                                if(DelphiDomHandler.IsDelphiFile(filename))
                                {
                                    fileNameList.Add(filename);
                                    string unitName = GetUnitNameFromFileName(filename);
                                    // A unit listed as a project module no longer counts as a
                                    // search-path unit.
                                    searchPathFiles.Remove(unitName);

                                    if(!obsoletNames.Contains(unitName))
                                    {
                                        removals = true;
                                        files[unitName] = new CompiledNode(filename);
                                    }
                                    else
                                    {
                                        CompiledNode existingNode = (CompiledNode)files[unitName];

                                        // Same unit name, different path: a new node replaces the
                                        // old one, and the old file's offsets and messages are
                                        // cleared.
                                        if(string.Compare(existingNode.filename, filename, true) != 0)
                                        {
                                            removals = true;
                                            files[unitName] = new CompiledNode(filename);
                                            ClearFileInfo(existingNode.filename);
                                            obsoletNames.Remove(unitName);
                                        }
                                        else
                                            obsoletNames.Remove(unitName);
                                    }
                                }
                            }
                            // Units that disappeared from the project also count as a change.
                            removals = removals || obsoletNames.Count > 0;
                            
                            //
                            //  Do only remove from our internal structure but not compiler as the compiler doesn't process removals
                            //  at project level.
                            //
                            foreach(string skey in obsoletNames.Keys)
                            {
                                // A leftover name that came from the search path is kept, since it
                                // was never a project module. Others are removed with their node
                                // and FileInfo.
                                if (!this.searchPathFiles.Contains(skey)) {
                                    CompiledNode n = (CompiledNode)files[skey];
                                    if(n != null)
                                    {
                                        RemoveFile(n.filename);
                                    }
                                }
                            }



                            // Without project options the update ends here. modified is already
                            // false, and the change handling below is skipped.
                            if ((project == null) || (project.ProjectOptions == null))
                            {
                                return;
                            }

                            //
                            // Compiler Options
                            //
                            IOTAProjectOptions projOptions = project.ProjectOptions;
                            // Each option read below is compared with the cached value. Any
                            // difference sets removals, which triggers the rebuild at the end.
                            if(projOptions != null)
                            {
                                IOTAProjectOptionsConfigurations configs = projOptions.Configurations;
                                IOTABuildConfiguration options = null;

                                if(configs != null)
                                {
                                    options = configs.ActiveConfiguration;
                                }

                                if(options == null)
                                    return;

                                // A changed DCC_Define rebuilds definesHash, so later parses see
                                // the new conditional set.
                                string nsLine = options.GetValue("DCC_Define");
                                if(definesHash == null || nsLine != defines)
                                {
                                    UpdateCompilerDefines();
                                    removals = true;
                                }

                                // A changed DCC_NameSpace rebuilds namespacePrefixes and
                                // republishes them to the parser.
                                nsLine = options.GetValue("DCC_NameSpace");
                                if(namespacePrefixes == null || namespacePrefixLine != nsLine)
                                {
                                    UpdateNamespacePrefixes();
                                    removals = true;
                                }

                                // The library path is read from the IDE environment options for
                                // this project's personality.
                                if (InteropHostApplication.HostApplication != null)
                                {
                                    IInteropHostApplication happ = InteropHostApplication.HostApplication;
                                    String tmpLibPath = happ.EnvOptionsServices.GetCompilerEnvOption(project.Personality, 0);
                                    if (tmpLibPath != libPath) {
                                        libPath = tmpLibPath;
                                        removals = true;
                                    }
                                }

                                // The unit search path is stored raw here and turned into
                                // directories by UpdateCompilerSearchPath below.
                                string tmpSearchPath = options.GetValue("DCC_UnitSearchPath");
                                if (tmpSearchPath != searchPath)
                                {
                                    searchPath = tmpSearchPath;
                                    removals = true;
                                }
                            }

                            // Only when something changed is the serial number bumped and the
                            // directory list rebuilt.
                            if(removals)
                            {
                                serialNumber++;

                                // Nodes with no recorded errors stay valid. Only nodes whose file
                                // has errors, or has no FileInfo, are marked for reparsing.
                                UpdateCompilerSearchPath();

                                //
                                //  Invalidate compiled files with errors only.
                                //
                                InvalidateCompiledUnitsWithErrors();
                            }
                        }
                        catch(Exception)
                        {
                            // Restoring the flag before rethrowing makes the next UpdateProject
                            // call redo the update.
                            modified = true;
                            throw;
                        }
                        finally
                        {
                            updatingProject = false;
                        }
                    }
                    else
                    {
                        // With no Delphi project at all, options, defines and namespace prefixes
                        // are rebuilt on every call while modified is set.
                        GetCompileOptions();    // sets up compState

                        UpdateCompilerDefines();

                        UpdateNamespacePrefixes();

                        bool removals = false;

                        if (InteropHostApplication.HostApplication != null)
                        {
                            IInteropHostApplication happ = InteropHostApplication.HostApplication;
                            // An empty personality is asked first. When that gives null, the
                            // Delphi personality's library path is used.
                            String tmpLibPath = happ.EnvOptionsServices.GetCompilerEnvOption("", 0);
                            if (tmpLibPath == null) {
                                tmpLibPath = happ.EnvOptionsServices.GetCompilerEnvOption(OTAIDEPersonalities.sDelphiPersonality, 0);
                            }
                            if (tmpLibPath != libPath) {
                                libPath = tmpLibPath;
                                removals = true;
                            }
                        }

                        // The directory list is rebuilt only when the library path changed.
                        if (removals) {
                            UpdateCompilerSearchPath();
                        }

                        modified = false;
                    }
                } finally {
                    // A borrowed project is released and set back to null. The unlock runs in its
                    // own finally, so a release failure still frees the compiler lock.
                    try {
                        if (madeProject && project != null && project is IInteropModule)
                            Marshal.ReleaseComObject(project);
                        if (madeProject) project = null;
                    } finally {
                        UnLock();
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds namespacePrefixes from DCC_NameSpace by splitting on ';', trimming, and
        /// skipping empty parts. Example: "System; Vcl;;Data" gives System, Vcl and Data.
        /// </summary>
        void UpdateNamespacePrefixes()
        {
            if (namespacePrefixes == null)
                namespacePrefixes = new ArrayList();
            // With a project the list is always cleared and reread. Without one, the .NET defaults
            // are added only while the list is still empty, which is only the first time.
            if(project != null)
            {
                namespacePrefixes.Clear();

                IOTABuildConfiguration buildConfiguration = project.ProjectOptions.Configurations.ActiveConfiguration;
                namespacePrefixLine = buildConfiguration.GetValue("DCC_NameSpace");
                if (namespacePrefixLine != null)
                {
                    string line = namespacePrefixLine;
                    foreach (string s in line.Split(';'))
                    {
                        string str = s.Trim();
                        if (str != null && str != "")
                            namespacePrefixes.Add(str);
                    }
                }
            }
            else if(namespacePrefixes.Count == 0 && isDelphiDotNet)		//	Only set up the defaults once.
            {
                namespacePrefixes.Add("Elrevia.Delphi");
                namespacePrefixes.Add("Elrevia.Vcl");
            }

            // The parser keeps a static reference to this list, so a parse from any manager uses
            // the prefixes set here last.
            Parser.NamespacePrefixes = namespacePrefixes;
        }

        /// <summary>
        /// A valid node is invalidated when its file's FileInfo has errors, or when no FileInfo
        /// exists for it. Warnings alone leave it valid.
        /// </summary>
        void InvalidateUnitIfHasErrors(CompiledNode un)
        {
            if (un.Valid) {
                FileInfo info = GetFileInfo(un.filename);
                if (info != null) {
                    if (info.HasErrors())
                        un.Invalidate();
                } else {
                    un.Invalidate();
                }
            }
        }

        /// <summary>
        /// Applies the error check to every compiled node in files.
        /// </summary>
        void InvalidateCompiledUnitsWithErrors()
        {
            foreach (CompiledNode node in files.Values) {
                this.InvalidateUnitIfHasErrors(node);
            }
        }

        /// <summary>
        /// Returns null for a manager without its own project.
        /// </summary>
        public string ProjectName
        {
            get
            {
                if(project != null)
                    return project.FileName;
                    
                return null;
            }
        }

        public int SerialNumber
        {
            get
            {
                return serialNumber;
            }
        }

        /// <summary>
        /// Reads the Delphi module names straight from the project each time, without running
        /// UpdateProject. It returns an empty array with no project.
        /// </summary>
        public string[] GetFileList()
        {
            if(project != null)
            {
                int moduleCount = project.ModuleCount;
                
                ArrayList fileList = new ArrayList();
                for(int i = 0; i < moduleCount; i++)
                {
                    string filename = project.GetModuleFileName(i);
                    if (DelphiDomHandler.IsDelphiFile(filename))
                        fileList.Add(filename);
                }
                string[] fileNames = new string[fileList.Count];
                fileList.CopyTo(fileNames);

                return fileNames;
            }
            return new string[0];
        }
        
        /// <summary>
        /// The nodes helper is created once, on first request, and reused.
        /// </summary>
        STAPI.INodeHelper STAPI.IProjectParseManager.GetNodesHelper()
        {
            if (nodesHelper == null)
                nodesHelper = new NodesHelper(this);
            return nodesHelper;
        }

        /// <summary>
        /// Parses text supplied by the caller for fileName, rather than reading the file. The
        /// resulting node is returned but not stored in files. directives is always an empty list,
        /// and every exception ends in a null result.
        /// </summary>
        STAPI.IDelphiNode STAPI.IProjectParseManager.GetCompileUnitNode(string fileName, string text, out IList directives)
        {
            directives = new ArrayList();
            string currentDirectory = null;
            try
            {
                UpdateProject();
                // The current directory is switched to the project folder for the parse and
                // restored in the outer finally.
                if (this.projectFileName != null) {
                    currentDirectory = Directory.GetCurrentDirectory();
                    string projectPath = Path.GetDirectoryName(this.projectFileName);
                    if (String.Compare(currentDirectory, projectPath, true) != 0) {
                        Directory.SetCurrentDirectory(projectPath);
                    } else {
                        currentDirectory = null;
                    }
                }

                string targetUnitName = null;
            
                Lock();
                
                CompiledNode u;
                
                try {
                    targetUnitName = GetUnitNameFromFileName(fileName);

                    u = (CompiledNode)files[targetUnitName];
                    if (this.unitStack == null)
                        this.unitStack = new Hashtable();
                    // The unit is already being parsed higher up the call chain, so the existing
                    // node, or the parser's active implementation node, is returned instead of
                    // recursing.
                    if (unitStack.Contains(targetUnitName)) {
                        if (u == null)
                            u = Elrevia.Delphi.Parser.GetActiveImplUnitNode(targetUnitName);
                        return u;
                    }

                    unitStack[targetUnitName] = true;

                    if(definesHash == null)
                        UpdateCompilerDefines();

                    // A clone keeps the defines changed by this text's directives out of
                    // definesHash.
                    Hashtable defines = (Hashtable)definesHash.Clone();
                    
                    string origGoal = currentGoal;
                    currentGoal = fileName;
                    try
                    {
                        // Empty or null text skips the parse, and the method returns null.
                        if (text == null || text.Length == 0)
                            u = null;
                        else
                        {
                            // The scanner reads from the given string. No FileInfo or marker is
                            // registered for it here.
                            ISourceProvider sourceProvider = new StringPieces(text);
                            Scanner.PushState(sourceProvider, this, this, this, defines);
                            try
                            {
                                try
                                {
                                    // Parser.Goal returns the whole unit node, which replaces the
                                    // node looked up from files only when it is non-null.
                                    Node node = Parser.Goal(this);
                                    if(node != null)
                                        u = (CompiledNode)node;
                                }
                                catch(Exception)
                                {
                                    // On a parse failure the node found in files is invalidated
                                    // and is still what this method returns.
                                    if (u != null)
                                        u.Invalidate();
                                }
                            }
                            finally
                            {
                                Parser.EnableParse();
                                Scanner.PopState();
                            }
                        }
                    }
                    finally
                    {
                        // The unit leaves the recursion guard and the previous goal is restored,
                        // even after a failure.
                        unitStack.Remove(targetUnitName);
                        currentGoal = origGoal;
                    }
                }
                finally
                {
                    UnLock();
                }
                return u;
            }
            catch(Exception)
            {
            }
            finally
            {
                // Restores the directory changed above on every path, including the
                // swallowed-exception path.
                if (currentDirectory != null)
                    Directory.SetCurrentDirectory(currentDirectory);
            }
            return null;
        }

        /// <summary>
        /// Fully parses fileName and returns either the whole unit node (deep_id -2) or entry
        /// deep_id of its deep_nodes list. A ConstExprNode is unwrapped to the node it holds.
        /// </summary>
        public STAPI.IDelphiNode GetDeepNode(string fileName, int deep_id)
        {
            try
            {
                CompiledNode node = ParserGoal(fileName);
                if(deep_id == -2)
                    return node;
                // Negative IDs other than -2, IDs past the end, and a failed parse all give null.
                if(node == null || deep_id < 0 || deep_id >= node.deep_nodes.Count)
                    return null;
                STAPI.IDelphiNode res = node.deep_nodes[deep_id] as STAPI.IDelphiNode;
                if(res is ConstExprNode)
                    res = (res as ConstExprNode).node;
                return res;
            }
            catch
            {
            }
            return null;
        }
        
        //
        // IProject Interface for analysis
        //
        int Elrevia.Studio.Languages.IProject.Ident
        {
            // The hash of the project file name; this needs a manager with its own project.
            get { return project.FileName.GetHashCode();}
        }
        
        /// <summary>
        /// Invalidates the file and its dependents in this manager and in every other live manager.
        /// </summary>
        void Elrevia.Studio.Languages.IProject.FileChanged(string fileName)
        {
            InvalidateFile(fileName, true);
        }

        /// <summary>
        /// Returns this manager as the project's internal object.
        /// </summary>
        object Elrevia.Studio.Languages.IProject.GetInternalProject()
        {
            return this;
        }

        /// <summary>
        /// The Pascal source model is the code model's plug-in (060), which keeps its own projects;
        /// this manager holds none.
        /// </summary>
        Elrevia.SCI.SciProject Elrevia.Studio.Languages.IProject.GetSciProject()
        {
            return null;
        }
        
        void Elrevia.Studio.Languages.IProject.SynchronizeModel()
        {
        }
        
        /// <summary>
        /// Opens the module through the IDE module services and asks it for its code DOM file. The
        /// module wrapper is released afterward, and any exception gives null.
        /// </summary>
        IOTACodeDomFile Elrevia.Studio.Languages.IProject.GetDomFile(string filename)
        {
            try
            {
                IOTAModuleServices modServices = (IOTAModuleServices)ElreviaIDE.GetService(typeof(IOTAModuleServices));
                IOTAModule module = modServices.OpenModule(filename);
                try {
                    if (module != null) return (IOTACodeDomFile)((IOTAServiceProvider)module).GetService(typeof(IOTACodeDomFile));
                } finally {
                    if (module != null && module is IInteropModule) {
                        Marshal.ReleaseComObject(module);
                        module = null;
                    }
                }
            }
            catch{}
            return null;
        }

        /// <summary>
        /// Asks the given module directly for its code DOM file.
        /// </summary>
        IOTACodeDomFile Elrevia.Studio.Languages.IProject.GetDomFile(Elrevia.Studio.ToolsAPI.IOTAModule module)
        {
            return (IOTACodeDomFile)((IOTAServiceProvider)module).GetService(typeof(IOTACodeDomFile));
        }
        
        IComments Elrevia.Studio.Languages.IProject.GetFileComments()
        {
            return null;
        }
        
        //
        // End of IProject Interface
        //

        //
        // IMessageReporter Interface
        //
        void IMessageReporter.Error(string errorMessage, int fileMarker, int start, int end)
        {
            // The marker is the FileInfo index. An unknown marker drops the message silently.
            FileInfo info = InfoFromIndex(fileMarker);
            if(info != null)
                info.RecordError(errorMessage, start, end);
        }
    
        /// <summary>
        /// Same routing as Error, into the file's warning list.
        /// </summary>
        void IMessageReporter.Warning(string warningMessage, int fileMarker, int start, int end)
        {
            FileInfo info = InfoFromIndex(fileMarker);
            if(info != null)
                info.RecordWarning(warningMessage, start, end);
        }
        /// <summary>
        /// Finds the node's file by its marker and returns the source text between the node's start
        /// and end locations, or null for an unknown marker.
        /// </summary>
        internal string TextForNode(Node n)
        {
            FileInfo info = InfoFromIndex(n.fileMarker);
            if(info != null)
                return ASTUpdater.TextFor(info.filename, n.startLoc, n.endLoc);
            return null;
        }
        //
        // Errors Interface
        //
        public Error[] GetErrorInfo(string filename)
        {
            // Reparses the file first, so the messages match its current text, then returns errors
            // followed by warnings.
            Lock();
            try
            {
                // Nothing is parsed after disposal, when compilerUnits is null, or while the
                // debugger runs; an empty array is returned instead.
                if(compilerUnits != null && !Compiler.IsDebuggerRunning())
                {
                    ParserGoal(filename);
                    FileInfo info = GetFileInfo(filename);
                    if(info != null)
                        return info.GetErrors();
                }
            }
            finally
            {
                UnLock();
            }
            return new Error[0];
        }
        //
        // End of Errors Interface
        //

        
        //
        //	Events of the project notification
        //
        void OnProjectModified(object sender, EventArgs args)
        {
            // Marks the project for a full update on the next UpdateProject call.
            modified = true;
            optionsModified = true;		//	We can assume that if the project is modified so are the options.
            // The serial number moves at once, so readers see the change before UpdateProject has
            // run.
            serialNumber++;
        }

        /// <summary>
        /// Returns the FileInfo at this marker, or null for a marker outside the list.
        /// </summary>
        FileInfo InfoFromIndex(int fileIndex)
        {
            if(fileIndex >= 0 && fileIndex < openedFiles.Count)
                return (FileInfo)openedFiles[fileIndex];
            return null;
        }

        /// <summary>
        /// Returns the file name stored at this marker, or null past the end of the list.
        /// </summary>
        internal string FilenameFromIndex (int fileIndex)
        {
            if( fileIndex < openedFiles.Count) {
                return ((FileInfo) openedFiles[fileIndex]).filename;
            }
            return null;
        }

        /// <summary>
        /// Unit names are file names without directory or last extension. "Vcl.Forms.pas" becomes
        /// "Vcl.Forms", so two files with the same name in different folders share one key.
        /// </summary>
        string GetUnitNameFromFileName (string filename)
        {
            return Path.GetFileNameWithoutExtension(filename);
        }
    
        /// <summary>
        /// Compares case-insensitively with the file being parsed. With no parse running,
        /// currentGoal is null and a real name never matches.
        /// </summary>
        bool CurrentGoalIs(string filename)
        {
            return String.Compare( currentGoal, filename, true, CultureInfo.InvariantCulture ) == 0;
        }

        /// <summary>
        /// Invalidates the file here, then in every other live manager. Managers whose weak
        /// reference has died are pruned as the list is walked.
        /// </summary>
        public void InvalidateFile(string filename, bool invalidateDependencies)
        {
            InternalInvalidateFile(filename, invalidateDependencies);
            // The loop walks backward so RemoveAt does not skip the entry after a removed one.
            for (int i=projectSymbolManagers.Count-1; i>=0; i--) {

                WeakReference target = projectSymbolManagers[i];
                if (!target.IsAlive) {
                    projectSymbolManagers.RemoveAt (i);
                    continue;
                }
                if (target.Target != this) {
                    DelphiProjectSymbolManager manager = target.Target as DelphiProjectSymbolManager;
                    manager.InternalInvalidateFile(filename, invalidateDependencies);
                }
            }
        }

        /// <summary>
        /// Marks one file's node invalid, clears its positions and messages, bumps the serial
        /// number, and notifies refactoring. A disposed manager, with files null, does nothing.
        /// </summary>
        internal void InternalInvalidateFile(string filename, bool invalidateDependencies)
        {
            if(files == null)
                return;
                
            serialNumber++;
            
            // Captured before the nested UpdateProject call below, which can clear modified.
            bool inUpdateProject = updatingProject;

            // A parse of this very file is stopped, since its text is now stale.
            if(CurrentGoalIs(filename))
            {
                Parser.StopParse();
            }
            
            string unitName = GetUnitNameFromFileName( filename );
            
            CompiledNode node = (CompiledNode)files[unitName];
                
            if(node != null)
            {
                // With dependencies set, Invalidate is called; otherwise only this node is marked
                // through InvalidateOnlyThisNode.
                if (invalidateDependencies)
                    node.Invalidate();
                else
                    node.InvalidateOnlyThisNode();

                // Old offsets no longer match the changed text, so they and the messages computed
                // from them are dropped.
                FileInfo info = GetFileInfo( filename );
                if(info != null)
                {
                    info.ClearOffsets();
                }
                
                // The project is brought up to date before the refactoring manager hears about the
                // change.
                if(refactoringManager != null)
                {
                    UpdateProject();
                    
                    if(DelphiDomHandler.IsDelphiFile(filename))
                        refactoringManager.FileModified(filename);
                }
            }
            // When the invalidation arrived during UpdateProject, modified is forced back to true
            // so the update runs again and sees this change.
            modified = modified ? true : inUpdateProject;
        }
        
        /// <summary>
        /// Drops a unit from this project: its node is disposed and removed from files and from the
        /// search-path set.
        /// </summary>
        public void RemoveFile(string filename)
        {
            string unitName = GetUnitNameFromFileName( filename );
            
            CompiledNode node = (CompiledNode)files[unitName];
                
            if(node != null)
            {
                node.Dispose();
                files.Remove(unitName);
                searchPathFiles.Remove(unitName);
            }
            // The FileInfo is cleared even when no node existed for the unit.
            ClearFileInfo(filename);
        }

        /// <summary>
        /// A parse of the closing file is stopped, and refactoring is told for Delphi files.
        /// </summary>
        public void FileClosed( string filename )
        {
            if(CurrentGoalIs(filename))
            {
                Parser.StopParse();
            }

            if(refactoringManager != null && DelphiDomHandler.IsDelphiFile(filename))
                refactoringManager.FileClosed(filename);
        }
        
        /// <summary>
        /// Only Delphi files are passed on, and only when refactoring support exists.
        /// </summary>
        public void FileOpened( string filename )
        {
            if(refactoringManager != null && DelphiDomHandler.IsDelphiFile(filename))
                refactoringManager.FileOpened(filename);
        }

        public int FileCount
        {
            get
            {
                return files.Count;
            }
        }

        internal IEnumerable FileNames
        {
            get
            {
                Lock();
                try
                {
                    ArrayList keyCopies = new ArrayList(); // don't return a live file names list outside of a lock!
                    foreach(String key in files.Keys)
                        keyCopies.Add(key);

                    return keyCopies;
                }
                finally
                {
                    UnLock();
                }
            }
        }
        /// <summary>
        /// Returns, under the lock, the Unit of each compiled source node that has one, followed by
        /// every cached compiler unit.
        /// </summary>
        public ICollection ProjectUnitsUsed
        {
            get
            {
                Lock();
                try
                {
                    ArrayList res = new ArrayList();
                    foreach (CompiledNode node in files.Values) {
                        if (node.Unit != null) {
                            res.Add(node.Unit);
                        }
                    }
                    
                    // Compiler units come after source units in the returned list.
                    foreach(CompilerUnitType cu in compilerUnits.Values)
                    {
                        if (cu != null) {
                            res.Add(cu);
                        }
                    }
                    return res;
                }
                finally
                {
                    UnLock();
                }
            }
        }
        
        //
        //	FileInfo management
        //
        int GetFileInfoIndex(string filename, out FileInfo f)
        {
            
            // Finds a file's FileInfo by case-insensitive name, or appends a new one. The returned
            // index is the file marker used by the scanner and the reporters.
            Lock();
            try
            {
                for(int i = 0; i < openedFiles.Count; i++)
                {
                    f = (FileInfo)openedFiles[i];
                    if(String.Compare(f.filename, filename,
                            true, CultureInfo.InvariantCulture) == 0)
                        return i;
                }
                // New files go to the end, so existing markers keep their positions.
                f = new FileInfo(filename);
                openedFiles.Add(f);
                return openedFiles.Count - 1;
            }
            finally
            {
                UnLock();
            }
        }

        /// <summary>
        /// Looks a file up by case-insensitive name without taking the lock or creating an entry,
        /// and returns null for a file never opened.
        /// </summary>
        FileInfo GetFileInfo(string filename)
        {
            for(int i = openedFiles.Count - 1; i >= 0; i--)
            {
                FileInfo f = (FileInfo)openedFiles[i];
                if(String.Compare(f.filename, filename,
                        true, CultureInfo.InvariantCulture) == 0)
                    return f;
            }
            return null;
        }

        /// <summary>
        /// Native call that fills the buffer with the Windows directory path.
        /// </summary>
        [DllImport("Kernel32.dll", CharSet=CharSet.Auto, SetLastError=true)]
        static extern uint GetWindowsDirectory([Out] StringBuilder lpBuffer, uint size);

        /// <summary>
        /// The call's return value is not checked. A failed call leaves the buffer, and so the
        /// result, empty.
        /// </summary>
        static string GetWindowsDirectory()
        {
            const uint BufferLength = 1024;
            
            StringBuilder buffer = new StringBuilder((int)BufferLength);
            
            GetWindowsDirectory(buffer, BufferLength);

            return buffer.ToString();
        }

        /// <summary>
        /// Lists the .dll and .bpl modules of the project. For a native project with none, it
        /// searches package files on disk instead.
        /// </summary>
        public string[] GetAssemblies()
        {
            ArrayList al = new ArrayList();
            
            if(project != null)
            {
                for(int i = 0; i < project.ModuleCount; i++)
                {
                    string filename = project.GetModuleFileName(i);
                    string ext = Path.GetExtension(filename);
                    
                    if(String.Compare(ext, ".dll", true, CultureInfo.InvariantCulture) == 0 ||
                        String.Compare(ext, ".bpl", true, CultureInfo.InvariantCulture) == 0)
                    {
                        al.Add(filename);
                    }
                }
            }

            // The disk search runs only for native projects that listed no assemblies.
            if(!IsDelphiDotNet && al.Count == 0)
            {
                string[] packages;
                // Packages always returns null here, so the fixed package list below is the one
                // used.
                if(this.Packages != null && this.Packages.Length > 0)
                {
                    packages = this.Packages;
                }
                else
                {
                    packages = new string[]
                    {
                        "rtl",
                        "vcl",
                        "adortl",
                        "bdertl",
                        "dbexpress",
                        "dbrtl",
                        "dsnap",
                        "soaprtl",
                        "vclide",
                        "vclx",
                        "websnap",
                        "vcldb",
                        "xmlrtl",
                        "vclimg",
                    };
                }
                // Needs a project, since the first directory searched is that of the project's
                // target file.
                if(project != null)
                {
                    ArrayList directories = new ArrayList();
                    
                    IOTAProjectOptions options = Project.ProjectOptions;

                    // Directories are searched in order: the target file's folder, the IDE
                    // executable's folder, then the Windows directory.
                    string label = options.TargetName;

                    directories.Add(Path.GetDirectoryName(label));
                    directories.Add(Path.GetDirectoryName(Application.ExecutablePath));
                    directories.Add(GetWindowsDirectory());
                    
                    for(int i = 0; i < packages.Length; i++)
                    {
                        string file = null;
                        bool found = false;
                        for(int j = 0; j < directories.Count; j++)
                        {
                            string path = (string)directories[j];

                            // Each directory is tried with the plain name plus ".bpl" first.
                            // Example: "rtl" checks rtl.bpl, then the suffixed form, before moving
                            // to the next directory.
                            file = (Path.Combine(path, packages[i])) + ".bpl";
                            
                            if(System.IO.File.Exists(file))
                            {
                                found = true;
                                break;
                            }
                            file = (Path.Combine(path, packages[i])) + "280.bpl";
                            
                            if(System.IO.File.Exists(file))
                            {
                                found = true;
                                break;
                            }
                        }
                        // Only packages found in some directory are added, each at most once.
                        // Missing ones are skipped without notice.
                        if(found)
                            al.Add(file);
                    }
                }
            }
            
            string[] retAssemblies = new string[al.Count];
            al.CopyTo(retAssemblies);
            
            return retAssemblies;
        }
        
        IOTAVirtualFileService  FileService
        {
            get
            {
                return ElreviaIDE.VirtualFileService;
            }
        }

        /// <summary>
        /// Reruns the parse when a BufferChangedException escapes it.
        /// </summary>
        private CompiledNode InternalParserGoal(string filename, bool interfaceOnlyRequired)
        {
            // i counts failed attempts. The 11th BufferChangedException ends the loop with
            // ParseStopException, so at most 11 attempts are made.
            for (int i = 0; ; ) {
                try {
                    return RealInternalParserGoal(filename, interfaceOnlyRequired);
                } catch (BufferChangedException) {
                    i++;
                    if (i > 10) {
                        throw (new ParseStopException());
                    }
                    continue;
                }
            }
        }
        
        /// <summary>
        /// File name of the parse in progress. It is saved and restored around each nested parse of
        /// a used unit, and OpenSource and CurrentGoalIs read it.
        /// </summary>
        string currentGoal = null;
        /// <summary>
        /// Unit names currently being parsed on this call chain. It guards against a unit that uses
        /// itself, directly or through other units.
        /// </summary>
        Hashtable unitStack;
        /// <summary>
        /// Does one parse of filename under the compiler lock, choosing a full, interface or
        /// implementation parse from the state of the existing node, and stores the result in
        /// files.
        /// </summary>
        private CompiledNode RealInternalParserGoal(string filename, bool interfaceOnlyRequired)
        {
            string targetUnitName = null;
            // A pending main-thread request cancels before the lock is even taken.
            if (Compiler.MainThreadRequest())
                throw new ParseStopException();
            Lock();
            CompiledNode u;
            try
            {
                targetUnitName = GetUnitNameFromFileName(filename);

                u = (CompiledNode) files[targetUnitName];
                if(unitStack == null)
                    unitStack = new Hashtable();
                // A cycle back to a unit already being parsed returns its current node, or the
                // parser's active implementation node, instead of parsing again.
                if(unitStack.Contains(targetUnitName)) {
                    if (u == null)
                        u = Parser.GetActiveImplUnitNode(targetUnitName);
                    return u;
                }

                FileInfo info;
                ParseType parseType;

                // Finds or creates this file's FileInfo. Its index becomes the marker for every
                // location the scan records.
                int fileInfoIndex = GetFileInfoIndex(filename, out info);

                // The node was built under a different marker, so its locations point at the wrong
                // FileInfo and it is invalidated.
                if (u != null && u.fileMarker != fileInfoIndex) {
                    u.Invalidate();
                }

                // A still-valid node is reused. It is returned as is when its implementation is
                // done or only the interface is wanted.
                if(u != null && u.Valid)      //  file was closed and reopened.
                {
                    if(u.ValidImpl || interfaceOnlyRequired)
                        return u;

                    // Otherwise the implementation part is parsed on top of the existing
                    // interface. Without saved scanner state, this falls back to a full parse.
                    parseType = ParseType.Implementation;

                    if(u.stateSaver == null)
                        parseType = ParseType.Full;
                }
                else
                {
                    // An invalid node is disposed before a fresh parse, which covers the interface
                    // only when only that is needed.
                    if(u != null)
                        u.Dispose();

                    if(interfaceOnlyRequired)
                        parseType = ParseType.Interface;
                    else
                        parseType = ParseType.Full;
                }

                // Marked before any parsing, so used units that refer back to this one hit the
                // cycle check.
                unitStack[targetUnitName] = true;

                Hashtable defines;
                // Resuming reuses the defines captured at the end of the interface parse, so
                // conditional state continues where it stopped.
                if(parseType == ParseType.Implementation)
                {
                    defines = u.stateSaver.Defines;
                }
                else
                {
                    if (definesHash == null)
                        UpdateCompilerDefines();
                    defines = (Hashtable) definesHash.Clone();
                }
                
                string origGoal = currentGoal;
                currentGoal = filename;
                try
                {
                    // Only parses that start at offset 0 clear the old offsets. An implementation
                    // parse keeps the interface lines and appends to them.
                    if ((parseType == ParseType.Full) || (parseType == ParseType.Interface))
                    {
                        info.ClearOffsets();
                    }
                    int offset;
                    // The implementation parse starts reading at the offset saved after the
                    // interface.
                    if(parseType == ParseType.Implementation)
                        offset = u.stateSaver.Offset;
                    else
                        offset = 0;
                        
                        
                    // No reader means no parse, and the node found earlier, possibly null, is
                    // returned unchanged.
                    IOTAFileReader reader = FileService.GetReader(filename, offset);
                    if(reader != null) {
                        try
                        {
                            ISourceProvider sourceProvider = new ReaderPieces(reader, fileInfoIndex, filename);
                            Scanner.PushState(sourceProvider, this, this, this, defines);
                            try
                            {
                                try
                                {
                                    Node node;

                                    if(parseType == ParseType.Full)
                                    {
                                        // A full parse removes the old entry first, so a failed
                                        // parse leaves no node for this unit in files.
                                        files.Remove(targetUnitName);
                                        u = null;
                                        node = Parser.Goal(this);
                                    }
                                    else if(parseType == ParseType.Interface)
                                    {
                                        node = Parser.InterfaceGoal(this);
                                    }
                                    else    //  Implementation
                                    {
                                        // The scanner's position bookkeeping is restored, so
                                        // offsets in the implementation continue from the
                                        // interface.
                                        Scanner.RestoreOffsets(u.stateSaver.Offset, u.stateSaver.LastMark);
                                        node = Parser.ImplementationGoal((UnitNode)u);
                                    }

                                    // A parse that yields no node leaves files as it was.
                                    if(node != null)
                                    {
                                        u = (CompiledNode)node;
                                        files[targetUnitName] = u;
                                        u.filename = filename;

                                        // After an interface parse, the scanner position, last
                                        // mark and defines are saved, so a later call can resume
                                        // the implementation.
                                        if(parseType == ParseType.Interface)
                                        {
                                            u.stateSaver.Offset = Scanner.CurrentOffset;
                                            u.stateSaver.LastMark = Scanner.LastMark;
                                            u.stateSaver.Defines = defines;
                                            u.ValidImpl = false;
                                        }
                                        else
                                        {
                                            u.ValidImpl = true;
                                            // Debug dump, written as "<unit>_astdump.txt" inside
                                            // the configured directory, after a full or
                                            // implementation parse.
                                            if (ASTDebugPath != null && Directory.Exists(ASTDebugPath)) {
                                                StreamWriter outStream = new StreamWriter(ASTDebugPath + '\\' + Path.GetFileNameWithoutExtension(filename) + "_astdump.txt");
                                                IndentedTextWriter sw = new IndentedTextWriter(outStream, "\t");
                                                Node.DumpNodes(u, sw);
                                                outStream.Flush();
                                                outStream.Close();
                                                outStream = null;
                                            }
                                        }
                                    }
                                }
                                catch(Exception ex)
                                {
                                    // A failed parse invalidates the node. Cancellation and buffer
                                    // changes are rethrown (the latter for the retry loop), and
                                    // other exceptions are swallowed.
                                    if(u != null)
                                        u.Invalidate();
                                    if (ex is ParseStopException || ex is BufferChangedException)
                                        throw;
                                }
                            }
                            finally
                            {
                                // Runs on every exit, so the scanner state pushed above is always
                                // popped, even when the parse throws.
                                Parser.EnableParse();
                                Scanner.PopState();
                            }
                        }
                        finally
                        {
                            reader.Close();
                        }
                    }
                }
                finally
                {
                    // The unit leaves the recursion guard and the outer goal is restored before
                    // the lock is released.
                    unitStack.Remove(targetUnitName);
                    currentGoal = origGoal;
                }
            }
            finally
            {
                UnLock();
            }
            return u;
        }

        /// <summary>
        /// Public parse entry. It updates the project, switches the current directory to the
        /// project folder, parses, and always restores the directory, ends interop caching and
        /// stops the IDE timer. Every exception is swallowed and gives null.
        /// </summary>
        public CompiledNode ParserGoal(string filename, bool interfaceOnly)
        {
            IOTATimerServices timerService = (IOTATimerServices)ElreviaIDE.GetService(typeof(IOTATimerServices));

            // Directory listings are cached only for the duration of one parse, so files added on
            // disk are seen by the next one.
            directoryListCache = null;

            // Active implementation nodes from an earlier parse are cleared before starting, and
            // again in finally.
            Parser.ClearActiveImplUnitNodes();
            int key = timerService.StartTimer( "Parsing File: " + Path.GetFileName(filename), "Project");
            // Interop caching is paired with EndCaching in finally, so it is closed even when the
            // parse fails.
            InteropCacheManager.BeginCaching();
            string oldCurrentDirectory = null;
            try
            {
                UpdateProject();
                // Relative paths used during the parse resolve against the project folder.
                if (this.projectFileName != null) {
                    oldCurrentDirectory = Directory.GetCurrentDirectory();
                    string projectDir = Path.GetDirectoryName(this.projectFileName);
                    if (String.Compare(oldCurrentDirectory, projectDir, true) != 0) {
                        Directory.SetCurrentDirectory(projectDir);
                    } else {
                        oldCurrentDirectory = null;
                    }
                }
                return InternalParserGoal(filename, interfaceOnly);
            }
            catch(ParseStopException)
            {
            }
            catch(Exception)
            {
            }
            finally
            {
                Parser.ClearActiveImplUnitNodes();
                
                Elrevia.Delphi.Parser.ProgressParsingFile();
                
                if (oldCurrentDirectory != null)
                    Directory.SetCurrentDirectory(oldCurrentDirectory);
                
                InteropCacheManager.EndCaching();
                timerService.StopTimer(key);
                
            }
            return null;
        }

        /// <summary>
        /// Full parse of a file; a null name gives null.
        /// </summary>
        public CompiledNode ParserGoal(string filename)
        {
            if (filename != null) {
                return this.ParserGoal(filename, false);
            }

            return null;
        }

        /// <summary>
        /// Rebuilds definesHash from the active configuration's DCC_Define and then adds the
        /// built-in defines. Example: "DEBUG;TRACE" gives DEBUG and TRACE plus the defaults.
        /// </summary>
        void UpdateCompilerDefines()
        {
            // A new table rather than a cleared one, so clones handed to earlier parses are
            // unaffected.
            definesHash = NewHashTable();
            if(project != null)
            {
                IOTABuildConfiguration options = project.ProjectOptions.Configurations.ActiveConfiguration;

                defines = options.GetValue("DCC_Define");
                if(defines != null)
                {
                    // Split on ';' without trimming. An empty part, as in "A;;B", becomes an
                    // empty-string key.
                    foreach(string s in defines.Split(';'))
                        definesHash[s] = true;
                }
            }
            // The built-in defines are added for the personality found at construction.
            AddDefaultDefines(projectPersonality);
        }

        /// <summary>
        /// Adds each given name as a define; a null array adds nothing.
        /// </summary>
        void AddDefines(string[] defines)
        {
            if (defines != null)
            {
                foreach(string s in defines)
                    definesHash[s] = true;
            }
        }

        /// <summary>
        /// Adds defines shared by every target first. .NET adds its own set and stops; native
        /// targets add native defines and one platform set.
        /// </summary>
        void AddDefaultDefines(string personality)
        {
            definesHash["VER350"] = true;
            definesHash["DCC"] = true;
            definesHash["CONDITIONALEXPRESSIONS"] = true;
            definesHash["UNICODE"] = true;
            if(personality == OTAIDEPersonalities.sDelphiDotNetPersonality)
            {
                AddDefines(Compiler.DelphiDotNetDefines);
                return;
            }
            
            // These four defines are added only for native targets.
            definesHash["NATIVECODE"] = true;
            definesHash["WEAKREF"] = true;
            definesHash["WEAKINTFREF"] = true;
            definesHash["MANAGED_RECORD"] = true;
            
            // Without a project the platform is empty, which falls through to the Win32 set.
            string platform = "";
            if(project != null)
                platform = project.CurrentPlatform;
            
            if (platform == "OSX32") {
                AddDefines(Compiler.OSX32Defines);
            } else if (platform == "OSX64") {
                AddDefines(Compiler.OSX64Defines);
            } else if (platform == "Win64") {
                AddDefines(Compiler.Win64Defines);
            } else if (platform == "Linux32") {
                AddDefines(Compiler.Linux32Defines);
            } else if (platform == "Linux64") {
                AddDefines(Compiler.Linux64Defines);
            } else if (platform == "iOSSimulator") {
                AddDefines(Compiler.iOS32Defines);
            } else if (platform == "iOSDevice32") {
                AddDefines(Compiler.iOSArm32Defines);
            } else if (platform == "iOSDevice64") {
                AddDefines(Compiler.iOSArm64Defines);
            } else if (platform == "iOSSimARM64") {
                AddDefines(Compiler.iOSSimArm64Defines);
            } else if (platform == "Android") {
                AddDefines(Compiler.AndroidArmDefines);
            } else if (platform == "Android64") {
                AddDefines(Compiler.AndroidArm64Defines);
            } else if (platform == "WinNX32") {
                AddDefines(Compiler.WinNX32Defines);
            } else if (platform == "WinIoT32") {
                AddDefines(Compiler.WinIoT32Defines);
            } else {
                // Any platform string not matched above gets the Win32 defines.
                AddDefines(Compiler.Win32Defines);
            }
        }
        
        //
        //	browser interface for the navigation objects.
        //
        string ICompileInformation.GetAssemblyLocation(IntPtr unit)
        {
            // Asks the compiler for the assembly location of a unit; any failure gives null.
            Lock();
            try {
               return CompilerInstance.BrowserGetAssemblyLocation(unit);
            } catch (Exception) {
                return null;
            } finally {
                UnLockAndCheckCancelation();
            }
        }

        /// <summary>
        /// Reports whether the debugger is running; symbol lookups below return nothing while it
        /// runs.
        /// </summary>
        bool ICompileInformation.DebuggerRunning
        {
            get
            {
                return Compiler.IsDebuggerRunning();
            }
        }


        /// <summary>
        /// Linear search with the given comparison; null entries in the list never match.
        /// </summary>
        public static bool StringListContains(List<string> list, string item, StringComparison comparision)
        {
            foreach (var li in list) {
                if (li != null && li.Equals(item, comparision)) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Looks for filename in an ordered list of directories and returns the first full path
        /// found, or null. When namespace prefixes are given, a prefixed file in a directory beats
        /// the plain name in that same directory.
        /// </summary>
        private string FindFileOnCompilerSearchPath(string filename, string[] firstPaths, bool allowDelphiDefaultSourceDirectory, ArrayList namespacePrefixes)
        {
            // The order is firstPaths, then compilerSearchPath, with nulls and case-insensitive
            // duplicates dropped.
            List<string> fullPath = new List<string>();
            if (firstPaths != null) {
                foreach (var dir in firstPaths) {
                    if (dir != null && !DelphiProjectSymbolManager.StringListContains(fullPath, dir, StringComparison.OrdinalIgnoreCase)) {
                        fullPath.Add(dir);
                    }
                }
            }
            if (compilerSearchPath != null) {
                for (int i = 0; i < compilerSearchPath.Count; ++i) {
                    if (compilerSearchPath[i] != null && !StringListContains(fullPath, compilerSearchPath[i], StringComparison.OrdinalIgnoreCase)) {
                        fullPath.Add(compilerSearchPath[i]);
                    }
                }
            }
            // The cache lives until the next ParserGoal resets it, so each directory is listed
            // once per parse.
            if (directoryListCache == null)
                directoryListCache = new Dictionary<string, System.Collections.Generic.HashSet<string>>(StringComparer.InvariantCultureIgnoreCase);
            {
                for (int i = 0; i < fullPath.Count; ++i)
                {
                    string fullFileName = Path.Combine(fullPath[i], filename);
                    // Files that DelphiDomHandler treats as default source files are skipped
                    // unless the caller allows them.
                    if (!allowDelphiDefaultSourceDirectory && DelphiDomHandler.IsDelphiDefaultSourceFile(fullFileName)) {
                        continue;
                    }
                    
                    // The directory comes from the combined path, so a filename with a subfolder
                    // lists that subfolder.
                    string directory = Path.GetDirectoryName(fullFileName);
                    string plainName = Path.GetFileName(filename);

                    System.Collections.Generic.HashSet<string> fileList;
                    // A missing directory is cached as an empty set and is not checked again
                    // during this parse.
                    if (!directoryListCache.TryGetValue(directory, out fileList)) {
                        fileList = new HashSet<string>(StringComparer.InvariantCultureIgnoreCase);
                        directoryListCache.Add(directory, fileList);
                        if (Directory.Exists(directory)) {
                            foreach (string file in Directory.GetFiles(directory)) {
                                fileList.Add(Path.GetFileName(file));
                            }
                        }
                    }

                    if (fileList.Count > 0) {
                        // Example: prefixes System and Vcl, filename Classes.pas, directory
                        // holding System.Classes.pas: that file is returned before any plain
                        // Classes.pas is checked.
                        if (namespacePrefixes != null) {
                            for (int j = 0; j < namespacePrefixes.Count; j++)
                            {
                                string nsFileName = ((string)namespacePrefixes[j]) + '.' + plainName;
                                if (fileList.Contains(nsFileName))
                                {
                                    return Path.Combine(directory, nsFileName);
                                }
                            }
                        }
                        if (fileList.Contains(plainName)) {
                            return fullFileName;
                        }
                    }
                }
                // Null when no directory in the list holds the file under any of the tried names.
                return null;
            }
        }

        /// <summary>
        /// Opens a file the scanner asks for by name. It searches the current directory, the folder
        /// of the file being parsed, the project folder, and then the compiler search path, without
        /// namespace prefixes.
        /// </summary>
        ISourceProvider ISourceProviderCreator.OpenSource(string filename)
        {
            string fullFileName = null;

            Lock();
            try
            {
                // Entries can be null, for example the goal folder when no parse is running.
                // FindFileOnCompilerSearchPath skips nulls.
                string[] firstPaths = new string[]
                {
                    Path.GetFullPath("."),
                    Path.GetDirectoryName(currentGoal),
                    this.projectFileName != null ? Path.GetDirectoryName(this.projectFileName) : null
                };
                // Default source files are allowed here, unlike the unit lookup in
                // InternalFindSearchPathUnit.
                fullFileName = this.FindFileOnCompilerSearchPath(filename, firstPaths, true, null);

                if(fullFileName != null)
                {
                    IOTAFileReader fr = FileService.GetReader(fullFileName, 0);
                    if(fr != null)
                    {
                        FileInfo info;
                        // The opened file gets its own FileInfo marker, with old offsets cleared,
                        // because the scanner records its lines anew.
                        int fileIndex = GetFileInfoIndex(fullFileName, out info);
                        info.ClearOffsets();
                        
                        // The returned provider carries the marker, so messages and lines from
                        // this file land in its FileInfo.
                        return new ReaderPieces(fr, fileIndex, fullFileName);
                    }
                }
                // Null when the file is not found or the virtual file service gives no reader.
                return null;
            }
            finally
            {
                UnLock();
            }
        }

        //
        //	This methods may silently fail. It is debatable as to whether it should throw (an) 
        //	exception(s) if it does start up a compiler. It also tries to defer creating a request 
        //	until one is needed.
        //
        Compiler compCache;
        /// <summary>
        /// Creates the compiler on first use for the current platform and keeps it until
        /// UpdateProject sees a platform change or Dispose clears it.
        /// </summary>
        protected internal virtual Compiler CompilerInstance
        {
            get
            {
                if(compCache == null)
                {
                    string platform = "";
                    // .NET compilers get an empty platform. Native ones use the project's
                    // platform, else the active project's, else "Win32".
                    if(!isDelphiDotNet)
                    {
                        if(project != null)
                        {
                            platform = project.CurrentPlatform;
                        }
                        else
                        {
                            IOTAModuleServices modules = (IOTAModuleServices)ElreviaIDE.GetService(typeof(IOTAModuleServices));
                            
                            if(modules != null && modules.ActiveProject != null)
                                platform = modules.ActiveProject.CurrentPlatform;
                            else
                                platform = "Win32";
                        }
                    }
                    compCache = compFactory.CreateCompiler(this.isDelphiDotNet, platform);
                }
                return compCache;
            }
        }

        /// <summary>
        /// Two-call pattern: a call with a null buffer returns the count, then a second call fills
        /// an array of that size.
        /// </summary>
        IntPtr[] ICompileInformation.BrowserGetSymbolsFromUnit(IntPtr unit)
        {
            Lock();
            IntPtr[] syms;
            try
            {
                // A size of zero skips the second call and returns an empty array.
                int size = CompilerInstance.BrowserGetSymbolsFromUnit(unit, null);
                syms = new IntPtr[size];
                if(size > 0)
                    CompilerInstance.BrowserGetSymbolsFromUnit(unit, syms);
            }
            finally
            {
                UnLockAndCheckCancelation();
            }
            return syms;
        }

        IntPtr[] ICompileInformation.BrowserGetSymbolsFromScope(IntPtr scope)
        {
            Lock();
            try
            {
                // The array is sized from the count of the first call, which passes different flag
                // values from the fill call below.
                int size = CompilerInstance.GetSymbolsFromRoot(scope, (Compiler.SQ_Flags)0x4F20, null);
                IntPtr[] syms = new IntPtr[size];
                if(size > 0)
                    CompilerInstance.GetSymbolsFromRoot(scope, (Compiler.SQ_Flags)0x4F00, syms);
                
                return syms;
            }
            finally
            {
                UnLockAndCheckCancelation();
            }
        }

        /// <summary>
        /// Same count-then-fill pattern, for the type parameters of a class.
        /// </summary>
        IntPtr[] ICompileInformation.BrowserGetClassTypeParams(IntPtr scope)
        {
            Lock();
            try
            {
                int size = CompilerInstance.BrowserGetClassTypeParams(scope, null);
                IntPtr[] syms = new IntPtr[size];
                if(size > 0)
                    CompilerInstance.BrowserGetClassTypeParams(scope, syms);

                return syms;
            }
            finally
            {
                UnLockAndCheckCancelation();
            }
        }
        
        UnitFreeHooker ICompileInformation.UnitFreeHooker
        {
            get
            {
                return CompilerInstance.UnitFreeHooker;
            }
        }

        /// <summary>
        /// Compiler state handle used for this project's options. -1 means none has been fetched or
        /// created yet.
        /// </summary>
        int compState = -1;
        /// <summary>
        /// True only when this manager created compState through NewCompState, so only such a state
        /// is cleared by ClearCompStat.
        /// </summary>
        bool compStateCreated = false;

        /// <summary>
        /// Frees a compiler state this manager created. The native clear is skipped during a
        /// background compile, but the handle is forgotten in either case.
        /// </summary>
        void ClearCompStat()
        {
            if(compStateCreated)
            {
                if(!Compiler.IsBackgroundCompileActive())
                {
                    Lock();
                    try
                    {
                        CompilerInstance.ClearCompState(compState);
                    }
                    finally
                    {
                        UnLock();
                    }
                }
                compStateCreated = false;
                compState = -1;
            }
        }

        /// <summary>
        /// Looks a name up in a compiler scope. Cancellation is checked before the lock, the
        /// debugger yields zero, and internal errors are logged and yield zero.
        /// </summary>
        IntPtr ICompileInformation.GetSymbolFromScope(string symbolName, IntPtr scopeSymbol)
        {
            if (Compiler.MainThreadRequest()) throw new ParseStopException();
            // While the debugger runs, no compiler lookup is made.
            if (Compiler.IsDebuggerRunning()) return IntPtr.Zero;
            if(symbolName != null && scopeSymbol != IntPtr.Zero)
            {
                Lock();
                try
                {
                    return CompilerInstance.FindSymFromScope(symbolName, scopeSymbol, 0);
                }
                catch(ParseStopException)
                {
                    throw;
                }
                catch (Exception e) 
                {
                    // Non-cancellation errors go to the scanner's debug output and the method
                    // falls through to zero.
                    Scanner.DebugErrorMessage("Internal error: " + symbolName + ": " + e.Message);
                }
                finally
                {
                    UnLockAndCheckCancelation();
                }
            }
            return IntPtr.Zero;
        }
        
        /// <summary>
        /// Returns the unit symbol for a compiler unit handle. A zero handle returns at once, and
        /// cancellation is checked before locking.
        /// </summary>
        IntPtr ICompileInformation.GetUnitSymbol(IntPtr unit)
        {
            if (unit == IntPtr.Zero) return IntPtr.Zero;

            if (Compiler.MainThreadRequest()) throw new ParseStopException();

            Lock();
            try
            {
                if (Compiler.IsDebuggerRunning()) return IntPtr.Zero;
                return CompilerInstance.BrowserGetUnitSymbol(unit);
            }
            catch(ParseStopException)
            {
                throw;
            }
            catch (Exception e) 
            {
                Scanner.DebugErrorMessage("Internal error: " + e.Message);
            }
            finally
            {
                UnLockAndCheckCancelation();
            }
            return IntPtr.Zero;
        }

        /// <summary>
        /// Finds a named symbol inside a compiler unit. A null name, a zero unit or a running
        /// debugger gives zero.
        /// </summary>
        IntPtr ICompileInformation.GetSymbolFromUnit(IntPtr unit, string symbolName)
        {
            if (Compiler.MainThreadRequest()) throw new ParseStopException();
            Lock();
            try
            {
                if (Compiler.IsDebuggerRunning()) return IntPtr.Zero;
                if(symbolName != null && unit != IntPtr.Zero)
                {
                    return CompilerInstance.BrowserFindSymUnit(unit, symbolName);
                }
            }
            catch(ParseStopException)
            {
                throw;
            }
            catch (Exception e) 
            {
                Scanner.DebugErrorMessage("Internal error: " + symbolName + ": " + e.Message);
            }
            finally
            {
                UnLockAndCheckCancelation();
            }
            return IntPtr.Zero;
        }

        /// <summary>
        /// Maps the compiler's symbol flags to a SymKind. A zero symbol or a swallowed error gives
        /// SY_PROPERTY.
        /// </summary>
        SymKind ICompileInformation.GetSymbolKind(IntPtr symbol)
        {
            Lock();
            Compiler.GSF_Flags flags;
            SymKind skind;
            try
            {
                if(symbol != IntPtr.Zero)
                {
                    
                    flags = CompilerInstance.GetSymbolFlags(symbol);

                    // Only the bits under GSF_SYMTYPE select the case below; the other flags
                    // refine it.
                    Compiler.GSF_Flags symType = flags & Compiler.GSF_Flags.GSF_SYMTYPE;

                    switch(symType)
                    {
                    // Symbols of unknown type are treated as variables.
                    case Compiler.GSF_Flags.GSF_UNKNOWN:
                        skind = SymKind.SY_VAR;
                        break;
                    case Compiler.GSF_Flags.GSF_TYPE:
                        skind = SymKind.SY_TYPE;
                        break;
                    // Parameters are split by the GSF_PARKIND bits: the VARARGS value gives a var
                    // parameter, CONSTPAR a const parameter, all PARKIND bits an out parameter,
                    // and any other value a plain parameter.
                    case Compiler.GSF_Flags.GSF_PARAMETER:
                        switch(flags & Compiler.GSF_Flags.GSF_PARKIND)
                        {
                        case Compiler.GSF_Flags.GSF_VARARGS:
                            skind = SymKind.SY_VARPAR;
                            break;
                        case Compiler.GSF_Flags.GSF_CONSTPAR:
                            skind = SymKind.SY_CONSTPAR;
                            break;
                        case Compiler.GSF_Flags.GSF_PARKIND:
                            skind = SymKind.SY_OUTPAR;
                            break;
                        default:
                            skind = SymKind.SY_PAR;
                            break;
                        }
                        break;
                    case Compiler.GSF_Flags.GSF_CONSTANT:
                        skind = SymKind.SY_CONST;
                        break;
                    // A variable with the member bit is a field; otherwise it is a plain variable.
                    case Compiler.GSF_Flags.GSF_VARIABLE:
                        if((flags & Compiler.GSF_Flags.GSF_MEMBER) != 0)
                            skind = SymKind.SY_FIELD;
                        else
                            skind = SymKind.SY_VAR;
                        break;
                    // Procedures and functions are classed the same way. Constructor wins over
                    // destructor, which wins over member method, and anything else is a plain
                    // procedure.
                    case Compiler.GSF_Flags.GSF_PROCEDURE:
                    case Compiler.GSF_Flags.GSF_FUNCTION:
                        if((flags & Compiler.GSF_Flags.GSF_PROC_CTOR) != 0)
                            skind = SymKind.SY_CONSTRUCTOR;
                        else if((flags & Compiler.GSF_Flags.GSF_PROC_DTOR) != 0)
                            skind = SymKind.SY_DESTRUCTOR;
                        else if((flags & Compiler.GSF_Flags.GSF_MEMBER) != 0)
                            skind = SymKind.SY_METHOD;
                        else 
                            skind = SymKind.SY_PROC;
                        break;
                    case Compiler.GSF_Flags.GSF_UNIT:
                        skind = SymKind.SY_NAMESPACE;
                        break;
                    case Compiler.GSF_Flags.GSF_LABEL:
                        skind = SymKind.SY_LABEL;
                        break;
                    case Compiler.GSF_Flags.GSF_PROPERTY:
                        skind = SymKind.SY_PROPERTY;
                        break;
                    default:
                        // Any other type value is reported as a property.
                        skind = SymKind.SY_PROPERTY;
                        break;
                    }

                    return skind;
                }
            }
            catch(ParseStopException)
            {
                throw;
            }
            catch
            {
            }
            finally
            {
                UnLockAndCheckCancelation();
            }
            return SymKind.SY_PROPERTY;
        }

        /// <summary>
        /// Builds SymFlags from compiler flags: property access for properties, and
        /// method-reference and array-property marks for types. A zero symbol or a swallowed error
        /// gives no flags.
        /// </summary>
        SymFlags ICompileInformation.GetSymbolFlags(IntPtr symbol)
        {
            SymFlags retVal = 0;
            Lock();
            try
            {
                if(symbol != IntPtr.Zero)
                {
                    Compiler.GSF_Flags flags = CompilerInstance.GetSymbolFlags(symbol);

                    Compiler.GSF_Flags symType = flags & Compiler.GSF_Flags.GSF_SYMTYPE;

                    // For properties the GSF_PARKIND bits give access: the VARARGS value means
                    // read and write, CONSTPAR read only, all bits write only, and any other value
                    // no access flag.
                    if(symType == Compiler.GSF_Flags.GSF_PROPERTY)
                    {
                        switch(Compiler.GSF_Flags.GSF_PARKIND & flags)
                        {   
                        case Compiler.GSF_Flags.GSF_VARARGS:
                            retVal |= SymFlags.SF_PROPERTY_CANREAD | SymFlags.SF_PROPERTY_CANWRITE;
                            break;
                        case Compiler.GSF_Flags.GSF_CONSTPAR:
                            retVal |= SymFlags.SF_PROPERTY_CANREAD;
                            break;
                        case Compiler.GSF_Flags.GSF_PARKIND:
                            retVal |= SymFlags.SF_PROPERTY_CANWRITE;
                            break;
                        }
                    }
                    // This tests GSF_TYPE as a bit of the flags, not as the masked type value used
                    // above.
                    if((flags & Compiler.GSF_Flags.GSF_TYPE) != 0)
                    {
                        if((flags & Compiler.GSF_Flags.GSF_METHREF) != 0)
                            retVal |= SymFlags.SF_METHODREF;
                        if((flags & Compiler.GSF_Flags.GSF_PROP_ARRAY) != 0)
                            retVal |= SymFlags.SF_PROPARRAY;
                    }
                }
            }
            catch(ParseStopException)
            {
                throw;
            }
            catch
            {
            }
            finally
            {
                UnLockAndCheckCancelation();
            }
            return retVal;
        }

        /// <summary>
        /// Returns the symbol's type text with the kind text left out, through
        /// StringNameHash.GetString. A zero symbol gives null.
        /// </summary>
        string ICompileInformation.GetSymbolTypeName(IntPtr symbol)
        {
            if (symbol != IntPtr.Zero)
            {
                Lock();
                try
                {
                    // The native text buffer is turned into a string by StringNameHash.
                    return StringNameHash.GetString(CompilerInstance.BrowserGetSymbolTextBuff(symbol, Compiler.ST_Flags.ST_NOKINDTEXT));
                }
                finally
                {
                    UnLockAndCheckCancelation();
                }
            }
            return null;
        }

        /// <summary>
        /// Same call with ST_UNITNAMEONLY, which returns the unit name text of the symbol's type.
        /// </summary>
        string ICompileInformation.GetSymbolTypeUnitName(IntPtr symbol)
        {
            if (symbol != IntPtr.Zero)
            {
                Lock();
                try
                {
                    return StringNameHash.GetString(CompilerInstance.BrowserGetSymbolTextBuff(symbol, Compiler.ST_Flags.ST_UNITNAMEONLY));
                }
                finally
                {
                    UnLockAndCheckCancelation();
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the compiler's type symbol for a symbol, or zero for a zero symbol.
        /// </summary>
        IntPtr ICompileInformation.GetTypeSymbol(IntPtr symbol)
        {
            if (symbol != IntPtr.Zero)
            {
                Lock();
                try
                {
                    return CompilerInstance.BrowserGetTypeSymbol(symbol);
                }
                finally
                {
                    UnLockAndCheckCancelation();
                }
            }
            return IntPtr.Zero;
        }
        
        /// <summary>
        /// Passes the symbol to the compiler under the lock, with no zero check.
        /// </summary>
        IntPtr ICompileInformation.GetTypeFromSymbol(IntPtr symbol)
        {
            Lock();
            try
            {
                return CompilerInstance.GetTypeFromSymbol(symbol);
            }
            finally
            {
                UnLockAndCheckCancelation();
            }
        }
        

        /// <summary>
        /// Converts a 10-byte x87 extended value, read from the compiler, into a double. Results
        /// that fall outside the handled range come back as 0.0, as coded below.
        /// </summary>
        double ExtendedBytesToDouble(byte[] bytes)
        {
            // Byte 9's top bit is the sign, and the 15-bit exponent spans the rest of byte 9 and
            // byte 8.
            int sign = bytes[9] & 0x80;
            int exponent = ((bytes[9] & 0x7F) << 8) | bytes[8];
            // Byte 7's top bit is the explicit integer bit. The remaining 63 bits, from byte 7
            // down to byte 0, are the fraction.
            int integerBit = (bytes[7] & 0x80) >> 7;

            long mantissa = ((long)(bytes[7] & 0x7F) << 56) | ((long)bytes[6] << 48) | ((long)bytes[5] << 40) | ((long)bytes[4] << 32)
                          | ((long)bytes[3] << 24) | ((long)bytes[2] << 16) | ((long)bytes[1] << 8) | bytes[0];

            // A zero exponent gives 0.0.
            if (exponent == 0)
                return 0.0;
            // A cleared integer bit also gives 0.0.
            if (integerBit == 0)
                return 0.0;
            // An all-ones exponent means a NaN when the fraction is non-zero, and otherwise
            // infinity with the stored sign.
            if (exponent == 32767)
            {
                if (mantissa != 0)
                    return double.NaN;
                else if (sign == 0)
                    return double.PositiveInfinity;
                else
                    return double.NegativeInfinity;
            }
            // Keeps the top 52 of the 63 fraction bits, the width of a double's fraction.
            mantissa >>= 11;
            // Rebias from the extended bias 16383 to the double bias 1023: 16383 - 1023 = 15360.
            // Example: 1.0 has exponent 16383, so this becomes 1023 with fraction 0, and the bits
            // built below are 1023 << 52, which is 1.0.
            exponent -= 15360;
            // An exponent too large for a double returns 0.0 as coded here.
            if (exponent >= 2047) 
                return 0.0;
            // Values below the double subnormal range give 0.0.
            if (exponent < -51)
                return 0.0;
            // A negative rebased exponent becomes a subnormal. The implicit bit is added, then the
            // mantissa is shifted right by (1 - exponent): for exponent -3, that is 4 places with
            // exponent 0.
            if (exponent < 0)
            {
                mantissa = (mantissa | 0x0010000000000000) >> 1 - exponent;
                exponent = 0;
            }
            // sign holds 0x80, so shifting it 56 places sets bit 63, the double's sign bit.
            return BitConverter.Int64BitsToDouble((long)sign << 56 | (long)exponent << 52 | mantissa);

        }

        /// <summary>
        /// Reads a constant's value from the compiler and boxes it by type code. Small ordinals
        /// arrive in the handle itself, while reals, 64-bit numbers, currency and strings arrive as
        /// a pointer to storage.
        /// </summary>
        object ICompileInformation.GetSymbolValue(IntPtr symbol)
        {
            Lock();
            try
            {
                IntPtr typeSym = CompilerInstance.GetTypeFromSymbol(symbol);
                Compiler.TypeCode type = (Compiler.TypeCode)CompilerInstance.BrowserGetTypeCodeType(typeSym);
                // For the cases below this handle is either the value itself or the address of the
                // value, depending on the type code.
                IntPtr ptr = CompilerInstance.BrowserGetSymbolValue(symbol);
                switch(type)
                {
                case Compiler.TypeCode.TC_BOOL:
                    // Any non-zero handle reads as true.
                    return (ptr != (IntPtr)0);
                case Compiler.TypeCode.TC_WCHAR:
                case Compiler.TypeCode.TC_CHAR:
                    // Char values arrive in the handle and are truncated to a char.
                    return (char)(long)ptr;
                case Compiler.TypeCode.TC_SINGLE:
                case Compiler.TypeCode.TC_EXTENDED:
                case Compiler.TypeCode.TC_DOUBLE:
                    // Each real kind is read as 10 bytes and converted by ExtendedBytesToDouble; a
                    // zero pointer gives 0.0.
                    if(ptr != IntPtr.Zero)
                    {
                        byte[] dbl_b = new byte[10];
                        Marshal.Copy(ptr, dbl_b, 0, 10);
                        return ExtendedBytesToDouble(dbl_b);
                    }
                    else
                        return (double)0;
                // TDateTime is read the same way as a real and then passed to DateTime.FromOADate;
                // a zero pointer gives the OLE date zero.
                case Compiler.TypeCode.TC_TDATETIME:
                    if(ptr != IntPtr.Zero)
                    {
                        byte[] dbl_b = new byte[10];
                        Marshal.Copy(ptr, dbl_b, 0, 10);
                        return DateTime.FromOADate(ExtendedBytesToDouble(dbl_b));
                    }
                    else
                        return DateTime.FromOADate(0);
                // Currency is a 64-bit integer scaled by 10000: raw 12345 becomes 1.2345.
                case Compiler.TypeCode.TC_CURRENCY:
                    if(ptr != IntPtr.Zero)
                        return decimal.Round((decimal)System.Runtime.InteropServices.Marshal.ReadInt64(ptr, 0), 0)/10000;
                    else
                        return (decimal)0;
                // 8- and 16-bit signed values are truncated from the handle through long.
                case Compiler.TypeCode.TC_INT_8:
                    return (sbyte)(long)ptr;
                case Compiler.TypeCode.TC_INT_16:
                    return (short)(long)ptr;
                case Compiler.TypeCode.TC_INT_32:
                    return (int)ptr;
                case Compiler.TypeCode.TC_INT_64:
                    // 64-bit signed values are read through the pointer. A zero pointer gives
                    // null, while the unsigned case below gives 0.
                    if(ptr != IntPtr.Zero)
                        return (long)System.Runtime.InteropServices.Marshal.ReadInt64(ptr, 0);
                    else
                        return null;
                case Compiler.TypeCode.TC_UINT_8:
                    return (byte)(long)ptr;
                case Compiler.TypeCode.TC_UINT_16:
                    return (ushort)(long)ptr;
                case Compiler.TypeCode.TC_UINT_32:
                    return (uint)(int)ptr;
                case Compiler.TypeCode.TC_UINT_64:
                    if(ptr != IntPtr.Zero)
                        return (ulong)System.Runtime.InteropServices.Marshal.ReadInt64(ptr, 0);
                    else
                        return (ulong)0;
                // Short strings hold a length byte followed by that many bytes, decoded as ASCII.
                // A zero pointer or a zero length gives "".
                case Compiler.TypeCode.TC_STRING:
                    if(ptr == IntPtr.Zero)
                        return "";
                    else
                    {
                        // Example: bytes 3,'a','b','c' give length 3 and the string "abc".
                        byte length = Marshal.ReadByte(ptr, 0);
                        if(length > 0)
                        {
                            byte[] sv_b = new byte[length];
                            Marshal.Copy(new IntPtr(ptr.ToInt64() + 1), sv_b, 0, (int)length);
                            // the system unit defines these char types as single byte ANSI, so the same is assumed here
                            return new ASCIIEncoding().GetString(sv_b, 0, (int)length);
                        }
                        else
                            return "";
                    }
                // The text is read as a null-terminated ANSI string starting 12 bytes past the
                // pointer.
                case Compiler.TypeCode.TC_LSTRING:
                    if(ptr != IntPtr.Zero)
                        return Marshal.PtrToStringAnsi(new IntPtr(ptr.ToInt64() + 12));
                    else
                        return "";
                case Compiler.TypeCode.TC_USTRING:
                        if(ptr != IntPtr.Zero)
                            return Marshal.PtrToStringUni(new IntPtr(ptr.ToInt64() + 12));
                        else
                            return "";
                // Wide strings are read as a BSTR directly from the pointer.
                case Compiler.TypeCode.TC_WSTRING:
                        if(ptr != IntPtr.Zero)
                            return Marshal.PtrToStringBSTR(ptr);
                        else
                            return "";
                // Any other type code returns the handle as an int.
                default:
                    return (int)ptr;
                }
            }
            finally
            {
                UnLockAndCheckCancelation();
            }
        }

        /// <summary>
        /// Gets the type code of a compiler type and maps it to a TypeForm; a zero type gives
        /// TF_VOID.
        /// </summary>
        TypeForm ICompileInformation.BrowserGetTypeCodeType(IntPtr type)
        {
            if (type != IntPtr.Zero)
            {
                Lock();
                try
                {
                    Compiler.TypeCode typeCode = (Compiler.TypeCode)CompilerInstance.BrowserGetTypeCodeType(type);
                    return this.GetTypeFormFromTypeCode(typeCode);
                }
                finally
                {
                    UnLockAndCheckCancelation();
                }
            }
            return TypeForm.TF_VOID;
        }

        /// <summary>
        /// Collapses the compiler's type codes into the parser's TypeForm values. Codes that are
        /// not listed, and any exception, give TF_VOID.
        /// </summary>
        private TypeForm GetTypeFormFromTypeCode(Compiler.TypeCode typeCode)
        {
            try
            {
                switch (typeCode)
                {
                    case Compiler.TypeCode.TC_UNKNOWN:
                        return TypeForm.TF_VOID;

                    case Compiler.TypeCode.TC_VOID:
                        return TypeForm.TF_VOID;

                    case Compiler.TypeCode.TC_BOOL:
                        return TypeForm.TF_BOOL;

                    case Compiler.TypeCode.TC_CHAR:
                        return TypeForm.TF_CHAR;

                    case Compiler.TypeCode.TC_WCHAR:
                        return TypeForm.TF_WCHAR;

                    case Compiler.TypeCode.TC_ENUM:
                        return TypeForm.TF_ENUM;

                    // Every integer width, signed or unsigned, maps to TF_INT.
                    case Compiler.TypeCode.TC_INT_8:
                    case Compiler.TypeCode.TC_UINT_8:
                    case Compiler.TypeCode.TC_INT_16:
                    case Compiler.TypeCode.TC_UINT_16:
                    case Compiler.TypeCode.TC_INT_32:
                    case Compiler.TypeCode.TC_UINT_32:
                    case Compiler.TypeCode.TC_INT_64:
                    case Compiler.TypeCode.TC_UINT_64:
                        return TypeForm.TF_INT;

                    case Compiler.TypeCode.TC_POINTER:
                        return TypeForm.TF_POINTER;

                    case Compiler.TypeCode.TC_INSTANCE:
                        return TypeForm.TF_INSTANCE;

                    case Compiler.TypeCode.TC_CLASSREF:
                        return TypeForm.TF_CLASSREF;
                      
                    case Compiler.TypeCode.TC_PROCEDURE:
                        return TypeForm.TF_PROCEDURE;

                    // Every floating, fixed-point and date kind maps to TF_REAL.
                    case Compiler.TypeCode.TC_SINGLE:
                    case Compiler.TypeCode.TC_DOUBLE:
                    case Compiler.TypeCode.TC_EXTENDED:
                    case Compiler.TypeCode.TC_COMP:
                    case Compiler.TypeCode.TC_REAL:
                    case Compiler.TypeCode.TC_CURRENCY:
                    case Compiler.TypeCode.TC_TDATETIME:
                        return TypeForm.TF_REAL;

                    case Compiler.TypeCode.TC_SET:
                        return TypeForm.TF_SET;

                    // Short and long strings share TF_LSTRING.
                    case Compiler.TypeCode.TC_STRING:
                    case Compiler.TypeCode.TC_LSTRING:
                        return TypeForm.TF_LSTRING;

                    case Compiler.TypeCode.TC_WSTRING:
                        return TypeForm.TF_WSTRING;

                    case Compiler.TypeCode.TC_USTRING:
                        return TypeForm.TF_USTRING;

                    case Compiler.TypeCode.TC_INTERFACE:
                        return TypeForm.TF_INTERFACE;

                    case Compiler.TypeCode.TC_ARRAY:
                        return TypeForm.TF_ARRAY;

                    case Compiler.TypeCode.TC_RECORD:
                        return TypeForm.TF_RECORD;

                    case Compiler.TypeCode.TC_OBJECT:
                        return TypeForm.TF_OBJECT;

                    case Compiler.TypeCode.TC_VARIANT:
                        return TypeForm.TF_VARIANT;

                    case Compiler.TypeCode.TC_FILE:
                        return TypeForm.TF_FILE;

                    case Compiler.TypeCode.TC_TEXT:
                        return TypeForm.TF_TEXT;

                    // Closures are treated as procedure types, and dynamic arrays below as arrays.
                    case Compiler.TypeCode.TC_CLOSURE:
                        return TypeForm.TF_PROCEDURE;

                    case Compiler.TypeCode.TC_DYNARRAY:
                        return TypeForm.TF_ARRAY;

                    // Memory pointers and references have no TypeForm of their own and map to
                    // TF_VOID.
                    case Compiler.TypeCode.TC_MEMPTR:
                    case Compiler.TypeCode.TC_REFERENCE:
                        return TypeForm.TF_VOID;

                    case Compiler.TypeCode.TC_HELPER:
                        return TypeForm.TF_HELPER;

                    case Compiler.TypeCode.TC_GENPARAM:
                        return TypeForm.TF_GENPARAM;

                    case Compiler.TypeCode.TC_GENINST:
                        return TypeForm.TF_GENINST;
                }
            }
            catch (Exception e)
            {
                Scanner.DebugErrorMessage("Internal error: " + e.Message);
            }
            return TypeForm.TF_VOID;
        }
        
        /// <summary>
        /// Maps the symbol's type code straight to a TypeForm; a zero symbol gives TF_VOID.
        /// </summary>
        TypeForm ICompileInformation.GetSymbolTypeKind(IntPtr symbol)
        {
            if (symbol != IntPtr.Zero)
            {
                Lock();
                try
                {
                    return GetTypeFormFromTypeCode((Compiler.TypeCode)CompilerInstance.GetTypeCodeFromSym(symbol));
                }
                finally
                {
                    UnLockAndCheckCancelation();
                }
                
            }
            return TypeForm.TF_VOID;
        }
        

        /// <summary>
        /// Returns all overloads of symbol in scope. With no overloads, or a zero scope or symbol,
        /// it returns a single-element array holding just the symbol.
        /// </summary>
        IntPtr[] ICompileInformation.GetSymbolOverloads(IntPtr scope, IntPtr symbol)
        {
            if(scope != IntPtr.Zero && symbol != IntPtr.Zero)
            {
                Lock();
                try
                {
                    int overloadCount = CompilerInstance.BrowserGetOverloads(scope, symbol, null);
                    // The count call with a null buffer decides whether a fill call is made.
                    if(overloadCount > 0)
                    {
                        IntPtr[] overloads = new IntPtr[overloadCount];
                        CompilerInstance.BrowserGetOverloads(scope, symbol, overloads);
 
                        return overloads;
                    }
                    else
                        return new IntPtr[]{symbol};
                }
                finally
                {
                    UnLockAndCheckCancelation();
                }
            }
            else
                return new IntPtr[]{symbol};
        }

        /// <summary>
        /// Returns the parameter symbols of a routine. For a non-static member procedure or
        /// function, the first returned symbol is dropped.
        /// </summary>
        IntPtr[] ICompileInformation.GetParameterSymbols(IntPtr scope)
        {
            if (scope != IntPtr.Zero)
            {
                Lock();
                try
                {
                    // The array is sized from this count, which includes SQ_RESULT_VAR; the fill
                    // call below passes only SQ_PARAMETERS.
                    int size = CompilerInstance.GetSymbolsFromRoot(scope, Compiler.SQ_Flags.SQ_PARAMETERS | Compiler.SQ_Flags.SQ_RESULT_VAR, null);
                    if (size > 0)
                    {
                        IntPtr[] syms = new IntPtr[size];
                        CompilerInstance.GetSymbolsFromRoot(scope, Compiler.SQ_Flags.SQ_PARAMETERS, syms);

                        Compiler.GSF_Flags flags = CompilerInstance.GetSymbolFlags(scope);
                        // All three conditions must hold: the member bit set, the static bit
                        // clear, and the procedure or function bit set.
                        if ((flags & Compiler.GSF_Flags.GSF_MEMBER) != 0 && (flags & Compiler.GSF_Flags.GSF_STATIC) == 0 && 
                            (((flags & Compiler.GSF_Flags.GSF_PROCEDURE) != 0) || ((flags & Compiler.GSF_Flags.GSF_FUNCTION) != 0))) 
                        {
                            // Example: five symbols returned give a four-element array holding
                            // entries 1 to 4.
                            IntPtr[] cutSyms = new IntPtr[size-1];
                            for (int i = 1; i < size; i++) 
                            {
                                cutSyms[i-1] = syms[i];
                            }
                            return cutSyms;
                        }
                        else
                        {
                            return syms;
                        }
                    }
                }
                finally
                {
                    UnLockAndCheckCancelation();
                }
            }
            // A zero scope, or a zero count, gives an empty array.
            return new IntPtr[0];
        }

        /// <summary>
        /// Returns the compiler's default-value text for a parameter of a routine.
        /// </summary>
        string ICompileInformation.GetParameterDefaultValue(IntPtr procSym, IntPtr parSym)
        {
            return CompilerInstance.BrowserGetDefaultValue(procSym, parSym);
        }

        /// <summary>
        /// Count-then-fill for the interfaces a type implements; zero symbol or count gives an
        /// empty array.
        /// </summary>
        IntPtr[] ICompileInformation.GetImplementedInterfaces(IntPtr symbol)
        {
            if (symbol != IntPtr.Zero)
            {
                Lock();
                try
                {
                    int size = CompilerInstance.BrowserGetImplementedInterfaces(symbol, null);
                    if (size > 0)
                    {
                        IntPtr[] interfaces = new IntPtr[size];
                        CompilerInstance.BrowserGetImplementedInterfaces(symbol, interfaces);
                        return interfaces;
                    }
                }
                finally
                {
                    UnLockAndCheckCancelation();
                }
            }

            return new IntPtr[0];
        }

        /// <summary>
        /// Returns the index type of an array symbol, or zero for a zero symbol.
        /// </summary>
        IntPtr ICompileInformation.GetArrayIndexTypeFromSym(IntPtr arraySymbol)
        {
            if (arraySymbol != IntPtr.Zero)
            {
                Lock();
                try
                {
                    return CompilerInstance.BrowserGetArrayIndex(arraySymbol);
                }
                finally
                {
                    UnLockAndCheckCancelation();
                }
            }
            return IntPtr.Zero;
        }

        /// <summary>
        /// Text of the symbol with no text flags, passed through StringNameHash.
        /// </summary>
        string ICompileInformation.GetSymbolText(IntPtr symbol)
        {
            Lock();
            try
            {
                return StringNameHash.GetString(CompilerInstance.BrowserGetSymbolTextBuff(symbol, 0));
            }
            finally
            {
                UnLockAndCheckCancelation();
            }
        }

        /// <summary>
        /// Result type, and below the result type's type, of a routine. Each passes the symbol to
        /// the compiler under the lock.
        /// </summary>
        IntPtr ICompileInformation.GetResultType(IntPtr symbol)
        {
            Lock();
            try
            {
                return CompilerInstance.BrowserGetResultType(symbol);
            }
            finally
            {
                UnLockAndCheckCancelation();
            }
        }
        IntPtr ICompileInformation.GetResultTypeType(IntPtr symbol)
        {
            Lock();
            try
            {
                return CompilerInstance.BrowserGetResultTypeType(symbol);
            }
            finally
            {
                UnLockAndCheckCancelation();
            }
        }

        IntPtr ICompileInformation.BrowserGetGenInstTypeSymbol(IntPtr type)
        {
            Lock();
            try
            {
                return CompilerInstance.BrowserGetGenInstTypeSymbol(type);
            }
            finally
            {
                UnLockAndCheckCancelation();
            }
        }

        /// <summary>
        /// Converts an offset in a numbered file to a location under the lock.
        /// </summary>
        public Location LocationFromOffset(int fileIndex, int offset)
        {
            Lock();
            try
            {
                FileInfo info = InfoFromIndex(fileIndex);
                
                if(info != null)
                    return info.LocationFromOffset(offset);
                
                // An unknown marker gives a location with a null file name and zeros.
                return new Location(null, 0, 0);
                
            }
            finally
            {
                UnLock();
            }
        }

        /// <summary>
        /// Wraps LineAtOffset into an OffsetInfo with line, column and file name.
        /// </summary>
        OffsetInfo IOffsetRetriever.LineOffsetInfo(int fileIndex, int offset, out int lineStart, out int lineEnd)
        {
            var l = this.LineAtOffset(fileIndex, offset, out lineStart, out lineEnd);
            return new OffsetInfo() { line = l.Line, col = l.Column, fileName = l.Filename }; 
        }

        /// <summary>
        /// Same as FileInfo.LineAtOffset for the file at this marker.
        /// </summary>
        public Location LineAtOffset(int fileIndex, int offset, out int lineStart, out int lineEnd)
        {
            Lock();
            try
            {
                FileInfo info = InfoFromIndex(fileIndex);
                
                if(info != null)
                    return info.LineAtOffset(offset, out lineStart, out lineEnd);

                lineStart = 0;
                lineEnd = 0;
                Location l;
                l.Filename = "";
                l.Line = 0;
                l.Column = 0;
                return l;
                
            }
            finally
            {
                UnLock();
            }
        }


        /// <summary>
        /// Runs UpdateOptionsLocked under the lock. It returns true when options were refetched.
        /// </summary>
        bool UpdateOptions()
        {
            Lock();
            try
            {
                return UpdateOptionsLocked();
            }
            finally
            {
                UnLock();
            }
        }
        /// <summary>
        /// Compiler option string last fetched for this manager; GetCompileOptions returns it.
        /// </summary>
        string cachedOptions = null;
        /// <summary>
        /// Refetches the compiler options and state once after options change, then refreshes the
        /// required-project list and makes sure a compiler state exists.
        /// </summary>
        bool UpdateOptionsLocked()
        {
            if(optionsModified)
            {
                // Cleared first, so nested calls during the refresh below do not repeat it.
                optionsModified = false;
                
                // With a project, the compiler fills both the options string and compState from
                // the project file.
                if(project != null)
                {
                    Compiler.GetCompilerOptions(project.FileName, ref cachedOptions, ref compState);
                }

                // Without a project, the options are borrowed from the active project's manager,
                // else from the first project in the group that has one, else taken from the
                // compiler for the active project's file.
                if(project == null)
                {
                    IOTAModuleServices modServices = (IOTAModuleServices)ElreviaIDE.GetService(typeof(IOTAModuleServices));
                    IOTAProjectGroup group = modServices.MainProjectGroup;
                    
                    if(group != null && group.ActiveProject != null)
                    {
                        // The active project's manager is asked for its options, which may refresh
                        // that manager's options as well.
                        DelphiProjectSymbolManager mgr = (DelphiProjectSymbolManager)group.ActiveProject.GetService(typeof(DelphiProjectSymbolManager));
                        if(mgr != null)
                        {
                            cachedOptions = mgr.GetCompileOptions();
                        }
                        else
                        {
                            for(int i = 0; i < group.ProjectCount; i++)
                            {
                                IOTAProject proj = group[i];
                                
                                mgr = (DelphiProjectSymbolManager)proj.GetService(typeof(DelphiProjectSymbolManager));
                                
                                if(mgr != null)
                                {
                                    cachedOptions = mgr.GetCompileOptions();
                                    break;
                                }
                            }
                        }
                        
                        // Only when no manager gave options is the compiler asked directly for the
                        // active project file.
                        if(cachedOptions == null)
                        {
                            Compiler.GetCompilerOptions(group.ActiveProject.FileName, ref cachedOptions, ref compState);
                        }
                    }
                }
                // Required projects are recomputed on every options refresh, so dependency changes
                // are picked up.
                UpdateRequiredProjects();

                // When no state came back, a new one is created and marked as owned, so
                // ClearCompStat frees it later.
                if(compState == -1)
                {
                    compState =  CompilerInstance.NewCompState();
                    compStateCreated = true;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Refreshes options if they changed, then returns the cached string, which may still be
        /// null.
        /// </summary>
        string GetCompileOptions()
        {
            UpdateOptions();
            return cachedOptions;
        }
        
        /// <summary>
        /// Maps names of the other projects in the group with this personality and a manager to
        /// that manager. Each gets three keys: the target name without extension, the full target
        /// name, and the project file name without extension.
        /// </summary>
        Hashtable HashProjectNames()
        {
            
            Hashtable projNames = NewHashTable();
            
            IOTAModuleServices moduleService = (IOTAModuleServices)ElreviaIDE.GetService(typeof(IOTAModuleServices));
            IOTAProjectGroup group = moduleService.MainProjectGroup;
            try {
            // No group or no own project gives an empty table.
            if(group == null || project == null)
                return projNames;

            int projCount = group.ProjectCount;
            for(int i = 0; i < projCount; i++)
            {
                // Cancellation is checked before each project, since this loop may be long.
                if (Compiler.MainThreadRequest()) throw new ParseStopException();

                IOTAProject proj = group[i];
                try {
                    // This project itself and projects of another personality are skipped.
                    if(proj != null && proj != project && proj.Personality == project.Personality)
                    {
                        DelphiProjectSymbolManager mgr = (DelphiProjectSymbolManager)proj.GetService(typeof(DelphiProjectSymbolManager));
                        if(mgr != null)
                        {
                            IOTAProjectOptions options = proj.ProjectOptions;

                            string opt = options.TargetName;
                            
                            string name = GetUnitNameFromFileName(opt);

                            projNames[name] = mgr;
                            // The full target name is the key UpdateRequiredProjects looks up. The
                            // short forms serve callers who hold only a bare name.
                            projNames[opt] = mgr;

                            name = GetUnitNameFromFileName(proj.FileName);

                            projNames[name] = mgr;
                        }
                    }
                } finally {
                    if (proj != null && proj is IInteropModule) {
                        Marshal.ReleaseComObject(proj);
                    }
                }
            }
            } finally {
                if (group != null && group is IInteropModule) {
                    Marshal.ReleaseComObject(group);
                    group = null;
                }
            }
            return projNames;
        }

        /// <summary>
        /// Always null here. GetAssemblies then falls back to its built-in package list.
        /// </summary>
        public string[] Packages
        {
            get
            {
                return null;
            }
        }


        /// <summary>
        /// True with a project of its own, or with a personality read from the active project at
        /// construction.
        /// </summary>
        public bool CanShowErrors
        {
            get
            {
                return project != null || projectPersonality != null;

            }
        }

        /// <summary>
        /// Builds the list on first access. Later accesses return the list last built by
        /// UpdateOptionsLocked.
        /// </summary>
        public IEnumerable RequiredProjects
        {
            get
            {
                if (requiredProjects == null)
                    UpdateRequiredProjects();
                return requiredProjects;
            }
        }

        /// <summary>
        /// Rebuilds requiredProjects from the group's dependency list for this project. Each
        /// dependency's manager is added with its own required projects after it.
        /// </summary>
        void UpdateRequiredProjects()
        {
            if (requiredProjects != null)
                requiredProjects.Clear();
            else
                requiredProjects = new ArrayList();

            Hashtable projectNameToObj = null;

            IOTAModuleServices moduleService = (IOTAModuleServices)ElreviaIDE.GetService(typeof(IOTAModuleServices));
            // The main group is cast to its dependency interface. Without a project, no
            // dependencies are read and the list stays empty.
            IOTAProjectGroupProjectDependencies projectDependencies = moduleService.MainProjectGroup as IOTAProjectGroupProjectDependencies;
            IOTAProjectDependenciesList dependencies = null;

            if (project != null)
                dependencies = projectDependencies.GetProjectDependencies(project);

            if (dependencies != null && dependencies.ProjectCount > 0)
            {

                projectNameToObj = HashProjectNames();
                // No other manager found means no dependency can be resolved, so the list stays
                // empty.
                if(projectNameToObj.Count == 0)
                    return;
                for(int i = 0; i < dependencies.ProjectCount; i++)
                {
                    IOTAProject proj = dependencies[i];
                    IOTAProjectOptions options = proj.ProjectOptions;

                    string opt = options.TargetName;
                    
                    // A dependency is matched by its full target name through the table from
                    // HashProjectNames.
                    DelphiProjectSymbolManager mgr = (DelphiProjectSymbolManager)projectNameToObj[opt];
                    
                    // A manager already in the list is not added again directly, though its own
                    // required list is appended only when it is added.
                    if(mgr != null && !requiredProjects.Contains(mgr))
                    {
                        requiredProjects.Add(mgr);
                        mgr.UpdateOptions();
                        // The dependency refreshes its options first, so its own requiredProjects
                        // is current before it is appended.
                        requiredProjects.AddRange(mgr.requiredProjects);
                    }
                }
            }
        }
        
        /// <summary>
        /// Asks the compiler for a compiled unit by name. Cancellation is checked first, the
        /// debugger yields zero, and other errors are logged and yield zero.
        /// </summary>
        IntPtr ICompileInformation.GetUnit(string unitName)
        {
            if (Compiler.MainThreadRequest()) throw new ParseStopException();
            IntPtr unit = IntPtr.Zero;
            try
            {
                // The debugger state is read once and passed to the compiler.
                bool isDebuggerR = Compiler.IsDebuggerRunning();
                bool isInCodeInsight = Compiler.IsCodeInsightActive();
                if(!isDebuggerR)
                {
                    Lock();
                    try
                    {
                        string options = GetCompileOptions();

                        // The compiler's unit cache is not used while code insight is active.
                        bool useCache = !isInCodeInsight;
                        unit = CompilerInstance.CompilerGetUnit(options, projectFileName, unitName, useCache, isDebuggerR);
                        
                        // A unit found for a project marks that project as looked into since its
                        // last compile.
                        if(
                            projectFileName != null &&
                            !isDebuggerR &&
                            unit != IntPtr.Zero)
                        {
                            Elrevia.Delphi.Compiler.SetKibitzedSinceCompiled(this.projectFileName);
                        }
                    }
                    finally
                    {
                        UnLockAndCheckCancelation();
                    }
                }
            }
            catch(ParseStopException)
            {
                throw;
            }
            catch(Exception e)
            {
                Scanner.DebugErrorMessage("Internal error: " + unitName + ": " + e.Message);
            }
            return unit;
        }

        /// <summary>
        /// Returns the class reference for a type, under the lock.
        /// </summary>
        IntPtr ICompileInformation.GetClassRefType(IntPtr typeRef)
        {
            Lock();
            try
            {
                return CompilerInstance.BrowserGetClassRef(typeRef);

            }
            finally
            {
                UnLockAndCheckCancelation();
            }
        }

        /// <summary>
        /// Reads the flags under the lock, then works out visibility after unlocking. Private beats
        /// protected, which beats published; public is the fallback.
        /// </summary>
        SymbolVisibility ICompileInformation.GetSymbolVisibility(IntPtr symbol)
        {
            SymbolVisibility visibility;
            Lock();
            Compiler.GSF_Flags flags;
            try
            {
                // The flags are read with no zero check on symbol.
                flags = CompilerInstance.GetSymbolFlags(symbol);
            }
            finally
            {
                UnLockAndCheckCancelation();
            }
            
            // Each test needs all bits of its mask, since the masked value is compared with the
            // whole mask.
            if((flags & Compiler.GSF_Flags.GSF_PRIVATE) == Compiler.GSF_Flags.GSF_PRIVATE)
                visibility = SymbolVisibility.SV_PRIVATE;
            else if((flags & Compiler.GSF_Flags.GSF_PROTECTED) == Compiler.GSF_Flags.GSF_PROTECTED)
                visibility = SymbolVisibility.SV_PROTECTED;
            else if((flags & Compiler.GSF_Flags.GSF_PUBLISHED) == Compiler.GSF_Flags.GSF_PUBLISHED)
                visibility = SymbolVisibility.SV_PUBLISHED;
            else
                visibility = SymbolVisibility.SV_PUBLIC;

            // The GSF_EXTERN bits add SV_STRICT on top of the chosen visibility.
            if((flags & Compiler.GSF_Flags.GSF_EXTERN) == Compiler.GSF_Flags.GSF_EXTERN)
                visibility |= SymbolVisibility.SV_STRICT;
            
            return visibility;
        }

        /// <summary>
        /// Locks the compiler for an outside caller and switches it to this project's compiler
        /// state. ICompileInformation.UnLock must follow.
        /// </summary>
        void ICompileInformation.Lock()
        {
            // Options, and so compState, are made current before the lock is taken.
            GetCompileOptions();
            Compiler.Lock();
            try
            {
                // Points the shared compiler at this project's state, since one compiler lock
                // serves every manager.
                CompilerInstance.SetCompState(compState);
            }
            catch
            {
                // When switching state fails, the lock is released before rethrowing, so it is not
                // left held.
                Compiler.UnLock();
                throw;
            }
        }
        
        /// <summary>
        /// Plain unlock without the cancellation check used by the other compiler calls.
        /// </summary>
        void ICompileInformation.UnLock()
        {
            Compiler.UnLock();
        }

        /// <summary>
        /// Looks a unit up in this manager's files under the plain name and then under each
        /// "prefix.name". It returns the Unit of a valid node, or parses an invalid one. Null means
        /// no file by any of those names is in files.
        /// </summary>
        private SourceUnitType UseSourceUnit(ArrayList namespacePrefixes, CompiledNode user, string unitName, bool interfaceOnlyRequired)
        {
            // The file table is brought up to date first, so newly added modules are found.
            UpdateProject();

            // i = -1 tries the plain name. Example: "Forms" with prefixes ["Vcl"] tries "Forms",
            // then "Vcl.Forms".
            for (int i=-1; i<namespacePrefixes.Count; i++) {
                string fullUnitName = unitName;
                if (i!=-1) {
                    fullUnitName = namespacePrefixes[i]+"."+unitName;
                }
                // The name keys into files, which compares case-insensitively.
                CompiledNode un = (CompiledNode)files[fullUnitName];
                if(un != null)
                {
                    // A valid node records the user as a dependent, so invalidating this unit can
                    // reach the user, and its Unit is returned.
                    if(un.Valid)
                    {
                        un.UnitUsesThis( user );
                        return un.Unit;
                    }
                    else
                    {
                        // An invalid node is reparsed, only up to the interface when that is all
                        // the user needs.
                        string filename = un.filename;
                        un = InternalParserGoal(filename, interfaceOnlyRequired);
                        if(un != null)
                        {
                            if(un.Unit != null)
                            {
                                un.UnitUsesThis(user);
                                return un.Unit;
                            }
                            else
                            {
                                // A parse without a Unit still yields a placeholder unit with a
                                // namespace symbol, so the name resolves.
                                return new SourceUnitType(fullUnitName,
                                    new Symbol(fullUnitName, SymKind.SY_NAMESPACE, (Symbol)null), filename, project, null);
                            }
                        }
                        else
                        {
                            return new SourceUnitType(fullUnitName,
                                new Symbol(fullUnitName, SymKind.SY_NAMESPACE, (Symbol)null), filename, project, null);
                        }
                    }
                }
            }
            // None of the names matched a file in this project.
            return null;
        }

        /// <summary>
        /// Finds a unit anywhere reachable, with a full parse and no using node.
        /// </summary>
        public Unit FindUnit(string unitName)
        {
            return this.InternalFindUnit(null, unitName, false);
        }

        /// <summary>
        /// Searches only this project's sources and its required projects, with a full parse.
        /// </summary>
        public Unit FindProjectUnit(string unitName)
        {
            return InternalFindProjectUnit(null, unitName, false);
        }

        /// <summary>
        /// Searches this project's files, then each required project's files, with this project's
        /// namespace prefixes.
        /// </summary>
        private Unit InternalFindProjectUnit(CompiledNode user, string unitName, bool interfaceOnlyRequired)
        {
            Lock();
            try {
                Unit result = UseSourceUnit(namespacePrefixes, user, unitName, interfaceOnlyRequired);
                if (result != null)
                    return result;

                // Refreshes options, and through them requiredProjects, before searching dependent
                // projects.
                UpdateOptions();
                if(requiredProjects != null)
                {
                    for(int i = 0; i < requiredProjects.Count; i++)
                    {
                        DelphiProjectSymbolManager pi = (DelphiProjectSymbolManager)requiredProjects[i];
                        // The required project searches its own files but with this project's
                        // prefixes, and parses through its own manager.
                        result = pi.UseSourceUnit(namespacePrefixes, user, unitName, interfaceOnlyRequired);
                        if (result != null)
                            return result;
                    }
                }
                return null;
            } finally {
                UnLock();
            }
        }

        /// <summary>
        /// Finds "&lt;unit&gt;.pas" in the goal's folder, the project folder or on the search path,
        /// parses it, and caches the node as a search-path unit.
        /// </summary>
        private Unit InternalFindSearchPathUnit(CompiledNode user, string unitName, bool interfaceOnlyRequired)
        {
            ArrayList outputPackagePrefixes = namespacePrefixes;
            // A dotted name such as "Vcl.Forms" is already qualified, so no prefixes are tried.
            if ((unitName != null) && (unitName.IndexOf('.')>0)) {
                outputPackagePrefixes = null;
            }

            // Only the ".pas" extension is searched for.
            string plainFileName = unitName + ".pas";

            // Folder of the file being parsed first, then the project folder. Unlike OpenSource,
            // the current directory is not searched.
            string[] firstPaths = new string[]
                {
                    Path.GetDirectoryName(currentGoal),
                    this.projectFileName != null ? Path.GetDirectoryName(this.projectFileName) : null
                };
            // Default source files are excluded from this lookup.
            string fullFileName = this.FindFileOnCompilerSearchPath(plainFileName, firstPaths, false, outputPackagePrefixes);
            if (fullFileName != null) {
                Lock();
                try
                {
                    string realUnitName = Path.GetFileNameWithoutExtension( fullFileName );
                    // Removed before parsing and added back only when the node is cached, so the
                    // set matches files.
                    this.searchPathFiles.Remove(realUnitName);
                    CompiledNode node = InternalParserGoal(fullFileName, interfaceOnlyRequired);
                    if (node != null) {
                        // When the parser has an active implementation node of this name, the
                        // parsed node is returned without being stored.
                        if (Elrevia.Delphi.Parser.GetActiveImplUnitNode(realUnitName) == null)
                        {
                            // don't cache information on this file when it is recompiled for a single unit
                            this.files[realUnitName] = node;
                            this.searchPathFiles.Add(realUnitName);
                        }
                        // A Unit that was found records the user as a dependent; without one, a
                        // placeholder unit is returned.
                        if(node.Unit != null)
                        {
                            node.UnitUsesThis(user);
                            return node.Unit;
                        }
                        else
                        {
                            return new SourceUnitType(unitName, new Symbol(unitName, SymKind.SY_NAMESPACE, (Symbol)null), fullFileName, project, null);
                        }
                    }
                }
                finally
                {
                    UnLock();
                }
            }
            // Null when no file was found or the parse gave no node.
            return null;
        }

        /// <summary>
        /// Resolves a unit name in this order: project and required-project sources, cached
        /// compiler units, search-path sources, and finally a new compiler unit.
        /// </summary>
        private Unit InternalFindUnit(CompiledNode user, string unitName, bool interfaceOnlyRequired)
        {
            // Source in the project, or in a required project, always wins over compiled units.
            Unit result = InternalFindProjectUnit(user, unitName, interfaceOnlyRequired);
            if (result != null)
                return result;
            // A cached compiler unit is re-pointed at this manager and has a failed request reset
            // before it is returned.
            CompilerUnitType cu = (CompilerUnitType)compilerUnits[unitName];
            if (cu != null)
            {
                cu.SetCompileInfo(this);
                if (!cu.IsValid())
                    cu.CompilerRequestMade = false;
                return cu;
            }

            // Source found on the search path is used before asking the compiler.
            result = InternalFindSearchPathUnit(user, unitName, interfaceOnlyRequired);
            if (result != null)
                return result;

            // A new compiler unit is made for any name not found so far; this path never returns
            // null.
            cu = GetCompilerUnit(unitName);

            // A previous request that failed is cleared, so the unit can be requested again.
            if (cu.CompilerRequestMade && !cu.Valid) {
                cu.CompilerRequestMade = false;
            }

            // Only valid compiler units are cached, so an unresolved name is tried again next
            // time.
            if (cu.Valid) {
                compilerUnits[unitName] = cu;
            }
            
            return cu;
        }
        
        /// <summary>
        /// A request made while debugging, which left the unit invalid, is reset, so it is made
        /// again.
        /// </summary>
        private void ResetRequestIfMadeWhenDebugging(CompilerUnitType cu)
        {
            if (cu.CompilerRequestMade && !cu.Valid && cu.MadeWhenDebugging) {
                cu.CompilerRequestMade = false;
            }
        }

        /// <summary>
        /// Resolves a unit named in a uses clause during parsing. Only the interface is needed, and
        /// cancellation is checked first.
        /// </summary>
        Unit IProjectInformation.UseUnit(CompiledNode user, string unitName)
        {
            // Errors other than DllNotFoundException propagate to the parser.
            if (Compiler.MainThreadRequest()) throw new ParseStopException();
            // a compiled unit is read through the native compiler; where its library can't be
            // loaded the unit stays unresolved and the parse goes on
            try
            {
                return InternalFindUnit(user, unitName, true);
            }
            catch (DllNotFoundException)
            {
                return null;
            }
        }
        

        /// <summary>
        /// Stores a parsed unit type on its file's node, but only while that node is invalid.
        /// </summary>
        void IProjectInformation.UpdateSourceUnitType(SourceUnitType unitType) {
            if(unitType.Filename != null)
            {
                CompiledNode un = (CompiledNode)files[GetUnitNameFromFileName(unitType.Filename)];
                if(un != null && !un.Valid)
                    un.Unit = unitType;
            }
        }

        /// <summary>
        /// The manager's own project, or null for a project-less manager.
        /// </summary>
        Elrevia.Studio.ToolsAPI.IOTAProject IProjectInformation.Project
        {
            get
            {
                return project;
            }
        }

        /// <summary>
        /// Returns the inherited scope of a type symbol, or zero for a zero symbol.
        /// </summary>
        IntPtr ICompileInformation.GetInheritedScope(IntPtr symbol)
        {
            if (symbol != IntPtr.Zero)
            {

                Lock();
                try
                {
                    return CompilerInstance.BrowserGetInheritedScope(symbol);
                }
                finally
                {
                    UnLockAndCheckCancelation();
                }
            }
            return IntPtr.Zero;
        }

        /// <summary>
        /// Count-then-fill for the class helpers of a unit; zero unit or count gives an empty
        /// array.
        /// </summary>
        IntPtr[] ICompileInformation.GetClassHelpers(IntPtr unit)
        {
            if (unit != IntPtr.Zero) {
                Lock();
                try {
                    int size = CompilerInstance.BrowserGetClassHelpers(unit, null);
                    if (size > 0)
                    {
                        IntPtr[] helpers = new IntPtr[size];
                        CompilerInstance.BrowserGetClassHelpers(unit, helpers);
                        return helpers;
                    }
                } finally {
                    UnLockAndCheckCancelation();
                }
            }
            return new IntPtr[0];
        }

        IntPtr ICompileInformation.GetDefaultProperty(IntPtr obj)
        {
            if (obj != IntPtr.Zero) {
                Lock();
                try {
                    return CompilerInstance.BrowserGetDefaultProperty(obj);
                } finally {
                    UnLockAndCheckCancelation();
                }
            }
            return IntPtr.Zero;
        }

        /// <summary>
        /// Gives callers the same lazily built compiler this manager uses.
        /// </summary>
        Compiler ICompileInformation.CompilerAccess
        {
            get { return CompilerInstance; }
        }


        IntPtr ICompileInformation.GetPointedType(IntPtr pointerSymbol)
        {
            if (pointerSymbol != IntPtr.Zero)
            {
                Lock();
                try
                {
                    return CompilerInstance.BrowserGetPointerTo(pointerSymbol);
                }
                finally
                {
                    UnLockAndCheckCancelation();
                }
            }
            return IntPtr.Zero;
        }

        /// <summary>
        /// Makes a new compiler unit with this manager as compile info each time. Callers decide
        /// whether to cache it.
        /// </summary>
        CompilerUnitType GetCompilerUnit( string realUnitName) {
            ICompileInformation compileInfo = this;
            CompilerUnitType retVal = CompilerUnitType.NewCompilerUnit (realUnitName, null, compileInfo);
            return retVal;
        }

        /// <summary>
        /// Returns the file name for a marker; the marker must name an existing FileInfo.
        /// </summary>
        string IProjectInformation.FileNameFromKey(int fileIndex)
        {
            FileInfo info = this.InfoFromIndex(fileIndex);

            return info.filename;
        }

        /// <summary>
        /// Creates the implicit units on first use. Afterward it resets a failed request made while
        /// debugging, and always points the shared unit at this manager.
        /// </summary>
        SystemUnit IProjectInformation.SystemUnit
        {
            get
            {
                // EnsureImplicitUnits sets systemUnit, so it is non-null for the SetCompileInfo
                // call below.
                if(systemUnit == null)
                {
                    this.EnsureImplicitUnits();
                }
                else
                {
                    ResetRequestIfMadeWhenDebugging(systemUnit);
                }
                // The unit is shared by every manager, so it is re-pointed at this one on each
                // access.
                systemUnit.SetCompileInfo(this);
                return systemUnit;
            }
        }
        
        /// <summary>
        /// Removes a compiler unit from the table and drops its compiler symbol; an unknown name
        /// does nothing.
        /// </summary>
        void KillCompilerUnit(string name)
        {
            CompilerUnitType cu = (CompilerUnitType)compilerUnits[name];
            if(cu != null)
            {
                compilerUnits.Remove(name);
                cu.DropCompilerSymbol();
            }
        }

        /// <summary>
        /// Removes System or SysInit entries whose shared static unit has been freed.
        /// EnsureImplicitUnits then puts fresh ones back.
        /// </summary>
        void DropInvalidSystemUnits()
        {
            if(isDelphiDotNet)
            {
                if(mscorlibSystemUnit == null)
                    KillCompilerUnit("System");
                if(dccilSystemUnit == null)
                    KillCompilerUnit("Elrevia.Delphi.System");
            }
            else
            {
                if(dcc32SystemUnit == null)
                    KillCompilerUnit("System");
                if(sysInitUnit == null)
                    KillCompilerUnit("SysInit");
            }
        }
        
        //
        // System unit
        //
        void DropSystemUnits()
        {
            // Unlike DropInvalidSystemUnits, this removes both implicit entries whether or not
            // their statics are still set.
            if(isDelphiDotNet)
            {
                KillCompilerUnit("System");
                KillCompilerUnit("Elrevia.Delphi.System");
            }
            else
            {
                KillCompilerUnit("System");
                KillCompilerUnit("SysInit");
            }
        }
        
        /// <summary>
        /// Makes sure the implicit units exist and are registered for this project. On .NET these
        /// are mscorlib System and a built Elrevia.Delphi.System. On native targets they are a
        /// built System and a compiler SysInit. The units are shared statics, so each is pointed at
        /// this manager's compile info on every call.
        /// </summary>
        void EnsureImplicitUnits()
        {
            if(isDelphiDotNet)
            {
                // On .NET the mscorlib unit must exist before CreateSystemUnit runs, because
                // ImportCLRType reads it.
                if(mscorlibSystemUnit == null)
                    mscorlibSystemUnit = GetCompilerUnit("System");
                else
                {
                    ResetRequestIfMadeWhenDebugging(mscorlibSystemUnit);
                }
                // Stored under "System" in this manager's table, so lookups for System find the
                // mscorlib unit.
                compilerUnits["System"] = mscorlibSystemUnit;
                mscorlibSystemUnit.SetCompileInfo(this);
                    
                if(dccilSystemUnit == null)                 
                    dccilSystemUnit = CreateSystemUnit("Elrevia.Delphi.System");
                else
                {
                    ResetRequestIfMadeWhenDebugging(dccilSystemUnit);
                }
                compilerUnits["Elrevia.Delphi.System"] = dccilSystemUnit;
                dccilSystemUnit.SetCompileInfo(this);
                    
                // On .NET the built unit, not mscorlib, is the one handed out as the system unit.
                systemUnit = dccilSystemUnit;
            }
            else
            {
                if(dcc32SystemUnit == null)                 
                    dcc32SystemUnit = CreateSystemUnit("System");
                else
                {
                    ResetRequestIfMadeWhenDebugging(dcc32SystemUnit);
                }
                compilerUnits["System"] = dcc32SystemUnit;
                dcc32SystemUnit.SetCompileInfo(this);
                    
                if(sysInitUnit == null)                 
                    sysInitUnit = GetCompilerUnit("SysInit");
                else
                {
                    ResetRequestIfMadeWhenDebugging(sysInitUnit);
                }
                
                // SysInit is registered only when a unit was obtained for it.
                if (sysInitUnit != null)
                {
                    compilerUnits["SysInit"] = sysInitUnit;
                    sysInitUnit.SetCompileInfo(this);
                }
                    
                systemUnit = dcc32SystemUnit;
            }
        }
        
        /// <summary>
        /// Lets other code in the assembly make sure the implicit units exist and point at this
        /// manager.
        /// </summary>
        internal void ValidateImplicitUnits() { EnsureImplicitUnits(); }

        /// <summary>
        /// Returns the units implicitly used by every unit: SysInit and System for native targets,
        /// and mscorlib System and the built System for .NET.
        /// </summary>
        Unit[] IProjectInformation.GetImplicitUnits(bool isPackage)
        {
            EnsureImplicitUnits();
            if(isDelphiDotNet)
            {
                // A .NET package also gets System.Reflection, found through FindUnit, which may
                // parse source or ask the compiler.
                if(isPackage)
                {
                    Unit reflectionUnit = FindUnit("System.Reflection");
                    return new Unit[] { mscorlibSystemUnit, systemUnit, reflectionUnit };
                }
                return new Unit[] { mscorlibSystemUnit, systemUnit };
            }
            // On native targets sysInitUnit comes first.
            return new Unit[] { sysInitUnit, systemUnit };
        }

        /// <summary>
        /// The scanner reports each new line start here; markers with no FileInfo are ignored.
        /// </summary>
        void ISourceRecorder.RecordLine (int fileMarker, int offset)
        {
            FileInfo info = InfoFromIndex(fileMarker);
            if(info != null)
                info.RecordLine(offset);
        }

        /// <summary>
        /// Weak references to every live manager. InvalidateFile walks it and prunes dead entries,
        /// and Dispose removes this manager's entry.
        /// </summary>
        private static List<WeakReference> projectSymbolManagers = new List<WeakReference>();
    }
}
