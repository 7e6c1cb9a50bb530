using System.Collections;

using Elrevia.SCI;

namespace Elrevia.Delphi.SCI.RefsUpdaters
{
	internal class RefUpdaterBase
	{
		public static void CollectReferences(SciProject proj, 
			SciElement sciElementReferenced, SciReferenceVisitor visitor)
		{
			// Walks from the root namespace, so every reference in the project is visited.
			proj.RootNamespace.VisitReferences(visitor, sciElementReferenced);
		}

		public static void CollectReferencesToClassWithInnerClasses(SciClass sciClass, SciReferenceVisitor visitor)
		{
			CollectReferences(sciClass.Project, sciClass, visitor);
		}
		
		// Container class for persistent sciReferences holding
		protected class _RefPersist
		{
			private SciReference persistRef;
			private SciElement referencedElement;

			public _RefPersist(SciReference aRef, SciElement referencedElement)
			{
				persistRef = aRef;
				this.referencedElement = referencedElement;
			}

			// Hack to rename reference separately
			// We impossible to do so using single foreach enumeration
			public void UpdateRef()
			{
				persistRef.ReferencedElement  = referencedElement;
			}
		}
	}

	/**
	 * Handles fixing references of Namespaces renamings
	 */
	internal class SciRefUpdater : RefUpdaterBase, IRefUpdater
	{
		private _ClassRenamer refClassUpdater = new _ClassRenamer();
		private _NamespaceRenamer refNamespaceUpdater = new _NamespaceRenamer();

		private _ClassDeleteHandler classDeleteHandler = new _ClassDeleteHandler();
		private _NamespaceDeleteHandler namespaceDeleteHander = new _NamespaceDeleteHandler();

		#region IRefUpdater Members
		public void OnBeforeDelete(SciClass sciClass)
		{
			classDeleteHandler.DeleteLinks(sciClass);
		}
	
		public void OnBeforeDelete(SciNamespace sciNamespace)
		{
			namespaceDeleteHander.DeleteLinks(sciNamespace);
		}

		// Set ready for rename all references to the namespace inclusively all sub-namespaces
		public void OnBeforeRename(SciNamespace sciNamespace)
		{
			if (sciNamespace == null)
				return;
			refNamespaceUpdater.Reset();
			refNamespaceUpdater.CollectReferencesToNamespaceElementsRecoursive(sciNamespace);
		}
		// Do the job
		public void OnRenamed(SciNamespace sciNamespace)
		{
			refNamespaceUpdater.DoUpdate();
		}

		/// <summary>
		/// The collection is reset each time, so only the latest rename is replayed.
		/// </summary>
		public void OnBeforeRename(SciClass sciClass)
		{
			refClassUpdater.Reset();
			refClassUpdater.CollectReferencesToClassWithInners (sciClass);
		}
		public void OnRenamed(SciClass sciClass)
		{
			if (sciClass == null)
				return;
			refClassUpdater.DoUpdate(sciClass);
		}
			#endregion	
		#region helper classes
		private class _NamespaceDeleteHandler
		{
			public void DeleteLinks(SciNamespace sciNamespace)
			{
				
			}

		}

		private class _ClassDeleteHandler
		{
			private ArrayList sciReferencesToDelete = new ArrayList();

			/// <summary>
			/// All references are gathered before any is deleted, then the list is cleared.
			/// </summary>
			public void DeleteLinks(SciClass sciClass)
			{
				CollectReferences(sciClass);
				DeleteCollectedReferences();
				ResetCollectedReferences();
			}

			// Delete all inheritance refs to the given classes and its inner classes
			// Delete all field members type references too
			private void CollectReferences(SciClass sciClass)
			{
				ResetCollectedReferences();
				
				RefUpdaterBase.CollectReferencesToClassWithInnerClasses(sciClass, new SciReferenceVisitor(OnVisitRef));
			}

			private void OnVisitRef(SciReference aRef)
			{
				if (aRef == null)
					return;
			
				// Only base-class references and field type references are removed; other uses of
				// the class are left alone.
				if (aRef is SciInheritance)
					sciReferencesToDelete.Add(aRef); // Base class ref
				else if (aRef is SciType && aRef.Owner is SciField)
					sciReferencesToDelete.Add(aRef); // Field class ref
			}

			
			// Execute collected references removals
			private void DeleteCollectedReferences()
			{
				// For a field the whole declaration goes, not just its type text.
				foreach (SciReference aRef in sciReferencesToDelete)
					if (aRef.Owner is SciField)
						aRef.Owner.Delete();// Remove whole field declaration
					else
						aRef.Delete();
			}

			private void ResetCollectedReferences()
			{
				sciReferencesToDelete.Clear();
			}
		}

		// This class encapsulates the task of updating if renaming some token (class, variable, enum and so on)
		// Sequent enumeration causes throwing of references after renaming the token so
		// we use 2-phase update technique
		private class _ClassRenamer
		{
			// Container for all refernces which is referencing to an updated entity
			private ArrayList persistReferencesList = new ArrayList();

			public void OnReference(SciReference Ref)
			{
				if (Ref == null)
					return;
				// Security condition - in case if newer IDE itself updates refs and ExpertSDK doesn't know about it
				if (!Ref.CanSetReferencedElement(Ref.ReferencedElement))
					return;

				persistReferencesList.Add(new RefUpdaterBase._RefPersist (Ref, Ref.ReferencedElement));
			}

			public void CollectReferencesToClassWithInners(SciElement sciElementCollectWhat)
			{
				RefUpdaterBase.CollectReferencesToClassWithInnerClasses(
					(SciClass)sciElementCollectWhat, new SciReferenceVisitor(OnReference));
			}

			/// <summary>
			/// sciElementRenamed is not used. The list is cleared after replay, so a second call
			/// does nothing.
			/// </summary>
			public void DoUpdate(SciElement sciElementRenamed)
			{
				foreach (_RefPersist refPersist in persistReferencesList)
				{
					refPersist.UpdateRef();
				}
				Reset ();
			}

			public void Reset()
			{
				persistReferencesList.Clear();
			}
		}

		// Same as above but for references to namespace renaming
		private class _NamespaceRenamer
		{
			private ArrayList persistReferencesList = new ArrayList();
			public void OnReference(SciReference Ref)
			{
				if (Ref == null)
					return;
				// Security condition - in case if the IDE itself updates refs and ExpertSDK doesn't know about it
				if (!Ref.CanSetReferencedElement(Ref.ReferencedElement))
					return;

				persistReferencesList.Add(new RefUpdaterBase._RefPersist(Ref, Ref.ReferencedElement));
			}

			/// <summary>
			/// Collects references to the classes of this namespace and of all sub-namespaces;
			/// references to the namespaces themselves are not collected here.
			/// </summary>
			public void CollectReferencesToNamespaceElementsRecoursive(SciNamespace namespaceToBeRenamed)
			{
				// Collect references to all corresponding classes
				foreach(SciElement element in namespaceToBeRenamed.Classes)
					RefUpdaterBase.CollectReferences (element.Project, element, new SciReferenceVisitor(OnReference));
				// Collect references to its sub-namespaces recursively
				foreach (SciNamespace namespaceChild in namespaceToBeRenamed.Namespaces)
					CollectReferencesToNamespaceElementsRecoursive(namespaceChild);
			}

			public void DoUpdate()
			{
				foreach (_RefPersist refPersist in persistReferencesList)
					refPersist.UpdateRef();
				Reset ();
			}

			public void Reset()
			{
				persistReferencesList.Clear();
			}
		}
		#endregion // helper classes
	}
}
