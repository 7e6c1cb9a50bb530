using c = System.Collections;
using com.elrevia.refactoring.plugins.changes;
using com.elrevia.refactoring.service;

namespace com.elrevia.refactoring.plugins.conflicts
{
	/// **
	/// * Class that contains references to conflicts.
	/// *
	/// * @see com.elrevia.refactoring.plugins.conflicts.Conflict
	/// * @since Together4-VS
	/// */
	public class ConflictList
	{
		/// 
		///		 * The conflict list.
		/// 
		///		 
		private c.IList conflictList;
		/// 
		///		 * Cache of problems to avoid re occurring calculation.
		/// 
		///		 
		private ProblemList problemCache;
		/// 
		///		 * Flag used to know when calculation has to be made.
		/// 
		///		 
		private bool cacheInvalid;
		/// 
		///		 * Gets the size of the conflict list
		/// 
		///		 * @return the size
		/// 
		///		 
		public virtual int size()
		{
			return conflictList.Count;
		}

		/// 
		///		 * Adds a conflict to the conflict list.
		/// 
		///		 * @param conflict conflict to add
		/// 
		///		 
		public virtual void add(Conflict conflict)
		{
			// The first add after addChanges or getProblems empties the list and drops the cached
			// problems, so a new round of conflicts starts from nothing.
			if (cacheInvalid)
			{
				conflictList.Clear();
				problemCache = null;
				cacheInvalid = false;
			}
			// A null conflict is ignored, but it still triggers the reset above.
			if (conflict != null)
			{
				conflictList.Add(conflict);
			}
		}

		/// 
		///		 * Gets a conflict specified by its index
		/// 
		///		 * @param i index of the conflict to obtain
		///		 * @return conflict found
		/// 
		///		 
		public virtual Conflict get(int i)
		{
			return (Conflict) conflictList[i];
		}

		/// 
		///		 * Ask for all conflicts to add their changes to the refactoring
		///		 * to solve the conflict
		///		 
		///		 * @param changes conflict list where the changes will be added
		///		 
		///		 
		public virtual void addChanges(ChangesList changes)
		{
			// Marks the list as consumed; the conflicts stay readable until the next add.
			cacheInvalid = true;
			for (int i = 0; i < size(); i++)
			{
				get(i).addChanges(changes);
			}
		}

		/// 
		///		 * Ask for all conflicts to add their problem list to the refactoring
		///		 * description
		///		 
		///		 * @return ProblemList to fill
		///		 
		///		 
		public virtual ProblemList getProblems()
		{
			// Also marks the list as consumed, yet the cached result is still returned by later
			// calls until an add clears it.
			cacheInvalid = true;
			// Problems are gathered only once per round; conflicts added after this point are not
			// seen until an add resets the cache.
			if (problemCache == null)
			{
				problemCache = new ProblemList();
				for (int i = 0; i < size(); i++)
				{
					problemCache.add(get(i).getProblems());
				}
			}
			return problemCache;
		}

		/// 
		///		 * Default constructor.
		///		 
		///		 
		public ConflictList() 
		{
			// Starts empty and valid, so the first add does not clear anything.
			conflictList = new c.ArrayList();
			cacheInvalid = false;
		}
	}
}
