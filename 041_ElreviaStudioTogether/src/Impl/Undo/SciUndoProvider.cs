/*
 * Records which source files were added, removed, modified or renamed so the undo service can
 * restore them, and keeps each file's earlier text for that purpose. The provider registers with
 * the undo service and the support-event dispatcher on construction, and Dispose removes both
 * registrations. Support events attach it as an entity listener to C#, VB.NET and Delphi projects.
 * Entity callbacks then feed a single PlatformFileChanges object, which sorts paths into new,
 * deleted and changed tables. IDE-driven callbacks are recorded only between StartSavingChanges
 * and FinishSavingChanges, while the "Externaly" callbacks are recorded whenever HistoryIsEnabled
 * is true and a change set exists.
 */
#region

using System.Collections;
using System.IO;

using Elrevia.Together.InternalAPI.Diagnostics;
using Elrevia.Together.InternalAPI.Undo;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Notify;
using Elrevia.Together.OpenAPI3.ServiceProvider;

using VFS;

#endregion

namespace Elrevia.Studio.Together.Impl.Undo {
    internal class SciUndoProvider : IUndoProvider, INotificationListener, EntityListener {
        /// <summary>
        /// Backing field for HistoryIsEnabled; starting at true means external file events are
        /// recorded as soon as a change set exists.
        /// </summary>
        private bool changeEnable = true;

        #region Fields

        /// <summary>
        /// Created by the first StartSavingChanges and reused afterwards; it stays null until then,
        /// which is why the external callbacks check it for null.
        /// </summary>
        private PlatformFileChanges _changes;

        // is the undoProvider currently saving changes
        private bool _isRegistering;
        /// <summary>
        /// Maps a full file path to the text it had before the first recorded deletion, change or
        /// rename. Entries are written only when the path is absent, so later events never
        /// overwrite the earliest text. Only the AfterRemoved support event empties it; Clear
        /// leaves it intact.
        /// </summary>
        private Hashtable _oldContents = new Hashtable();

        #endregion

        #region Constructor

        public SciUndoProvider() {
            // register the undoProvider with the undo service
            IUndoService undoService = ServiceProvider.Instance.GetService(typeof(IUndoService)) as IUndoService;
            undoService.AddUndoProvider(this);

            // Subscribing to the support category is what lets Notify attach this provider to
            // projects as they are added.
            NotificationDispatcher.Instance.SubscribeToCategory(EVENT_CATEGORY.EVTCTG_Support, this);
        }
        #endregion

        #region IUndoProvider Members

        /// <summary>
        ///     Called when an operation (deletion of files) performed by the IDE (as opposed to Together)
        ///     should be registered in the undo service. The undo provider should return a file changes objects,
        ///     to which the calls to registerNewFile, registerOldFile will forward.
        /// </summary>
        /// <returns></returns>
        public IFileChanges StartSavingChanges() {
            // The same change set is returned on every call, so entries from earlier sessions
            // remain until Clear or an AfterRemoved event empties them.
            if (_changes == null) {
                _changes = new PlatformFileChanges(this);
            }
            // From here until FinishSavingChanges, EntityAdded, EntityRemoved, EntityChanged and
            // EntityRenamed forward matching source files to _changes.
            _isRegistering = true;
            return _changes;
        }

        /// <summary>
        ///     Is called when the IDE together operation has ended. no longer
        ///     Register the changes, but heed CLearFileChanges calls.
        /// </summary>
        /// <param name="changes">
        ///     the object where the provider has stored its file changes, too keep track of if undo
        ///     should be done or not (of if files were actually deleted)
        /// </param>
        public void FinishSavingChanges(IFileChanges changes) {
            // Only stops recording; the argument is not used, and the recorded changes are kept
            // for the undo service to read.
            _isRegistering = false;
        }

        public string GetOriginalContentForFile(string filePath) {
            // Returns null when no earlier text was captured for the path, for example for a file
            // that was only added. The Hashtable lookup uses the exact path string, so a path that
            // differs in case or separators does not match.
            return _oldContents[filePath] as string;
        }

        /// <summary>
        /// Empties the new, deleted and changed tables but not _oldContents; does nothing before
        /// the first StartSavingChanges.
        /// </summary>
        public void Clear() {
            if (_changes != null) {
                _changes.Clear();
            }
        }

        #endregion

        #region INotificationListener Members

        public void Notify(NotificationEventArgs Args) {
            if (Args.Category != EVENT_CATEGORY.EVTCTG_Support) {
                return;
            }

            SupportEventInfo info = Args.Info as SupportEventInfo;
            PlatformProject project = null;

            // AfterProjectAdded and BeforeProjectRemoved attach and detach the entity listener,
            // for supported languages only. BeforeAdded is accepted without action, AfterRemoved
            // discards every recorded change and all saved text, and other messages are ignored.
            switch ((SUPPORT_EVENTS)Args.Message) {
                case SUPPORT_EVENTS.AfterProjectAdded:
                    project = info.Project;
                    if (!IsSupportedProject(project)) {
                        return;
                    }
                    project.AddEntityListener(this);
                    break;
                case SUPPORT_EVENTS.BeforeProjectRemoved:
                    project = info.Project;
                    if (!IsSupportedProject(project)) {
                        return;
                    }
                    project.RemoveEntityListener(this);
                    break;
                case SUPPORT_EVENTS.BeforeAdded:
                    break;
                case SUPPORT_EVENTS.AfterRemoved:
                    // Both are emptied together; otherwise GetOriginalContentForFile could still
                    // return text for paths that no longer appear in any table.
                    _oldContents.Clear();
                    Clear();
                    break;
                default:
                    return;
            }
        }
        #endregion

        #region INameable Members

        public string Id {
            get { return ToString(); }
        }
        #endregion

        #region Helper methods

        /// <summary>
        /// Language identifiers are compared exactly and case-sensitively, so a value such as
        /// "CSharp" is not matched.
        /// </summary>
        private static bool IsSupported(string language) {
            return language == "csharp"
                || language == "vbnet"
                || language == "delphi";
        }

        private bool IsSupportedProject(PlatformProject project) {
            return IsSupported(project.Language);
        }

        private bool IsPackage(string name) {
            // Path.GetExtension keeps the leading dot, and the case-insensitive compares make
            // "Group.DPK" count just like "group.dpk". Files with these extensions are never
            // recorded as added, removed or renamed.
            string type = Path.GetExtension(name);
            return string.Compare(type, ".dpr", true) == 0
                   || string.Compare(type, ".dpk", true) == 0
                   || string.Compare(type, ".dpkw", true) == 0
                   || string.Compare(type, ".bdsproj", true) == 0;
        }
        #endregion

        #region EntityListener Members

        public void PropertyChanged(PlatformProjectProperty p) {
        }

        public void EntityAdded(PlatformEntity entity) {
            // Non-file entities, package-type files and files whose IsSource is false are skipped.
            if (_isRegistering && (entity.Kind == EntityKind.File) && !IsPackage(entity.FullName)) {
                PlatformFile file = entity as PlatformFile;
                if (file.IsSource) {
                    _changes.AddToNew(file);
                }
            }
        }

        public void EntityRemoved(PlatformEntity entity, string oldContent) {
            if (_isRegistering && (entity.Kind == EntityKind.File) && !IsPackage(entity.FullName)) {
                PlatformFile file = entity as PlatformFile;
                if (file.IsSource) {
                    _changes.AddToDeleted(file, oldContent);
                }
            }
        }

        public void EntityChanged(PlatformEntity entity, string oldContent) {
            // Unlike the add, remove and rename callbacks, changes are recorded without the
            // package-extension check.
            if (_isRegistering && (entity.Kind == EntityKind.File)) {
                PlatformFile file = entity as PlatformFile;
                if (file.IsSource) {
                    _changes.AddToChanged(file, oldContent);
                }
            }
        }

        public void EntityRenamed(PlatformEntity entity, string oldName) {
            if (_isRegistering && (entity.Kind == EntityKind.File) && !IsPackage(entity.FullName)) {
                PlatformFile file = entity as PlatformFile;
                if (file.IsSource) {
                    _changes.AddToRenamed(file, oldName);
                }
            }
        }

        public void EntityAddedExternaly(PlatformEntity entity) {
            // Recorded outside the registering window and gated by HistoryIsEnabled instead of
            // _isRegistering; before the first StartSavingChanges, _changes is null and the event
            // is dropped.
            if (HistoryIsEnabled) {
                if ((entity.Kind == EntityKind.File) && (_changes != null) && !IsPackage(entity.FullName)) {
                    PlatformFile file = entity as PlatformFile;
                    if (file.IsSource) {
                        _changes.AddToNew((PlatformFile)entity);
                    }
                }
            }
        }

        public void EntityRemovedExternaly(PlatformEntity entity, string oldContent) {
            if (HistoryIsEnabled) {
                if ((entity.Kind == EntityKind.File) && (_changes != null) && !IsPackage(entity.FullName)) {
                    PlatformFile file = entity as PlatformFile;
                    if (file.IsSource) {
                        _changes.AddToDeleted(file, oldContent);
                    }
                }
            }
        }

        public void EntityChangedExternaly(PlatformEntity entity, string oldContent) {
            if (HistoryIsEnabled) {
                if ((entity.Kind == EntityKind.File) && (_changes != null)) {
                    PlatformFile file = entity as PlatformFile;
                    if (file.IsSource) {
                        _changes.AddToChanged(file, oldContent);
                    }
                }
            }
        }

        public void EntityRenamedExternaly(PlatformEntity entity, string oldName) {
            if (HistoryIsEnabled) {
                if ((entity.Kind == EntityKind.File) && (_changes != null) && !IsPackage(entity.FullName)) {
                    PlatformFile file = entity as PlatformFile;
                    if (file.IsSource) {
                        _changes.AddToRenamed(file, oldName);
                    }
                }
            }
        }

        public void ReferenceAdded(PlatformReference refererence) {}

        public void ReferenceRemoved(PlatformReference refererence) {}

        #endregion

        /// <summary>
        /// Turning this off stops only the four external callbacks; IDE-driven recording between
        /// StartSavingChanges and FinishSavingChanges is unaffected.
        /// </summary>
        internal bool HistoryIsEnabled {
            get { return changeEnable; }
            set { changeEnable = value; }
        }

        /// <summary>
        /// Undoes both constructor registrations so the service and the dispatcher stop calling
        /// this instance.
        /// </summary>
        public void Dispose() {
            IUndoService undoService = ServiceProvider.Instance.GetService(typeof(IUndoService)) as IUndoService;
            undoService.RemoveUndoProvider(this);
            NotificationDispatcher.Instance.UnsubscribeToCategory(EVENT_CATEGORY.EVTCTG_Support, this);
        }

        #region PlatformFileChanges inner class

        /// <summary>
        /// Keeps each full path in at most one of three tables and merges successive events into
        /// their net effect. An add followed by a delete cancels out, a delete followed by an add
        /// becomes a modification, and an existing entry is not reclassified by a later change.
        /// Values are file proxies tied to the owning provider, whose _oldContents map holds the
        /// saved text.
        /// </summary>
        private class PlatformFileChanges : IFileChanges {
            private SciUndoProvider _undoProvider;
            private Hashtable _changed = new Hashtable();
            private Hashtable _deleted = new Hashtable();
            private Hashtable _new = new Hashtable();

            public PlatformFileChanges(SciUndoProvider undoProvider) {
                _undoProvider = undoProvider;
            }

            #region IFileChanges Members

            public IFileProxy[] GetDeletedFiles() {
                return GetFileProxies(_deleted);
            }

            public IFileProxy[] GetNewFiles() {
                return GetFileProxies(_new);
            }

            public IFileProxy[] GetModifiedFiles() {
                return GetFileProxies(_changed);
            }

            public void Clear() {
                _deleted.Clear();
                _new.Clear();
                _changed.Clear();
            }

            #endregion

            #region Methods

            public void AddToNew(PlatformFile file) {
                string filePath = file.FullName;

                PlatformFileProxy fileProxy = new PlatformFileProxy(_undoProvider, filePath, file.Project);

                // A path that was deleted and comes back is reported as modified rather than as
                // both new and deleted; for example, deleting "A.cs" and then adding "A.cs" leaves
                // it only in _changed.
                if (_deleted.ContainsKey(filePath)) {
                    _deleted.Remove(filePath);
                    _changed[filePath] = fileProxy;
                    return;
                }

                // A file that is modified and then re-added stays modified.
                if (_changed.ContainsKey(filePath)) {
                    _changed[filePath] = fileProxy;
                    return;
                }

                // Reached for a path that is already new or is untracked; an existing new entry is
                // replaced.
                _new[filePath] = fileProxy;
            }

            public void AddToDeleted(PlatformFile file, string oldContent) {
                string filePath = file.FullName;

                // A file added in this change set and then deleted disappears from all tables; a
                // modified file moves to _deleted.
                if (_new.ContainsKey(filePath)) {
                    _new.Remove(filePath);
                } else {
                    if (_changed.ContainsKey(filePath)) {
                        _changed.Remove(filePath);
                        _deleted[filePath] = new PlatformFileProxy(_undoProvider, filePath, file.Project);
                    } else {
                        _deleted[filePath] = new PlatformFileProxy(_undoProvider, filePath, file.Project);
                    }
                }

                // The content is saved even when the path was new and has just been dropped; only
                // the first captured text for each path is kept.
                if (!_undoProvider._oldContents.ContainsKey(filePath)) {
                    _undoProvider._oldContents[filePath] = oldContent;
                }
            }

            public void AddToChanged(PlatformFile file, string oldContent) {
                string filePath = file.FullName;

                // A path already in any table keeps its classification and its saved text; only
                // untracked paths are added as changed.
                if (!_new.ContainsKey(filePath) && !_deleted.ContainsKey(filePath) && !_changed.ContainsKey(filePath)) {
                    _changed[filePath] = new PlatformFileProxy(_undoProvider, filePath, file.Project);

                    if (!_undoProvider._oldContents.ContainsKey(filePath)) {
                        _undoProvider._oldContents[filePath] = oldContent;
                    }
                }
            }

            public void AddToRenamed(PlatformFile file, string oldName) {
                // The old name is rebuilt inside the file's current folder: a file now at
                // "C:\p\B.cs" renamed from "A.cs", or from "D:\x\A.cs", yields "C:\p\A.cs".
                string folder = Path.GetDirectoryName(file.FullName);
                string relativeName = Path.GetFileName(oldName);
                oldName = Path.Combine(folder, relativeName);

                // The new path is recorded as an addition, and the old path is then handled like a
                // deletion under the same merge rules as AddToDeleted.
                AddToNew(file);

                if (_new.ContainsKey(oldName)) {
                    _new.Remove(oldName);
                } else {
                    if (_changed.ContainsKey(oldName)) {
                        _changed.Remove(oldName);
                        _deleted[oldName] = new PlatformFileProxy(_undoProvider, oldName, file.Project);
                    } else {
                        _deleted[oldName] = new PlatformFileProxy(_undoProvider, oldName, file.Project);
                    }
                }

                if (!_undoProvider._oldContents.ContainsKey(oldName)) {
                    // The text saved for the old path is the file's current Text, not content
                    // supplied by the caller.
                    _undoProvider._oldContents[oldName] = file.Text;
                }
            }

            #endregion
            #region Helper methods

            private IFileProxy[] GetFileProxies(Hashtable hashTable) {
                // Copies the table's values into a typed array; Hashtable defines no ordering, so
                // the order of the proxies is unspecified.
                return (IFileProxy[])(new ArrayList(hashTable.Values)).ToArray(typeof(IFileProxy));
            }
            #endregion
        }
        #endregion
    }
}
