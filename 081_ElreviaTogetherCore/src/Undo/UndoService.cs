/*
 * Keeps the undo and redo stacks, the history of each touched file and a temporary file holding
 * recorded text, shared by every UndoManager. ExecuteUndoableCommand starts change tracking on
 * each registered provider and runs the command in a model batch. While the command runs, model
 * notifications record modified reference collections. Afterwards the tracked file changes become
 * new states on each file's history, and one UndoUnit carrying those states and its contexts is
 * pushed onto the undo stack. Support notifications drop the histories of a removed project or
 * clear all data, and Write and Read append and fetch UTF-8 text in the temp file by position and
 * byte length.
 */
using System;
using System.Collections;
using Elrevia.Together.OpenAPI3.Model.Utils.Batch;

using Elrevia.Together.OpenAPI3.Commands;

using Elrevia.Together.InternalAPI.Undo;

using Elrevia.Together.InternalAPI.Diagnostics;

using Elrevia.Together.OpenAPI3.Model.Elements;

using Elrevia.Together.OpenAPI3.Model.Enums;

using Elrevia.Together.InternalAPI.Util;

using Elrevia.Together.InternalAPI.Util.Undo;

using Elrevia.Together.OpenAPI3.Undo;

using Elrevia.Together.OpenAPI3.Notify;

using Elrevia.Together.OpenAPI3.IDECore.Project;

using System.IO;
using System.Text;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.IDECore;
using VFS;


namespace Elrevia.Together.Core.Undo
{
    public class UndoService : IUndoService,INotificationListener 
    {
        #region Constructor and destructor

        /// <summary>
        /// Subscribes first so that model and support events reach Notify. If no temp file could be
        /// created, m_undoStream and m_undoFilePath stay null.
        /// </summary>
        public UndoService()
        {
            NotificationDispatcher.Instance.SubscribeToCategory(EVENT_CATEGORY.EVTCTG_Model, this);
            NotificationDispatcher.Instance.SubscribeToCategory(EVENT_CATEGORY.EVTCTG_Support, this );

            FileStream tempFile = CreateTempFile();
            if ( tempFile != null )
            {
                m_undoStream = new System.IO.BufferedStream( tempFile );
                m_undoFilePath = tempFile.Name;
            }
        }

        /// <summary>
        /// Flushes and closes the stream, then deletes the temp file; each step swallows its own
        /// exceptions, so a failure in the first does not skip the second.
        /// </summary>
        ~UndoService()
        {
            try
            {
                m_undoStream.Flush();
                m_undoStream.Close();
            }
            catch ( Exception )
            {
            }

            try
            {
                File.Delete(m_undoFilePath);
            }
            catch ( Exception )
            {
            }
        }

        #endregion

        #region IUndoService Members

        public void AddUndoProvider(IUndoProvider undoProvider)
        {
            m_providers.Add( undoProvider );
        }

        public void RemoveUndoProvider(IUndoProvider undoProvider)
        {
            m_providers.Remove(undoProvider);
        }

        /// <summary>
        /// Keeps one manager per context in m_contextManagers, keyed by the context object, so
        /// repeated calls return the same instance.
        /// </summary>
        public IUndoManager GetUndoManager(Elrevia.Together.OpenAPI3.Undo.IUndoContext context)
        {
            IUndoManager manager = (IUndoManager)m_contextManagers[context];
            if (manager == null)
            {
                manager = new UndoManager(this, context);
                m_contextManagers[context] = manager;
            }
            return manager;
        }
 
        public IUndoUnit ExecuteUndoableCommand(Elrevia.Together.OpenAPI3.Commands.IUndoableCommand command)
        {
            // Trackers from the previous command are dropped before each provider starts a new
            // one; GetFileStates reads this map later.
            m_tempFilesChanges.Clear();

            //Create file change trackers.
            foreach (IUndoProvider provider in m_providers)
            {
                m_tempFilesChanges[provider] = provider.StartSavingChanges();
            }

            m_modifiedCollections.Clear();

            // While this flag is set, Notify feeds model changes into m_modifiedCollections. It is
            // reset even when the command throws, because the exception is traced and swallowed
            // here.
            IsCommandBeingExecuted = true; 
            try
            {
                BeforeExecute(command);
                ModelAccess.getInstance().getTransactionHelper().ExecuteBatchProcess(
                    new ModelBatch( ExecuteUndoableCommandProcess ),
                    new object[]{command});
                AfterExecute(command);
            }
            catch (Exception exc)
            {
                DebugMonitor.TraceException(this, exc);
            }
            IsCommandBeingExecuted = false; 

            // Tracking ends before the unit is built, so GetFileStates sees each provider's
            // complete change lists.
            foreach (DictionaryEntry entry in m_tempFilesChanges)
            {
                Elrevia.Together.InternalAPI.Undo.IUndoProvider provider = entry.Key as Elrevia.Together.InternalAPI.Undo.IUndoProvider;
                Elrevia.Together.InternalAPI.Undo.IFileChanges changes = entry.Value as Elrevia.Together.InternalAPI.Undo.IFileChanges;
                provider.FinishSavingChanges(changes);
            }

            // The unit is null when no tracked file changed; then nothing is pushed and the caller
            // receives null.
            UndoUnit unit = this.CreateUndoUnit(command.Description, command.GetUndoContexts());
            if ( unit != null )
            {
                m_undoStack.Add(unit);
            }

            // The changes are cleared only after CreateUndoUnit has turned them into file states.
            foreach (IFileChanges changes in m_tempFilesChanges.Values)
            {
                changes.Clear();
            }
            return unit;
        }

		public void DiscardUndoUnitsForProject( Elrevia.Together.OpenAPI3.IDECore.Project.IIdeProject project )
		{  
			DeleteHistoriesForProject( project );
		}

        #endregion

        #region Private members

        private UndoUnit CreateUndoUnit(string description, Elrevia.Together.OpenAPI3.Undo.IUndoContext[] contexts)
        {
            UndoUnit result = null;
            IFileState[] fileStates = GetFileStates();
            Elrevia.Together.OpenAPI3.Undo.IUndoContext[] effectiveContexts = GetEffectiveContexts(contexts);
            Elrevia.Together.InternalAPI.Util.Hashset fileHistories = new Elrevia.Together.InternalAPI.Util.Hashset();
            Elrevia.Together.InternalAPI.Util.Hashset affectedUnits = new Elrevia.Together.InternalAPI.Util.Hashset();
            foreach (FileState fState in fileStates)
            {
                fileHistories.Add(fState.History);
            }

            // Redo units sharing a file with the new states are removed, even when no unit ends up
            // being created below.
            GetAffectedUnits(fileHistories, affectedUnits);

            foreach (Elrevia.Together.InternalAPI.Undo.IUndoUnit unit in affectedUnits)
            {
                m_redoStack.Remove(unit);
            }

            // GetEffectiveContexts adds the model view context on every call, so the file-state
            // count decides whether a unit is made.
            if (fileStates.Length > 0 && effectiveContexts.Length > 0)
            {
                result = new UndoUnit(this, effectiveContexts, fileStates, description);
            }
            return result;
        }

        private IFileState[] GetFileStates()
        {
            ArrayList allStates = new ArrayList();

            foreach (DictionaryEntry entry in m_tempFilesChanges)
            {
                IUndoProvider provider = entry.Key as IUndoProvider;
                IFileChanges changes = entry.Value as IFileChanges;

                ProcessFiles(provider, changes, allStates);

            }

            return (IFileState[]) allStates.ToArray(typeof(IFileState));
        }

        /// <summary>
        /// Appends new states to each touched file's history and collects them for the new unit. A
        /// history seen for the first time first gets a base state describing the file before the
        /// command: present with its original content for deleted and modified files, absent for
        /// new files. Directories carry null content.
        /// </summary>
        private void ProcessFiles(IUndoProvider provider, IFileChanges changes, ArrayList states)
        {
            foreach (IFileProxy proxy in changes.GetDeletedFiles())
            {
                IFileHistory fileHistory = GetFileHistory(proxy);
                if (fileHistory.Count == 0)
                {
                    string originalContent = null;
                    if (!proxy.IsDirectory)
                    {
                        originalContent = provider.GetOriginalContentForFile(proxy.FilePath);
                    }
                    fileHistory.AddState(true, originalContent);
                }
                Elrevia.Together.InternalAPI.Undo.IFileState state = fileHistory.AddState(false, null);
                states.Add(state);
            }

            foreach (IFileProxy proxy in changes.GetNewFiles())
            {
                IFileHistory fileHistory = GetFileHistory(proxy);
                if (fileHistory.Count == 0)
                {
                    fileHistory.AddState(false, null);
                }
                string content = proxy.IsDirectory ? null : proxy.GetContent();
                Elrevia.Together.InternalAPI.Undo.IFileState state = fileHistory.AddState(true, content);
                states.Add(state);
            }

            foreach (IFileProxy proxy in changes.GetModifiedFiles())
            {
                if (!proxy.IsDirectory)
                {
                    IFileHistory fileHistory = GetFileHistory(proxy);
                    string content = proxy.GetContent();
                    // Example: on the first change to a file, content equal to the provider's
                    // original adds only the base state and contributes nothing to the unit. Later
                    // modifications always add a state, even when the content is unchanged.
                    if (fileHistory.Count == 0)
                    {
                        string originalContent = provider.GetOriginalContentForFile(proxy.FilePath);
                        fileHistory.AddState(true, originalContent);
                        if ((content != null) && (!content.Equals(originalContent)))
                        {
                            Elrevia.Together.InternalAPI.Undo.IFileState state = fileHistory.AddState(true, content);
                            states.Add(state);
                        }
                    }
                    else
                    {
                        Elrevia.Together.InternalAPI.Undo.IFileState state = fileHistory.AddState(true, content);
                        states.Add(state);
                    }
                }
            }
        }

        /// <summary>
        /// Joins the command's own contexts, a diagram context for each reference collection
        /// recorded during the command, and the model view context.
        /// </summary>
        private IUndoContext[] GetEffectiveContexts(IUndoContext[] contexts)
        {
            Hashset extendedContexts = new Hashset(contexts);
            foreach (ReferenceCollection refCol in m_modifiedCollections)
            {
                extendedContexts.Add(UndoContext.CreateContextForDiagram(refCol));
            }

            extendedContexts.Add(UndoContext.ModelViewContext);

            IUndoContext[] effectiveContexts = new IUndoContext[extendedContexts.Count];
            extendedContexts.CopyTo(effectiveContexts, 0);
            return effectiveContexts;
        }

        /// <summary>
        /// Collects every redo unit linked to the new states through shared histories. Each match
        /// merges its histories into fileHistories and restarts the scan by recursion, so units
        /// skipped earlier are checked again. Example: new states on f1 and redo stack [R1{f2},
        /// R2{f1,f2}]: R2 matches on f1 and adds f2, and the rescan then catches R1.
        /// </summary>
        private void GetAffectedUnits(Hashset fileHistories, Hashset affectedUnits)
        {
            for (int i = m_redoStack.Count - 1; i >= 0; i--)
            {
                UndoUnit unit = m_redoStack[i] as UndoUnit;
                if (!affectedUnits.Contains(unit))
                {

                    Hashset unitHistories = new Hashset();
                    foreach (FileState state in unit.FileStates)
                    {
                        unitHistories.Add(state.History);
                    }
                    if ((Hashset.Intersect(fileHistories, unitHistories)).Count > 0)
                    {
                        fileHistories.AddRange(unitHistories);
                        affectedUnits.Add(unit);
                        GetAffectedUnits(fileHistories, affectedUnits);
                    }
                }

            }

        }

        internal System.Collections.ArrayList UndoStack
        {
            get { return m_undoStack; }
        }

        internal System.Collections.ArrayList RedoStack
        {
            get { return m_redoStack; }
        }
        /// <summary>
        /// Histories are keyed by file path. A new history is also listed under the project whose
        /// folder prefixes the path, if any, so that removing the project can find it.
        /// </summary>
        private IFileHistory GetFileHistory( IFileProxy proxy )
        {
            IFileHistory history = (IFileHistory)m_fileHistories[proxy.FilePath];
            if ( history == null )
            {
                history = new FileHistory( proxy, this );                    
                m_fileHistories[ proxy.FilePath ] = history;

                string projectId = GetProjectForFile( proxy.FilePath );

                if ( projectId != null )
                {
                    m_projectFileHistories.addValue( projectId, history );
                }
            } 
            return history;
        }

		/// <summary>
		/// Drops this path's history and suppresses its caching, then removes from both stacks
		/// every unit whose file states are all suppressed. Units that also hold another live file
		/// stay.
		/// </summary>
		internal void DeleteHistoryForFilePath( string filePath )
		{
            FileHistory history = (FileHistory)m_fileHistories[ filePath ];
            if ( history != null )
            {
                m_fileHistories.Remove( filePath );
                history.supressAllCaching();
            }

            m_projectFileHistories.removeValues( history );
			DeleteObsoleteUnitsFromStack(m_undoStack);
			DeleteObsoleteUnitsFromStack(m_redoStack);
		}

        private void DeleteHistoriesForProject(Elrevia.Together.OpenAPI3.IDECore.Project.IIdeProject project)
        {
            foreach (FileHistory history in m_projectFileHistories.getValueCollection( ((PlatformEntity)project).Name))
            {
                m_fileHistories.Remove(history.FilePath);
                history.supressAllCaching();
            }

            m_projectFileHistories.removeKey(((PlatformEntity)project).Name);
            DeleteObsoleteUnitsFromStack(m_undoStack);
            DeleteObsoleteUnitsFromStack(m_redoStack);
        }

        /// <summary>
        /// Iterates a copy, because removing from an ArrayList inside a foreach over that same list
        /// throws InvalidOperationException.
        /// </summary>
        private void DeleteObsoleteUnitsFromStack(ArrayList stack)
        {
            ArrayList clone = stack.Clone() as ArrayList;
            foreach (UndoUnit unit in clone)
            {
                if (unit.IsObsolete())
                {
                    stack.Remove(unit);
                }
             
            }
        }

        
        /// <summary>
        /// Called when the support group is removed; context managers and providers are kept.
        /// </summary>
        private void ClearInternalData()
        {
            m_projectFileHistories.Clear();
            m_fileHistories.Clear();
            m_undoStack.Clear();
            m_redoStack.Clear();
            m_modifiedCollections.Clear();
            m_tempFilesChanges.Clear();
        }
        #endregion

        #region Non private members
        /// <summary>
        /// Batch callback; arguments[0] is the command that ExecuteUndoableCommand passes in.
        /// </summary>
        private object ExecuteUndoableCommandProcess(params object[] arguments)
        {
            IUndoableCommand command = arguments[0] as IUndoableCommand;
            if (command != null)
            {
                command.Execute();                                      
            }
            return null;
        }


        /// <summary>
        /// Returns the name of the first project in the supported group whose folder is a string
        /// prefix of the path, or null; that name is the key in m_projectFileHistories.
        /// </summary>
        private string GetProjectForFile(string filePath)
        {
            string result = null;
            IIdeProjectEnumerator enumerator = IdeCoreAccess.ProjectManager.SupportedGroup.ProjectEnumerator;
            while (enumerator.MoveNext())
            {
                IIdeProject project = enumerator.CurrentProject;
                if (filePath.StartsWith(project.Folder))
                {
                    result = ((PlatformEntity)project).Name;
                    break;
                }
            } 
            return result;
        }

        #endregion


        #region INotificationListener Members

        /// <summary>
        /// Model events count only while a command runs, so changes from outside a command never
        /// extend a unit's contexts.
        /// </summary>
        public void Notify(NotificationEventArgs Args)
        {
            switch (Args.Category)
            {
                case(EVENT_CATEGORY.EVTCTG_Model):
                    if (IsCommandBeingExecuted)
                    {
                        UpdateModifiedCollections();    
                    }
                    break;
                case(EVENT_CATEGORY.EVTCTG_Support):
                    switch ((SUPPORT_EVENTS)Args.Message)
                    {
                        case(SUPPORT_EVENTS.BeforeProjectRemoved):
                            {
                                SupportEventInfo info = Args.Info as SupportEventInfo;

                                IIdeProject project = info.Project;
                                
                                DeleteHistoriesForProject(project);
                            }
                            break;
                        case(SUPPORT_EVENTS.AfterRemoved):
                            ClearInternalData();
                            break;
                        default:
                            break;
                    }
                    break;

            }

        }

        public string Id
        {
            get { return this.ToString(); }
        }

        /// <summary>
        /// Collects the ids of new elements, deleted reference collections and modified reference
        /// collections, leaving out any modified id that is also new or deleted. Modified
        /// collections are recorded as they are; deleted ones are recorded through the diagram of
        /// their parent namespace.
        /// </summary>
        private void UpdateModifiedCollections()
        {

            ModelDelta delta = ModelAccess.getInstance().getModelDelta();

            Hashset newElementsId = new Hashset();

            Hashset deletedElementsId = new Hashset();

            Hashset affectedElementsId = new Hashset();

            IIdEnumerator childrenEnumerator = delta.getNewElements();
            while (childrenEnumerator.MoveNext())
            {
                newElementsId.Add(childrenEnumerator.Current);
            }

            IIdEnumerator deletedChildrenEnumerator = delta.getDeletedReferenceCollections();
            while (deletedChildrenEnumerator.MoveNext())
            {
                deletedElementsId.Add(deletedChildrenEnumerator.Current);
            }

            IIdEnumerator changedChildrenEnumerator = delta.getModifiedReferenceCollections();
            while (changedChildrenEnumerator.MoveNext())
            {
                if (!newElementsId.Contains(changedChildrenEnumerator.Current)
                    && !deletedElementsId.Contains(changedChildrenEnumerator.Current))
                {
                    affectedElementsId.Add(changedChildrenEnumerator.Current);
                }
            }

            AddInvalidatedCollectionsFromInvalidReferenceCollections(affectedElementsId);
            AddInvalidatedCollectionsFromFileReferences(deletedElementsId);
          
        }

        /// <summary>
        /// For each id that resolves to a reference collection, records the diagram found for its
        /// parent namespace.
        /// </summary>
        private void AddInvalidatedCollectionsFromFileReferences(ICollection elementsId)
        {
            foreach (int elementId in elementsId)
            {
                ReferenceCollection fileRef = ModelAccess.getInstance().findElement(elementId)
                    as ReferenceCollection;
                if (fileRef != null)
                {
                    Entity parentNameSpace = fileRef.getParent();
                    ReferenceCollection invalidatedDiagram = ModelSearchHelper.FindDiagramForEntity(parentNameSpace)
                        as ReferenceCollection;
                    m_modifiedCollections.Add(invalidatedDiagram);        
                }
            }

        }

        private void AddInvalidatedCollectionsFromInvalidReferenceCollections(ICollection elementsId)
        {
            foreach (int elementId in elementsId)
            {
                ReferenceCollection deletedFileRef = ModelAccess.getInstance().findElement(elementId)
                    as ReferenceCollection;
                
                m_modifiedCollections.Add(deletedFileRef);
            }
        }
        
        protected bool IsCommandBeingExecuted
        {
            get { return m_isCommandBeingExecuted; }
            set { m_isCommandBeingExecuted = value; }
        }

        #endregion
        
        #region Debugging misc

     

        /// <summary>
        /// Debug dump: every file history, with a line of '$' between histories but none after the
        /// last, then a '=' line and both stack sizes. Id returns this text.
        /// </summary>
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();

            builder.Append("File histories:\n");
            builder.Append('$', 80);
            builder.Append("\n");
            int counter = 1;
            int totalCount = m_fileHistories.Values.Count;
            foreach (FileHistory curHistory in m_fileHistories.Values)
            {
                builder.Append(curHistory);
                if (counter++ != totalCount)
                {
                    builder.Append('$', 80);
                    builder.Append("\n");
                }
            }
            builder.Append('=', 80);
            builder.Append("\n");
            
            builder.Append("Total units in redo stack:" + m_redoStack.Count + "\n");
            builder.Append("Total units in undo stack:" + m_undoStack.Count + "\n");
            
            return builder.ToString();
           
        }

        #endregion

        #region Override methods
        /// <summary>
        /// Empty hooks run inside ExecuteUndoableCommand's try. An exception in BeforeExecute skips
        /// the command itself, yet a unit is still built from whatever the trackers recorded.
        /// </summary>
        protected virtual void BeforeExecute(Elrevia.Together.OpenAPI3.Commands.IUndoableCommand command)
        {
        }


        protected virtual void AfterExecute(Elrevia.Together.OpenAPI3.Commands.IUndoableCommand command)
        {
        }

        #endregion

        #region Events
        /// <summary>
        /// Raised by UndoUnit around each undo or redo; OnUndoFinished fires even when that step
        /// fails.
        /// </summary>
        public event UndoEventHandler OnUndoStarting;

        public event UndoEventHandler OnUndoFinished;

        internal void FireUndoStarting()
        {
            if (OnUndoStarting != null)
            {
                OnUndoStarting(this);
            }
        }

        internal void FireUndoFinished()
        {
            if (OnUndoFinished != null)
            {
                OnUndoFinished(this);
            }
        }

        #endregion

        #region File database methods
        /// <summary>
        /// Looks in the temp environment variable, then tmp, then the current directory. The base
        /// name is "tmp" plus the tick count in hex, increased until no file with that exact name
        /// exists; for example, ticks 255 give "tmpff". Creation is then tried up to 30 times, as
        /// base.tgs, base_1.tgs … base_29.tgs, and null is returned if all attempts fail.
        /// </summary>
        private FileStream CreateTempFile()
        {
            string path = System.Environment.GetEnvironmentVariable("temp");
            if (path == null || (path.Trim().Length == 0))
            {
                path = System.Environment.GetEnvironmentVariable("tmp");
            }
            if (path == null || (path.Trim().Length == 0))
            {
                path = System.Environment.CurrentDirectory;
            }

            int crtTicks = System.Environment.TickCount;

            // create a new file name that hasn't been used
            String prefix = "tmp";
            String suffix = ".tgs";
            String newFilePath;
            do
            {
                newFilePath = path + Path.DirectorySeparatorChar + 
                                            prefix + System.Convert.ToString(crtTicks++, 16);
            }
            while (File.Exists(newFilePath));

            // Create the file
            FileStream stream = null;
            int tempCounter = 0;
            String tempPath = newFilePath + suffix;
            while (stream == null && tempCounter < 30)
            {
                try
                {
                    stream = File.Create(tempPath);
                }
                catch (Exception exc)
                {
                    DebugMonitor.TraceException(this, exc);
                }
                ++tempCounter;
                tempPath = newFilePath + "_" + tempCounter + suffix;
            }

            return stream;
        }

        /// <summary>
        /// Appends at the end so that earlier records keep their positions. Position is taken
        /// before writing, and length counts UTF-8 bytes, not characters: "é" gives 2. On failure
        /// both out values are -1 and false is returned.
        /// </summary>
        internal bool Write(string textToWrite, out int length, out long position)
        {
            lock (m_undoStream)
            {
                try
                {
                    // seek end of file
                    m_undoStream.Seek(0, SeekOrigin.End);

                    // write data 
                    byte[] bytes = Encoding.UTF8.GetBytes(textToWrite);
                    position = m_undoStream.Position;
                    m_undoStream.Write(bytes, 0, bytes.Length);

                    // store length of the written data
                    length = bytes.Length;

                    return true;
                }
                catch (Exception exc)
                {
                    DebugMonitor.TraceException(this, exc);
                    length = -1;         // signal error condition
                    position = -1L;
                    return false;
                }
            }
        }

        /// <summary>
        /// Expects a position and byte length as produced by Write; returns null on any failure.
        /// </summary>
        internal string Read(long position, int length)
        {
            lock (m_undoStream)
            {
                try
                {
                    // move file pointer to start of recorded data
                    m_undoStream.Seek(position, SeekOrigin.Begin);

                    // read data
                    byte[] bytes = new byte[length];
                    m_undoStream.Read(bytes, 0, length);

                    // return data
                    char[] chars = Encoding.UTF8.GetChars(bytes, 0, length);
                    return new String(chars);
                }
                catch (Exception exc)
                {
                    DebugMonitor.TraceException(this, exc);
                    return null;            // signal error condition
                }
            }
        }

        #endregion

        private bool m_isCommandBeingExecuted;
        private System.IO.BufferedStream m_undoStream;
        private string m_undoFilePath;
        private ArrayList m_undoStack = new ArrayList();
        private ArrayList m_redoStack = new ArrayList();
        /// <summary>
        /// Maps each context to its UndoManager.
        /// </summary>
        private Hashtable m_contextManagers = new Hashtable();
        private Hashset m_providers = new Hashset();
        /// <summary>
        /// Maps each provider to its IFileChanges tracker for the command being executed.
        /// </summary>
        private Hashtable m_tempFilesChanges = new Hashtable();
        /// <summary>
        /// Maps each file path to its IFileHistory, shared by all units that touch that file.
        /// </summary>
        private Hashtable m_fileHistories = new Hashtable();
        /// <summary>
        /// Holds the reference collections changed during the current command.
        /// </summary>
        private Hashset m_modifiedCollections = new Hashset();
        /// <summary>
        /// Maps each project name to the histories of files under that project's folder.
        /// </summary>
        private MultivalueHashtable m_projectFileHistories = new MultivalueHashtable();
    }
}
