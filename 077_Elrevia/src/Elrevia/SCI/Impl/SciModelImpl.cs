/*
 * Keeps the language-specific projects built for platform projects, split between projects added
 * directly and projects created only because a direct project references them, plus extra
 * per-project dependencies registered by name. Adds, removals, renames and reference events queue
 * change records in pending added and removed lists; FireChangeEvent synchronizes every project,
 * drops added records whose project was also removed, and hands one combined list to each
 * registered handler. Init creates the model and registers it with both access classes, and
 * Instance reads it back through SciModelAccess.Model with a cast. A second set of explicit
 * interface methods forwards the other SCI interface to the first.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using com.elrevia.tg.sci;
using com.elrevia.tg.sci.enums;
using com.elrevia.tg.util.enums;
using com.elrevia.tg.util;
using com.elrevia.tg.sci.delta;

using Elrevia.SCI.Impl.Common.Tuples;
using Elrevia.SCI.Impl.JSciEnum;
using Elrevia.SCI.Ext;

namespace Elrevia.SCI.Impl
{
	public class SciModelImpl : SciModelAccess, SciModel, com.elrevia.tg.sci.SciModel, SciModelExt
	{
        /// <summary>
        /// The constructor is private, so this is the only way to create a model from outside; the
        /// same object is registered with the SciModelAccess base through SetModel and with the
        /// other interface's access class through the nested helper.
        /// </summary>
        public static void Init()
        {
            SciModelImpl model = new SciModelImpl();
            SetModel(model);
            JSCI_SciModelAcess.Init(model);    
        }

		public delegate void SomethingChange();
        /// <summary>
        /// Plugins keyed by language string; AddPlugin uses Hashtable.Add, so registering a second
        /// plugin for the same language throws ArgumentException.
        /// </summary>
        private readonly Hashtable plugins = new Hashtable();
        /// <summary>
        /// Directly added projects keyed by their platform project; FindProject, Projects and the
        /// GetDependants search read this table.
        /// </summary>
        private readonly Hashtable projects = new Hashtable();
        /// <summary>
        /// Maps a main project to a Hashtable of extra dependencies keyed by dependency name, so
        /// registering a second dependency with the same name replaces the first.
        /// </summary>
        private readonly Hashtable internalDependencies = new Hashtable();
        /// <summary>
        /// Projects created only because a direct project references them, keyed by platform
        /// project; AddProject moves an entry from here into projects, so a platform project is
        /// kept in one table, not both.
        /// </summary>
        private readonly Hashtable projectsFromDependency = new Hashtable();
        private readonly ArrayList chanegeEventHandlers = new ArrayList();
        /// <summary>
        /// Cleared on every FireSomethingChanged; nothing else in this class reads or fills it.
        /// </summary>
        public Hashtable globalCache = new Hashtable();

        private SciModelImpl()
        {
            // One listener instance is attached to every platform project the model takes on, so
            // RemoveEntityListener can later detach that same object.
            myListener = new MyVFSListener(this);
        }

        public void FireSomethingChanged()
        {
            // The cache is cleared before subscribers run, so they never see entries from before
            // the change.
            globalCache.Clear();
            if (SomethingChanged != null)
            {
                SomethingChanged();
            }
        }

        public static SciModelImpl Instance
        {
            get
            {
                return (SciModelImpl)SciModelAccess.Model;
            }
        }

        #region Class SciProjectChangeImpl

        /// <summary>
        /// Immutable change record handed to change handlers; it carries only the project and the
        /// kind, and its Delta is always null.
        /// </summary>
        private class SciProjectChangeImpl : SciProjectChange 
        {
            private readonly SciChangeKind kind;
            private readonly SciProject project;
            internal SciProjectChangeImpl(SciProject p, SciChangeKind k)
            {
                kind = k;
                project = p;
            }

            SciChangeKind SciProjectChange.Kind
            {
                get
                {
                    return kind;
                }
            }

            SciDelta SciProjectChange.Delta
            {
                get
                {
                    return null;
                }
            }
            SciProject SciProjectChange.Project
            {
                get
                {
                    return project;
                }
            }
        }

        #endregion

        #region Entity Listener

        /// <summary>
        /// Passes only project renames, including external ones, and reference additions and
        /// removals on to the model; every other entity event is received and ignored.
        /// </summary>
        private class MyVFSListener : VFS.EntityListener
        {
            readonly SciModelImpl model;
            internal MyVFSListener(SciModelImpl model)
            {
                this.model = model;
            }
            #region EntityListener "inherited" methods
            public void EntityRenamed(VFS.PlatformEntity entity, string oldName)
            {
                if (entity is VFS.PlatformProject)
                {
                    model.ProjectRenamed((VFS.PlatformProject)entity, oldName);
                }
            }

            public void ReferenceAdded(VFS.PlatformReference refererence)
            {
                model.ReferenceAdded(refererence);
            }

            public void ReferenceRemoved(VFS.PlatformReference refererence)
            {
                model.ReferenceRemoved(refererence);
            }

            public void PropertyChanged(VFS.PlatformProjectProperty p)
            {
                
            }

            public void EntityRemoved(VFS.PlatformEntity entity, string oldContent)
            {
                
            }

            public void EntityChanged(VFS.PlatformEntity entity, string oldContent)
            {
                
            }

            public void EntityAdded(VFS.PlatformEntity entity)
            {
                
            }

            public void EntityRenamedExternaly(VFS.PlatformEntity entity, string oldName)
            {
                EntityRenamed(entity, oldName);
            }

            public void EntityRemovedExternaly(VFS.PlatformEntity entity, string oldContent)
            {
                
            }

            public void EntityChangedExternaly(VFS.PlatformEntity entity, string oldContent)
            {
                
            }

            public void EntityAddedExternaly(VFS.PlatformEntity entity)
            {
                
            }
            #endregion
        }

        #endregion

        #region Model maintenance
        /// <summary>
        /// Looks in the direct table first and then the dependency table; a platform project the
        /// model does not know queues nothing. The Renamed record goes into the added list, so it
        /// is reported among added changes at the next FireChangeEvent.
        /// </summary>
        internal void ProjectRenamed(VFS.PlatformProject pp, string oldName)
        {
            SciProject proj = (SciProject)projects[pp];
            if (proj == null)
            {
                proj = (SciProject)projectsFromDependency[pp];
            }
            if (proj != null)
            {
                if (addedProjectDelta == null)
                {
                    addedProjectDelta = new ArrayList();
                }
                addedProjectDelta.Add(new SciProjectChangeImpl(proj, SciChangeKind.Renamed));
            }
        }

        /// <summary>
        /// Pending change records, created lazily on first use and reset to null by FireChangeEvent
        /// once copied into the list it hands out.
        /// </summary>
        private ArrayList addedProjectDelta;
        private ArrayList removedProjectDelta;
        private MyVFSListener myListener;

        /// <summary>
        /// A destination already known in either table is left alone, so the same project is never
        /// built twice. If no plugin handles its language, CreateProject returns null and nothing
        /// is stored or queued.
        /// </summary>
        internal void ReferenceAdded(VFS.PlatformReference r)
        {

            if (projects.Contains(r.Destination))
            {
                return;
            }
            if (projectsFromDependency.Contains(r.Destination))
            {
                return;
            }

            SciProject p = CreateProject(r.Destination);

            if (p != null)
            {
                projectsFromDependency.Add(r.Destination, p);
                if (addedProjectDelta == null)
                {
                    addedProjectDelta = new ArrayList();
                }
                addedProjectDelta.Add(new SciProjectChangeImpl(p, SciChangeKind.Created));
            }
        }

        /// <summary>
        /// Only dependency projects are dropped here, and only when no directly added project still
        /// has a reference to the destination; direct projects are not touched by reference
        /// removal.
        /// </summary>
        internal void ReferenceRemoved(VFS.PlatformReference reference)
        {
            VFS.PlatformProject dest = reference.Destination;
            if (projectsFromDependency.Contains(dest))
            {
                foreach(VFS.PlatformProject pp in projects.Keys)
                {
                    foreach(VFS.PlatformReference r in pp.References)
                    {
                        if (r.Destination == dest)
                        {
                            /// The dest is still used by some other project
                            /// Do nothing
                            return;
                        }
                    }
                }

                // The listener is detached so later events from this platform project no longer
                // reach the model, and a Deleted record is queued for the next FireChangeEvent.
                SciProject sciProj = (SciProject)projectsFromDependency[dest];
                dest.RemoveEntityListener(myListener);
                projectsFromDependency.Remove(dest);
                if (removedProjectDelta == null)
                {
                    removedProjectDelta = new ArrayList();
                }
                removedProjectDelta.Add(new SciProjectChangeImpl(sciProj, SciChangeKind.Deleted));
            }
        }

        /// <summary>
        /// Returns null when no plugin is registered for the platform project's language; otherwise
        /// the listener is attached before the plugin builds the project.
        /// </summary>
        private SciProject CreateProject(VFS.PlatformProject pp)
        {
            SciPlugin pi = GetPlugin(pp.Language);
            if (pi == null)
            {
                return null;
            }
            pp.AddEntityListener(myListener);
            return pi.CreateProject(pp);
        }

        /// <summary>
        /// Follows only the direct references of pp, one level deep; references held by the new
        /// dependency projects are not walked here. Null destinations and destinations already in
        /// either table are skipped, and each new dependency adds a Created record to list.
        /// </summary>
        private void CreateDependantProjects(VFS.PlatformProject pp, ArrayList list)
        {
            foreach (VFS.PlatformReference r in pp.References)
            {
                if (r.Destination == null)
                {
                    continue;
                }
                if (projects.Contains(r.Destination))
                {
                    continue;
                }
                if (projectsFromDependency.Contains(r.Destination))
                {
                    continue;
                }

                SciProject p = CreateProject(r.Destination);

                if (p != null)
                {
                    projectsFromDependency.Add(r.Destination, p);
                    list.Add(new SciProjectChangeImpl(p, SciChangeKind.Created));
                }                
            }
        }

		/// <summary>
		/// A platform project that already exists as a dependency keeps its project object and is
		/// promoted into the direct table, so the object is reused instead of rebuilt.
		/// </summary>
		public SciProject AddProject(VFS.PlatformProject pp)
		{
			SciProject p = (SciProject)projectsFromDependency[pp];
            if (p != null)
            {
                /// The previously importet project is now added as a main project in the
                /// model, so remove it from the dependency list to prevent the project from 
                /// appearing twice in the model (as a dependency and a main project)
                projectsFromDependency.Remove(pp);
            }
            else
            {
                p = CreateProject(pp);
            }


            // Null means no plugin handles the language: nothing is stored and no change is
            // queued.
            if (p == null)
            {
                return null;
            }
            // Hashtable.Add throws ArgumentException if pp is already a main project.
            projects.Add(pp, p);

            if (addedProjectDelta == null)
            {
                addedProjectDelta = new ArrayList();
            }
            addedProjectDelta.Add(new SciProjectChangeImpl(p, SciChangeKind.Created));
            // The main project's Created record is queued before its dependencies' records, so
            // handlers see it first.
            CreateDependantProjects(pp, addedProjectDelta);

			return p;
		}

        /// <summary>
        /// The listener is detached and the entry removed even when project is not a main project.
        /// Orphaned dependencies are found by copying every dependency key and striking out each
        /// destination that a remaining main project still references. Example: main A references C
        /// and D, main B references D; removing A leaves {C, D} minus {D}, so C is deleted.
        /// </summary>
        public void RemoveProject(VFS.PlatformProject project)
        {
            SciProjectExt found = (SciProjectExt)projects[project];
            if (found != null)
            {
                found.OnDelete();
            }
            project.RemoveEntityListener(myListener);
            projects.Remove(project);

            /// Remove dependent projects
            /// Make a list of all the dependent projects that is used in
            /// any of the projects
            /// Iterate over all projects and remove the referenced projects for each reference
            /// That leaves the dependecies not referenced anywhere
            System.Collections.ArrayList deps = new ArrayList(projectsFromDependency.Keys);
            // Only the remaining main projects' platform references keep a dependency alive;
            // internal dependencies play no part in this check.
            foreach(VFS.PlatformProject pp in projects.Keys)
            {
                foreach(VFS.PlatformReference r in pp.References)
                {
                    deps.Remove(r.Destination);
                }
            }
            if (removedProjectDelta == null)
            {
                removedProjectDelta = new ArrayList();
            }
            // Each orphaned dependency gets OnDelete and leaves the table, but no change record is
            // queued for it; only the removed main project's Deleted record is.
            foreach(VFS.PlatformProject pp in deps)
            {
                SciProjectExt p = (SciProjectExt)projectsFromDependency[pp];
                p.OnDelete();
                projectsFromDependency.Remove(pp);
            }

            if (found != null && internalDependencies.Contains(found))
            {
                internalDependencies.Remove(found);
            }

            if (found != null)
            {
                removedProjectDelta.Add(new SciProjectChangeImpl(found, SciChangeKind.Deleted));
            }
        }

        /// <summary>
        /// A Created record is queued on every call, even when a dependency with this name was
        /// already registered for mainProject.
        /// </summary>
        public void DependencyAddedInternally(SciProject mainProject, SciProject dependency)
        {
            if (!internalDependencies.Contains(mainProject))
            {
                internalDependencies[mainProject] = new Hashtable();
            }
            ((Hashtable)internalDependencies[mainProject])[dependency.Name] = dependency;
            if (addedProjectDelta == null)
            {
                addedProjectDelta = new ArrayList();
            }
            addedProjectDelta.Add(new SciProjectChangeImpl(dependency, SciChangeKind.Created));
        }

        /// <summary>
        /// A Deleted record is queued even when mainProject had no internal dependencies
        /// registered.
        /// </summary>
        public void DependencyRemovedInternally(SciProject mainProject, SciProject dependency)
        {
            if (internalDependencies.Contains(mainProject))
            {
                ((Hashtable)internalDependencies[mainProject]).Remove(dependency.Name);
            }
            if (removedProjectDelta == null)
            {
                removedProjectDelta = new ArrayList();
            }
            removedProjectDelta.Add(new SciProjectChangeImpl(dependency, SciChangeKind.Deleted));
        }

        /// <summary>
        /// Searches only directly added projects, so a project known only as a dependency returns
        /// null.
        /// </summary>
        public SciProject FindProject(VFS.PlatformProject project)
        {
            return (SciProject)projects[project];
        }

        public void AddPlugin(SciPlugin plugin)
        {
            plugins.Add(plugin.Language, plugin);
        }

        /// <summary>
        /// The explicit null check is needed because the Hashtable indexer throws
        /// ArgumentNullException for a null key.
        /// </summary>
        private SciPlugin GetPlugin(string language)
        {
            if (language == null)
            {
                return null;
            }
            return (SciPlugin)plugins[language];
        }
        
        /// <summary>
        /// Adds p once for every platform reference and every internal dependency that resolves to
        /// project, so a project that points at it twice appears twice. Matches use ==, which
        /// compares object references here. Example: p references platform project X and
        /// projects[X] is project, so p is added.
        /// </summary>
        private void GetReferringProjects(Hashtable ppToSciProj, SciProject project, ArrayList result)
        {
            foreach(SciProjectExt p in ppToSciProj.Values)
            {
                foreach(VFS.PlatformReference r in p.PlatformProject.References)
                {
                    VFS.PlatformProject dest = r.Destination;
                    if (dest == null)
                    {
                        continue;
                    }
                    if (projects[dest] == project)
                    {
                        result.Add(p);
                    }
                    else if (projectsFromDependency[dest] == project)
                    {
                        result.Add(p);
                    }
                }

                /// If this project has dependecies on non platform dependencies
                /// So the dependecies are the FiringSciProject we are interested in
                Hashtable nonPlatform = (Hashtable)internalDependencies[p];
                if (nonPlatform != null)
                foreach(SciProject nonPlat in nonPlatform.Values)
                {
                    if (nonPlat == project)
                    {
                        result.Add(p);
                    }
                }
            }
        }
        #endregion

        #region Managing Dependencies

        /// <summary>
        /// Searches dependency projects only, by exact case-sensitive platform name, and returns
        /// the first match in hashtable order; if mscorlib was added as a main project this returns
        /// null.
        /// </summary>
        public SciProject GetMSCorLib()
        {
            foreach(VFS.PlatformProject p in projectsFromDependency.Keys)
            {
                if (p.Name.Equals("mscorlib"))
                {
                    return (SciProject)projectsFromDependency[p];
                }
            }
            return null;
        }


        #endregion


        #region SciModel Members

		#region Enums

        SciFactory SciModel.GetFactory(string language)
        {
            return null;
        }

        void SciModel.FormatFile(SciFile sciFile)
        {
            
        }

        void SciModel.FireChangeEvent()
        {
            // Sources are synchronized first so projects have their changes ready before
            // RealeseProjectChange is called below.
            SynchronizeSource();
            // Runs before the added list is copied, so a project both added and removed since the
            // last event is reported only as removed.
            SyncDeltas();
            ArrayList list = new ArrayList();
            if (addedProjectDelta != null)
            {
                list.AddRange(addedProjectDelta);
                addedProjectDelta = null;
            }

            // Records come out in this order: queued additions, then for each main project its
            // dependencies' changes followed by its own, then queued removals.
            foreach(SciProjectExt p in projects.Values)
            {
                SciProjectChange change = null;
                foreach(SciProjectExt q in ((SciModel)this).GetDependencies(p))
                {
                    change = q.RealeseProjectChange();;
                    if (change != null)
                    {
                        list.Add(change);
                    }   
                }
                change = p.RealeseProjectChange();
                if (change != null)
                {
                    list.Add(change);
                }
            }

            if (removedProjectDelta != null)
            {
                list.AddRange(removedProjectDelta);
                removedProjectDelta = null;
            }

            // Handlers run in registration order and each gets the same list, even when it is
            // empty; an exception from one handler is swallowed so the rest still run.
            foreach(SciChangeHandler handler in chanegeEventHandlers)
            {
                try
                {
                    handler(list);
                }
                catch {}
            }
        }

        /// <summary>
        /// Does nothing unless both pending lists exist. Removed records stay; every added record
        /// whose project Equals a removed record's project is dropped. Example: P is added and
        /// removed before firing, so adds [Created P] and removes [Deleted P] become adds [] and
        /// removes [Deleted P].
        /// </summary>
        private void SyncDeltas()
        {
            if (addedProjectDelta == null || removedProjectDelta == null)
            {
                return;
            }
            /// Couldn't figure out how to to this with delegates alone
            /// So I cast into an array which gives me an Array class that
            /// has the handy "Find" method
            SciProjectChange[] adds = (SciProjectChange[])addedProjectDelta.ToArray(typeof(SciProjectChange));
            // FindAll keeps the changes whose predicate returns true, that is, those whose project
            // is not in the removed list.
            SciProjectChange[] upDated = Array.FindAll(adds, delegate(SciProjectChange c)
            {
                foreach (SciProjectChange r in removedProjectDelta)
                {
                    if (c.Project.Equals(r.Project))
                    {
                        return false;
                    }
                }
                return true;
            });

            addedProjectDelta.Clear();
            addedProjectDelta.AddRange(upDated);
        }

        /// <summary>
        /// A null project gets an empty list; otherwise both direct and dependency projects are
        /// searched for ones that refer to it.
        /// </summary>
        System.Collections.IEnumerable SciModel.GetDependants(SciProject project)
        {
            System.Collections.ArrayList result = new System.Collections.ArrayList();
            if (project == null)
            {
                return result;
            }

            GetReferringProjects(projects, project, result);
            GetReferringProjects(projectsFromDependency, project, result);
            
            return result;
        }

        void SciModel.Execute(SciBatch batch)
        {
            
        }

        bool SciModel.IsLanguageSupported(string language)
        {
            // Unlike GetPlugin there is no null check, so a null language makes the Hashtable
            // indexer throw ArgumentNullException.
            return plugins[language] != null;
        }

        System.Collections.IEnumerable SciModel.Languages()
        {
            // Returns the plugin table's live key collection, so plugins added later show up in an
            // enumeration that is already held.
            return plugins.Keys;
        }

        bool SciModel.IsBatchInProgress()
        {
            return false;
        }

        SciGenericFactory SciModel.GetGenericFactory(string language)
        {
            return null;
        }

        /// <summary>
        /// Direct projects are synchronized before dependency projects.
        /// </summary>
        public void SynchronizeSource()
        {
            foreach(SciProjectExt p in projects.Values)
            {
                p.SynchronizeSource();
            }

            foreach(SciProjectExt p in projectsFromDependency.Values)
            {
                p.SynchronizeSource();
            }
        }

        /// <summary>
        /// A project that is not a SciProjectExt gets an empty list. Each platform reference
        /// resolves to the main project first and to the dependency project only when there is no
        /// main one; unresolved destinations are skipped. Internal dependencies are appended
        /// afterwards, even when the project has no platform project.
        /// </summary>
        System.Collections.IEnumerable SciModel.GetDependencies(SciProject project)
        {
            System.Collections.ArrayList list = new System.Collections.ArrayList();
            if (project is SciProjectExt)
            {
                VFS.PlatformProject pp = ((SciProjectExt)project).PlatformProject;
                /// Make sure that the use clauses also happen internally
                if (pp != null)
                {
				    foreach(VFS.PlatformReference r in pp.References)
				    {
					    VFS.PlatformProject dest = r.Destination;
					    if (dest != null)
					    {
						    SciProject hit = (SciProject)projects[dest];
						    if (hit != null)
						    {
							    list.Add(hit);
						    }
						    else 
						    {
							    SciProject dep = (SciProject)projectsFromDependency[dest];
							    if (dep != null)
							    {
								    list.Add(dep);
							    }
						    }
					    }
				    }
                /// Make sure the "use clauses" are made as "internal dependecies"
                }
                if (internalDependencies.Contains(project))
                {
                    list.AddRange(((Hashtable)internalDependencies[project]).Values);
                }

            }
            return list;
        }

        SciLanguageHelper SciModel.GetLanguageHelper(string language)
        {
            SciPlugin pi = GetPlugin(language);
            if (pi == null)
            {
                return null;
            }
            return pi.SciLanguageHelper;
        }

        /// <summary>
        /// Only directly added projects are listed; dependency-only projects are left out.
        /// </summary>
        System.Collections.IEnumerable SciModel.Projects()
        {
            return projects.Values;
        }

        public event SomethingChange SomethingChanged;

        /// <summary>
        /// Handlers are kept in a plain list that FireChangeEvent walks; remove takes out the first
        /// equal entry only.
        /// </summary>
        event SciChangeHandler SciModel.Changed
        {
            add
            {
                chanegeEventHandlers.Add(value);
            }
            remove
            {
                chanegeEventHandlers.Remove(value);
            }
        }

        void SciModel.CommitChanges()
        {
            
        }

        #endregion

        //---------------------------------------------------------------
        // new Java SCI

        private SciModel AsSciModel
        {
            // Viewing this object as the first SciModel interface lets the forwarding methods
            // below reach its explicit implementations, which cannot be called on this directly.
            get { return this; }
        }

        /// <summary>
        /// Each method of the second interface forwards through AsSciModel and casts the result, so
        /// here a null factory from GetFactory comes back as null.
        /// </summary>
        com.elrevia.tg.sci.SciFactory com.elrevia.tg.sci.SciModel.getFactory(string language)
        {
            return (com.elrevia.tg.sci.SciFactory)AsSciModel.GetFactory(language);
        }

        com.elrevia.tg.sci.SciGenericFactory com.elrevia.tg.sci.SciModel.getGenericFactory(string language)
        {
            return (com.elrevia.tg.sci.SciGenericFactory)AsSciModel.GetGenericFactory(language);
        }

        com.elrevia.tg.sci.SciLanguageHelper com.elrevia.tg.sci.SciModel.getLanguageHelper(string language)
        {
            return (com.elrevia.tg.sci.SciLanguageHelper)AsSciModel.GetLanguageHelper(language);
        }

        com.elrevia.tg.util.enums.StringEnumeration com.elrevia.tg.sci.SciModel.languages()
        {
            // Wraps the live plugin key collection in a StringEnumerationAdapter.
            return new JSciEnum.StringEnumerationAdapter(AsSciModel.Languages());
        }

        bool com.elrevia.tg.sci.SciModel.isLanguageSupported(string language)
        {
            return AsSciModel.IsLanguageSupported(language);
        }

        void com.elrevia.tg.sci.SciModel.formatFile(com.elrevia.tg.sci.SciFile sciFile)
        {
            AsSciModel.FormatFile((SciFile)sciFile);
        }

        void com.elrevia.tg.sci.SciModel.commitChangedFiles()
        {
            AsSciModel.CommitChanges();
        }

        com.elrevia.tg.sci.enums.SciProjectEnumeration com.elrevia.tg.sci.SciModel.dependencies(com.elrevia.tg.sci.SciProject project)
        {
            // The argument is cast to the first interface's project type before the dependency
            // lookup and the result is wrapped in a project enumeration adapter.
            return new SciProjectEnumerationAdapter(AsSciModel.GetDependencies((SciProject)project));
        }

        com.elrevia.tg.sci.enums.SciProjectEnumeration com.elrevia.tg.sci.SciModel.dependants(com.elrevia.tg.sci.SciProject project)
        {
            return new SciProjectEnumerationAdapter(AsSciModel.GetDependants((SciProject)project));
        }

        com.elrevia.tg.sci.enums.SciProjectEnumeration com.elrevia.tg.sci.SciModel.projects()
        {
            return new SciProjectEnumerationAdapter(AsSciModel.Projects());
        }

        void com.elrevia.tg.sci.SciModel.SynchronizeSource()
        {
            AsSciModel.SynchronizeSource();
        }

        /// <summary>
        /// The id is the platform project; the model holds one project per platform project.
        /// </summary>
        com.elrevia.tg.sci.SciProject com.elrevia.tg.sci.SciModel.getProject(object id, string language)
        {
            // The language argument is ignored; only directly added projects are looked up.
            return (com.elrevia.tg.sci.SciProject)FindProject(id as VFS.PlatformProject);
        }

        /// <summary>
        /// This model reports changes through its Changed event and keeps no delta manager.
        /// </summary>
        com.elrevia.tg.sci.delta.SciDeltaManager com.elrevia.tg.sci.SciModel.getDeltaManager()
        {
            return null;
        }

        //---------------------------------------------------------------

        #endregion


        #region JSCI_SciModelAcess Class

        ///
        /// We need this inner class to get access to the protected
        /// init method from the C# SCI code.
        ///
        private class JSCI_SciModelAcess : com.elrevia.tg.sci.SciModelAccess 
        {
            internal static void Init(com.elrevia.tg.sci.SciModel model)
            {
                com.elrevia.tg.sci.SciModelAccess.setModel(model);
            }
        }

        #endregion
	}
}
