/*
 * Carries the result of a project update. SourceElementChange records one created, deleted or
 * changed element together with its name before the change; FixElementCreated, FixElementDeleted
 * and FixElementChanged add these records to an update list. SourceDelta wraps such a list, and
 * SourceProjectChange packages the delta with a change kind and a project. The Added, Deleted and
 * Changed queries do not copy the list: each returns a ChangeFilterEnumerable that walks the same
 * list lazily and yields only the elements whose record matches the requested change kind and
 * object kind.
 */
using System.Collections;
using Elrevia.SCI;

namespace Elrevia.CSharp.SCI
{
	internal class SourceProjectChange : Elrevia.SCI.SciProjectChange
	{
		SciChangeKind kind;
		SciProject project;
		SourceDelta delta;

		internal SourceProjectChange(SciChangeKind kind,
			                         SciProject project,
		                             SourceDelta delta)
		{
			this.kind = kind;
			this.project = project;
			this.delta = delta;
		}

		SciChangeKind SciProjectChange.Kind
		{
			get { return kind; }
		}

		SciProject SciProjectChange.Project
		{
			get { return project; }
		}

		SciDelta SciProjectChange.Delta
		{
			get { return delta; }
		}
	}

	/// <summary>
	/// For Created records, oldName holds the element's current unique name rather than a previous
	/// one.
	/// </summary>
	internal class SourceElementChange
	{
		internal SciChangeKind kind;
		internal SciObject element;
		internal string oldName;

		internal SourceElementChange(SciChangeKind kind, SciObject element, string oldName)
		{
			this.kind = kind;
			this.element = element;
			this.oldName = oldName;
		}
	}

	internal class SourceDelta : Elrevia.SCI.SciDelta
	{
		/// <summary>
		/// Every item must be a SourceElementChange, because both GetOldQualifiedName and
		/// FilteredEnumerator cast each item to that type.
		/// </summary>
		IList delta;
		Hashtable oldNameMap;

		internal SourceDelta(IList delta)
		{
			this.delta = delta;
		}

		IEnumerable SciDelta.Added(SciDeltaObjectKind kind)
		{
			return new ChangeFilterEnumerable(delta, SciChangeKind.Created, kind);
		}

		IEnumerable SciDelta.Deleted(SciDeltaObjectKind kind)
		{
			return new ChangeFilterEnumerable(delta, SciChangeKind.Deleted, kind);
		}

		IEnumerable SciDelta.Changed(SciDeltaObjectKind kind)
		{
			return new ChangeFilterEnumerable(delta, SciChangeKind.Changed, kind);
		}

		string SciDelta.GetOldQualifiedName(SciElement element)
		{
			// The element-to-old-name map is built on the first call and then reused for every
			// later lookup.
			if (oldNameMap == null)
			{
				oldNameMap = new Hashtable();
				// If one element appears in several records, the old name from the last record
				// overwrites the earlier ones.
				foreach (SourceElementChange change in delta)
					oldNameMap[change.element] = change.oldName;
			}
			// Returns null for an element that has no record, because a Hashtable yields null for
			// a missing key.
			return oldNameMap[element] as string;
		}

		protected class ChangeFilterEnumerable : IEnumerable
		{
			protected IEnumerable enumerable;
			protected SciChangeKind changeKind;
			protected SciDeltaObjectKind objectKind;

			internal ChangeFilterEnumerable(IEnumerable enumerable,
				                            SciChangeKind changeKind,
											SciDeltaObjectKind objectKind)
			{
				this.enumerable = enumerable;
				this.changeKind = changeKind;
				this.objectKind = objectKind;
			}

			/// <summary>
			/// The change kind must match before the object kind is tested. For example, a Created
			/// record for a SourceClass passes for Added(Classes) but not for Added(Namespaces). An
			/// object kind that is not in the switch yields false.
			/// </summary>
			protected virtual bool Include(SourceElementChange change)
			{
				if (change.kind == changeKind)
				{
					switch (objectKind)
					{
					case SciDeltaObjectKind.Any:
						return true;
					case SciDeltaObjectKind.Classes:
						return change.element is SourceClass;
					case SciDeltaObjectKind.Namespaces:
						return change.element is SourceNamespace;
					case SciDeltaObjectKind.Members:
						return change.element is SciMember;
					case SciDeltaObjectKind.Inheritances:
						return change.element is SciInheritanceList;
					}
				}
				return false;
			}

			IEnumerator IEnumerable.GetEnumerator()
			{
				return new FilteredEnumerator(this);
			}

			private class FilteredEnumerator : IEnumerator
			{
				private ChangeFilterEnumerable parent;
				private IEnumerator enumerator;

				internal FilteredEnumerator(ChangeFilterEnumerable parent)
				{
					this.parent = parent;
					enumerator = parent.enumerable.GetEnumerator();
				}

				object IEnumerator.Current
				{
					// Yields the changed element itself, not the SourceElementChange record that
					// holds it.
					get { return ((SourceElementChange)enumerator.Current).element; }
				}

				bool IEnumerator.MoveNext()
				{
					// Skips records until one passes Include, or returns false once the underlying
					// list is exhausted.
					do
					{
						if (!enumerator.MoveNext())
							return false;
					} while (!parent.Include((SourceElementChange)enumerator.Current));
					return true;
				}

				void IEnumerator.Reset()
				{
					// Rewinds only the underlying enumerator. Filtering is applied again on the
					// next MoveNext.
					enumerator.Reset();
				}

			}

		}

	}
}
