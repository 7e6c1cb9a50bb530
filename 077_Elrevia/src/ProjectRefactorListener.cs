/*
 * Keeps references in one project in step with class and namespace deletes and renames. When the
 * model enables inheritance deletion, deleting a class first removes the inheritance references to
 * it and its nested classes found in the project; deleting a namespace leaves references alone. A
 * rename is a pair of calls. OnBeforeRename snapshots the affected references and comment names
 * and may pass the call on to dependent projects. OnRenamed re-points those references, rewrites
 * comments and passes OnRenamed to the same projects. The dependants field carries that list from
 * the first call to the second, so the calls must come in that order.
 */
using System;
using System.Collections;
using Elrevia.SCI;
using Elrevia.SCI.VS;

/// <summary>
/// This class is an internal part of SCI and should never be used directly by user code.
/// </summary>
internal class ProjectRefactorListener : ReferenceWalker2, IRefsUpdater
{
    /// <summary>
    /// Set by OnBeforeRename only when renameInDependants is true, and read by OnRenamed; null
    /// means the rename is not forwarded. Dependants are called with renameInDependants false, so a
    /// dependant running this same code does not forward any further.
    /// </summary>
    private IEnumerable dependants;
    private SciProject parentSciProject;
    /// <summary>
    /// Each helper keeps what it collected between the paired calls, and starting another rename
    /// resets it, dropping whatever an earlier unfinished rename had collected.
    /// </summary>
    private ClassRenameTracker refsPerformer = new ClassRenameTracker();
    private NamespaceRenameTracker oldNamespaceRefsPerformer = new NamespaceRenameTracker();
    private ClassDeleteCollector baseRefsPerformer = new ClassDeleteCollector();
    private NamespaceDeleteHandler namespaceRefsPerformer = new NamespaceDeleteHandler();

    internal ProjectRefactorListener(SciProject parentSciProject)
	{
        this.parentSciProject = parentSciProject;
    }

    #region IRefsUpdater Members

    public void OnBeforeDelete(SciClass sciClass)
    {
        // The model is cast to ClsModel, so a model of any other type throws InvalidCastException
        // here; when the feature is off, nothing is deleted.
        if (!((ClsModel)SciModelAccess.Model).IsDeleteInheritanceEnabled())
        {
            return; 
        }

        // Inheritance references to the class and its nested classes are collected and deleted in
        // one call; other kinds of reference are left.
        baseRefsPerformer.DeleteReferences(parentSciProject, sciClass);
    }

    #region namespaces
    public void OnBeforeDelete(SciNamespace sciNamespace)
    {
        if (!((ClsModel)SciModelAccess.Model).IsDeleteInheritanceEnabled())
        {
            return; 
        }

        namespaceRefsPerformer.HandleDelete(sciNamespace); 
    }

    public void OnBeforeRename(SciNamespace sciNamespace, bool renameInDependants)
    {
        // Uses the renamer switch, not the delete switch, so renames can be tracked while deletes
        // are not, and the reverse.
        if (!((ClsModel)SciModelAccess.Model).IsRenamerEnabled())
        {
            return; 
        }
        if (sciNamespace == null)
        {
            return; 
        }

        // Clears anything left from an earlier rename, including the old dependants list, before
        // collecting anew.
        oldNamespaceRefsPerformer.Reset();
        this.dependants = null;
        // Any failure in fetching or notifying dependants is swallowed, so the local snapshot at
        // the end still happens.
        try
        {
            if (renameInDependants)
            {
                // Assigned before the loop, so even if a dependant throws partway, OnRenamed still
                // walks this list.
                this.dependants = SciModelAccess.Model.GetDependants(parentSciProject);
                foreach (SciProject proj in this.dependants)
                {
                    // Only projects implementing IDependencyProject that are not libraries are
                    // notified; OnRenamed applies the same test, so both phases reach the same
                    // projects.
                    if (proj is IDependencyProject && proj.Kind != SciProjectKind.Library)
                    {
						((IDependencyProject)proj).RefsUpdater.OnBeforeRename(sciNamespace, false);
                    }
                }
            }
        }
        catch (Exception)
        {
        }
        // The local snapshot is taken after the dependants have taken theirs.
        oldNamespaceRefsPerformer.BeginRename(parentSciProject, sciNamespace); 
    }

    public void OnRenamed(SciNamespace sciNamespace)
    {
        if (!((ClsModel)SciModelAccess.Model).IsRenamerEnabled())
        {
            return;
        }
        try
        {
            // Null when the before-call did not forward, or when GetDependants threw before the
            // list was assigned.
            if (this.dependants != null)
            {
                foreach (SciProject proj in this.dependants)
                {
                    if (proj is IDependencyProject && proj.Kind != SciProjectKind.Library)
                    {
                        ((IDependencyProject)proj).RefsUpdater.OnRenamed(sciNamespace);
                    }
                }
            }
        }
        catch (Exception)
        {
            // Dropping the list on a failure means dependants after the failing one get no
            // OnRenamed; the local end of the rename below still runs.
            this.dependants = null;
        }
        // EndRename re-points the snapshotted references, rewrites comments and resets the
        // tracker, so the next rename starts empty.
        oldNamespaceRefsPerformer.EndRename(sciNamespace);
    }
    #endregion namespaces

    /// <summary>
    /// Same two-phase flow as the namespace overloads, using the class tracker instead.
    /// </summary>
    public void OnBeforeRename(SciClass sciClass, bool renameInDependants)
    {
        if (!((ClsModel)SciModelAccess.Model).IsRenamerEnabled())
        {
            return; 
        }

        refsPerformer.Reset();
        this.dependants = null;
		try
		{
            if (renameInDependants)
            {
           		this.dependants = SciModelAccess.Model.GetDependants(parentSciProject);
				foreach (SciProject proj in this.dependants)
				{
					if (proj is IDependencyProject && proj.Kind != SciProjectKind.Library)
					{
						((IDependencyProject)proj).RefsUpdater.OnBeforeRename(sciClass, false);
					}
				}
            }
		}
		catch(Exception)
		{
		}
        // Takes a SciElement; the tracker casts it back to SciClass and records the class's
        // current qualified name as the old name.
        refsPerformer.BeginRename(parentSciProject, (SciElement)sciClass);
    }
    public void OnRenamed(SciClass sciClass)
    {
		if (!((ClsModel)SciModelAccess.Model).IsRenamerEnabled())
		{
			return;
		}
        if (sciClass == null)
		{
			return;
		}
		try
		{
			if (this.dependants != null)
			{
				foreach (SciProject proj in this.dependants)
				{
					if (proj is IDependencyProject && proj.Kind != SciProjectKind.Library)
					{
						((IDependencyProject)proj).RefsUpdater.OnRenamed(sciClass);
					}
				}
			}
		}
		catch(Exception)
		{
            this.dependants = null;
		}
        // sciClass may be the same object as in OnBeforeRename or a different one; EndRename
        // handles both cases.
        refsPerformer.EndRename((SciElement)sciClass);
    }

    #endregion

    private class NamespaceDeleteHandler
    {
        public void HandleDelete(SciNamespace sciNamespace)
        {
            // References to a deleted namespace are intentionally left unchanged.
        }
    }

    /// <summary>
    /// Gathers the inheritance references to a class and to each of its nested classes within one
    /// project, then deletes them; the gathered list lives only for one DeleteReferences call.
    /// </summary>
    private class ClassDeleteCollector
    {
        public void DeleteReferences(SciProject aSciProject, SciClass sciClass)
        {
            // All references are collected before any is deleted, and the list is cleared
            // afterwards so deleted objects are not held.
            FillBaseRefs(aSciProject, sciClass);
            DeleteRefs();
            ClearRefs();
        }
        private void FillBaseRefs(SciProject aSciProject, SciClass sciClass)
        {
            ClearRefs();
            ReferenceWalker2.VisitClassReferences(aSciProject, sciClass,
                new SciReferenceVisitor(BaseReference));
        }

        private void BaseReference(SciReference aRef)
        {
            if (aRef == null)
            {
                return;
            }
            // Only SciInheritance references are kept; any other kind of reference to the class
            // survives the delete.
            if (aRef is SciInheritance)
            {
                baseRefs.Add(aRef); 
            }
        }

        private void DeleteRefs()
        {
            foreach (SciReference aRef in this.baseRefs)
            {
                // For a reference owned by a field, the whole field is deleted rather than the
                // reference alone; any other reference is cast to SciObject, which throws
                // InvalidCastException if it is not one.
                if (aRef.Owner is SciField)
                {
                    //this additional check prevents a possible double deleting of 
                    //field's constructor.
                    aRef.Owner.Delete();
                }
                else
                {
                    ((SciObject)aRef).Delete();
                }
            }
        }

        private void ClearRefs()
        {
            this.baseRefs.Clear(); 
        }

        private ArrayList baseRefs = new ArrayList(); 
    }

    /// <summary>
    /// Remembers references to a class and its nested classes before a rename and re-points them
    /// afterwards. If the class reported after the rename is a different object, each reference is
    /// matched to the class under the new one that has the same name relative to the renamed class.
    /// </summary>
    private class ClassRenameTracker
    {
        private SciClass referencedSciClass;
        private string oldClassName;

        public void TrackReference(SciReference aRef)
        {
            if (aRef == null)
            {
                return; 
            }
			// The target and its qualified name are captured now, before the rename changes the
			// name.
			refsRef.Add(new ReferenceWalker2.ReferenceEntry(aRef, aRef.ReferencedElement));
        }

        public void BeginRename(SciProject aSciProj, SciElement sciClass)
        {
            this.referencedSciClass = (SciClass)sciClass;
            // Read before anything else so that the pre-rename name is kept for matching in
            // EndRename.
            this.oldClassName = this.referencedSciClass.QualifiedName;
            oldCommentsPerformer.BeginRename(aSciProj, this.referencedSciClass); 
			ReferenceWalker2.VisitClassReferences(aSciProj, (SciClass)sciClass,
				new SciReferenceVisitor(TrackReference)); 
        }

		/// <summary>
		/// Gives fullName relative to baseName, or null when fullName is neither baseName nor under
		/// it. With baseName "N.A": "N.A" gives "", "N.A.In.X" gives "In.X", and "N.AB" gives null,
		/// because the prefix must end at a dot.
		/// </summary>
		private object CalculateSimpleClassName(string baseName, string fullName)
		{
			if (fullName.Equals(baseName))
			{
				return ""; 
			}
			else if (!fullName.StartsWith(baseName + "."))
			{
				return null; 
			}
			else
			{
				string res = fullName.Substring(baseName.Length + 1);
				return res; 
			}
		}

		private SciElement SciRecoverClass(SciElement aRef, string oldBaseName, string oldName)
		{
			// Uses the name the reference's target had when collected, taken relative to the old
			// class name.
			object res = CalculateSimpleClassName(oldBaseName, oldName);
			if (res == null)
			{
				return null; 
			}
			if (sciClassRenamed.Contains(res))
			{
				return (SciElement)this.sciClassRenamed[res];
			}
			else
			{
				return null; 
			}
		}

        /// <summary>
        /// Fills sciClassRenamed from the class passed in, which is the one reported after the
        /// rename: each nested class is keyed by its name relative to that class, and the class
        /// itself by "". Hashtable.Add throws ArgumentException if a key repeats, and this call is
        /// outside EndRename's try blocks.
        /// </summary>
        private void BuildOldNameHash(string baseName, SciClass sciClass)
        {
            object key = CalculateSimpleClassName(baseName, sciClass.QualifiedName);
            if (key != null)
            {
                sciClassRenamed.Add(key, sciClass);
            }
            foreach (SciClass aClass in sciClass.Classes)
            {
                BuildOldNameHash(baseName, aClass);
            }
        }

        private void BuildOldNameHash(SciClass sciClass)
		{
            string baseName = sciClass.QualifiedName;
            BuildOldNameHash(baseName, sciClass); 
        }

		public void EndRename(SciElement sciClass)
		{
			if (!(sciClass is SciClass))
			{
				return; 
			}
			// When the same object comes back, each reference is set to its own recorded target.
			// Otherwise, for example old "N.A" with nested "N.A.In" replaced by a new "N.B", the
			// table holds "" for N.B and "In" for N.B.In, so a reference that pointed at "N.A.In"
			// gets relative name "In" and moves to N.B.In.
			bool sameClass = this.referencedSciClass.Equals(sciClass); 
			if (!sameClass)
			{
				BuildOldNameHash(sciClass as SciClass); 
			}
            // Comment names are matched here, before references are updated, and comments are
            // rewritten afterwards.
            this.oldCommentsPerformer.EndRename(sciClass); 
			try
			{
				SciElement referenced; 
				foreach (ReferenceWalker2.ReferenceEntry aRef in this.refsRef)
				{
					referenced = sameClass ? null : 
						SciRecoverClass(sciClass, this.oldClassName, aRef.GetQualifiedName());
					// A null from recovery, or sameClass, makes UpdateReference fall back to the
					// recorded target.
					aRef.UpdateReference(referenced); 
				}
			}
			catch (Exception)
			{
			}
            // Failures while rewriting comments are swallowed so that Reset still runs.
            try
            {
                this.oldCommentsPerformer.ApplyToProject(((SciObject)sciClass).Project);
            }
            catch (Exception)
            {
            }
			// Clears the collected entries so a later rename does not apply them again.
			Reset(); 
		}

		public void Reset()
		{
			this.oldCommentsPerformer.Reset(); 
			this.refsRef.Clear(); 
			this.referencedSciClass = null; 
			if (this.sciClassRenamed != null)
			{
				this.sciClassRenamed.Clear(); 
			}
		}

		private ArrayList refsRef = new ArrayList(); // of ReferenceEntry
		private RenameReferenceUpdater oldCommentsPerformer = new RenameReferenceUpdater(); 
		private Hashtable sciClassRenamed = new Hashtable(); // of SciClass
    }

    /// <summary>
    /// Before a namespace rename, collects the project's references to every class and member
    /// inside the namespace tree; afterwards, sets each back to the element it pointed at.
    /// </summary>
    private class NamespaceRenameTracker
    {
        private SciProject project;

		public void TrackReference(SciReference aRef)
		{
			// Only references that accept their current target are kept, since that same target is
			// assigned again in EndRename.
			if (aRef == null || !aRef.CanSetReferencedElement(aRef.ReferencedElement))
			{
				return; 
			}
			this.refsOwners.Add(new ReferenceWalker2.ReferenceEntry(aRef, aRef.ReferencedElement));
        }

        private void CollectReferences(SciElement sciElement)
        {
            // Namespaces themselves are not tracked, nor are elements owned by another project;
            // the element must be a SciObject for the Project check.
            if (!(sciElement is SciNamespace) && ((SciObject)sciElement).Project.Equals(this.project))
            {
                // Each element causes its own visit of every file of the project.
                ReferenceWalker2.VisitProjectReferences(this.project, sciElement,
                    new SciReferenceVisitor(TrackReference));
            }
        }

        public void BeginRename(SciProject aSciProj, SciNamespace sciNamespace)
        {
            this.project = aSciProj;
            oldCommentsPerformer.BeginRename(aSciProj, (SciElement)sciNamespace);
            // With includeMembers true, the members of each class are reached as well as the
            // classes.
            ElementWalker.WalkNamespace(sciNamespace,
                new ElementWalker.ElementVisitor(CollectReferences), true);
        }

        public void EndRename(SciElement sciNamespace)
        {
            if (!(sciNamespace is SciNamespace))
            {
                return; 
            }
            oldCommentsPerformer.EndRename(sciNamespace);
            try
            {
                foreach (ReferenceWalker2.ReferenceEntry aRef in this.refsOwners)
                {
                    // Null means each reference is given back the same element it held before.
                    aRef.UpdateReference(null);
                }
            }
            catch (Exception)
            {
            }
            try
            {
                oldCommentsPerformer.ApplyToProject(((SciObject)sciNamespace).Project);
            }
            catch (Exception)
            {
            }
            Reset();
        }

        public void Reset()
        {
            oldCommentsPerformer.Reset();
            this.refsOwners.Clear();
        }

        private ArrayList refsOwners = new ArrayList(); // of ReferenceEntry
        private RenameReferenceUpdater oldCommentsPerformer = new RenameReferenceUpdater();
    }
}
