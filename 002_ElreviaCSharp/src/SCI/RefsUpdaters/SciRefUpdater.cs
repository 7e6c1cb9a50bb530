/*
 * Keeps references in step when classes and namespaces are deleted or renamed. Renaming takes two
 * calls on one updater. OnBeforeRename clears the matching renamer and fills it with each settable
 * reference and its current target. OnRenamed writes those targets back and clears the list. Class
 * deletion gathers inheritance references and field-type references to the class, then deletes
 * them. The handlers are instance fields, so collected state lasts between calls.
 */
using System.Collections;
using Elrevia.SCI;

namespace Elrevia.CSharp.SCI.RefsUpdaters
{
	internal class SciRefUpdater: RefUpdaterBase, IRefUpdater
	{
		public void OnBeforeDelete(SciClass sciClass)
		{
			_classRefsDeleteHandler.DeleteLinks( sciClass );
		}
		public void OnBeforeDelete(SciNamespace sciNamespace)
		{
			_namespaceElementsRefsDeleteHandler.DeleteLinks( sciNamespace );
		}
		public void OnBeforeRename(SciNamespace sciNamespace ) // collect namespace's elements refs
		{
			// A null namespace returns before Reset, so earlier collected references are kept.
			if(sciNamespace == null) return;
			_namespaceRenamer.Reset();
			_namespaceRenamer.CollectReferencesToNamespaceElementsRecoursive( sciNamespace );
		}
		public void OnRenamed(SciNamespace sciNamespace ) // update collected refs
		{
			_namespaceRenamer.DoUpdate();
		}

		public void OnBeforeRename(SciClass sciClass )
		{
			_classRenamer.Reset();
			_classRenamer.CollectReferencesToClassWithInners(sciClass);
		}

		public void OnRenamed(SciClass sciClass )
		{
			// A null class skips the update and leaves the list for the next OnBeforeRename to
			// clear.
			if(sciClass == null) return;
			_classRenamer.DoUpdate(sciClass);
		}
		// PRIVATE ////////////////////////////////////////////
		SciRefUpdater._ClassRenamer     _classRenamer     = new SciRefUpdater._ClassRenamer();
		SciRefUpdater._NamespaceRenamer _namespaceRenamer = new SciRefUpdater._NamespaceRenamer();
		/// <summary>
		/// Class deletion and namespace deletion each use their own handler object.
		/// </summary>
		SciRefUpdater._ClassDeleteHandler _classRefsDeleteHandler = new SciRefUpdater._ClassDeleteHandler();
		SciRefUpdater._NamespaceDeleteHandler _namespaceElementsRefsDeleteHandler = new SciRefUpdater._NamespaceDeleteHandler();
		private class _NamespaceDeleteHandler
		{
			public void DeleteLinks(SciNamespace sciNamespace)
			{
			}
		}
		private class _ClassDeleteHandler
		{
			public void DeleteLinks(SciClass sciClass)
			{
				// Collection finishes before anything is deleted, so deletions are not made during
				// the reference traversal.
				CollectInheritancesAndAssotiationToClassWithInnerClasses( sciClass );
				DeleteCollectedLinks();
				Reset();
			}
			private void CollectInheritancesAndAssotiationToClassWithInnerClasses( SciClass sciClass )
			{
				Reset();
				CollectReferencesToClassWithInnerClasses( sciClass, new SciReferenceVisitor(OnReference));
			}
			void OnReference( SciReference Ref)
			{
				if(Ref == null) return;
				// Inheritance references are always kept. A type reference is kept only when a
				// field owns it, which covers a field declared with the class's type. All other
				// references are ignored.
				if(Ref is SciInheritance) { _InheritancesAndAssotiations.Add(Ref); return; }
				if( Ref is SciType )
					if( ( Ref as SciType ).Owner is SciField ) { _InheritancesAndAssotiations.Add(Ref); return; }
			}
			private void DeleteCollectedLinks()
			{
				foreach( SciReference Ref in _InheritancesAndAssotiations)
				{
					// For a field-owned type reference the whole field is deleted, not only the
					// type reference.
					if( Ref.Owner is SciField )
						Ref.Owner.Delete();
					else
						Ref.Delete();
				}
			}
			private void Reset()
			{
				_InheritancesAndAssotiations.Clear();
			}
			ArrayList _InheritancesAndAssotiations = new ArrayList();
		}
		private class _ClassRenamer
		{
			public void OnReference( SciReference Ref)
			{
				// References that cannot take back their current target are skipped, so only
				// restorable ones are saved.
				if(Ref == null || ! Ref.CanSetReferencedElement (Ref.ReferencedElement ) )
					return;
				_references.Add(new _RefPersist(Ref, Ref.ReferencedElement));
			}

			public void CollectReferencesToClassWithInners( SciElement sciElementCollectWhat)
			{
				RefsUpdaters.RefUpdaterBase.CollectReferencesToClassWithInnerClasses( (SciClass)sciElementCollectWhat, new SciReferenceVisitor(OnReference));
			}

			public void DoUpdate( SciElement sciElementRenamed)
			{
				// Every saved reference gets back the target it had when collected; the argument
				// plays no part in this.
				foreach(_RefPersist refPersist in _references)
				{
					refPersist.UpdateRef();
				}
				Reset();
			}
			public void Reset()
			{
				_references.Clear();
			}
			// PRIVATE ///////////////////////////
			private ArrayList _references = new ArrayList();
		}
		private class _NamespaceRenamer
		{
			public void OnReference( SciReference Ref)
			{
				if(Ref == null || ! Ref.CanSetReferencedElement (Ref.ReferencedElement ) )
					return;
				_references.Add(new _RefPersist(Ref, Ref.ReferencedElement));
			}

			public void CollectReferencesToNamespaceElementsRecoursive( SciNamespace namespaceToBeRenamed)
			{
				// Collects references for the classes directly in this namespace, then recurses
				// into sub-namespaces, so classes at any depth are gathered.
				foreach( SciElement sciElement in namespaceToBeRenamed.Classes)
				{
					CollectReferences(sciElement.Project, sciElement, new SciReferenceVisitor(OnReference));
				}
				foreach( SciNamespace subSciNamespace in namespaceToBeRenamed.Namespaces)
				{
					CollectReferencesToNamespaceElementsRecoursive(subSciNamespace);
				}
			}

			public void DoUpdate()
			{
				foreach(_RefPersist refPersist in _references)
				{
					refPersist.UpdateRef();
				}
				Reset();
			}
			public void Reset()
			{
				_references.Clear();
			}
			// PRIVATE ///////////////////////////
			private ArrayList _references = new ArrayList();
		}
	}
}
