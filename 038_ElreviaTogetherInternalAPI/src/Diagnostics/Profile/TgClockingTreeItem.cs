namespace Elrevia.Together.InternalAPI.Diagnostics.Profile
{
	using System;
	using System.Collections;

	/// <summary>
	/// Item of the clocking tree.
	/// A UI control must use it to fill a tree.
	/// </summary>
	internal class TgClockingTreeItem
	{
		/// <summary>
		/// Private Class ItemComparer.
		/// Used to compare two ClockingTreeItem before ordering them.
		/// </summary>
		private class ItemComparer : IComparer
		{
			public int Compare (object x, object y)
			{
				int nCompare = 0;
				TgClockingTreeItem item1 = x as TgClockingTreeItem;
				TgClockingTreeItem item2 = y as TgClockingTreeItem;

				// Sorts in descending order of ratio. Equal ratios compare as 0, so their order is
				// not defined.
				if (item1.ExpendedTimeRatio > item2.ExpendedTimeRatio) {
					nCompare = -1;
				} else {
					if (item1.ExpendedTimeRatio < item2.ExpendedTimeRatio) {
						nCompare = 1;
					} else {
						nCompare = 0;
					}
				}
				return nCompare;
			}
		}

		/// <summary>
		/// Construct with the parent.
		/// </summary>
		/// <param name="objParent">Parent of the item.</param>
		/// <param name="sName">Name of the item.</param>
		internal TgClockingTreeItem (TgClockingTreeItem objParent, string sName)
		{
			mParent = objParent;
			mClocking = new TgClocking (sName);
		}

		/// <summary>
		/// Private members.
		/// </summary>
		private Hashtable mChildren = new Hashtable ();
		private TgClockingTreeItem mParent;
		private TgClocking mClocking;

		/// <summary>
		/// Return its parent item.
		/// </summary>
		internal TgClockingTreeItem Parent {
			get {
				return mParent;
			}
		}

		/// <summary>
		/// Return its own Clocking.
		/// </summary>
		internal TgClocking Clocking {
			get {
				return mClocking;
			}
		}

		/// <summary>
		/// Return % of the expended time for this item
		/// relatively to its parent.
		/// </summary>
		internal double ExpendedTimeRatio {
			get {
				// The root has no parent and always reports 100%. Example: a child with 0.25 s
				// under a parent with 1.0 s gives 25.00%.
				double dblRatio = 100.0;
				if (mParent != null) {
					try {
						dblRatio = (mClocking.ExpendedTime / mParent.Clocking.ExpendedTime) * 100.0;
					} catch {
						// A division by 0 could happen, since a 
						// 0.0 value has been measured for the parent
						dblRatio = 0.0;
					}
				}
				return dblRatio;
			}
		}

		/// <summary>
		/// Return an ArrayList with all the children
		/// of this node.
		/// </summary>
		internal ArrayList Children {
			get {
				// A new sorted copy is built on every access; changing the list does not affect
				// the item.
				ArrayList alChildren = new ArrayList ();
				IDictionaryEnumerator de = mChildren.GetEnumerator ();
				while (de.MoveNext ()) {
					alChildren.Add (de.Value);
				}
				alChildren.Sort (new ItemComparer ());
				return alChildren;
			}
		}

		/// <summary>
		/// Return a child with that name. If it doesn't already exist, creates one with
		/// that name. This will allow to wrap any allocation
		/// with just a Clocking.StartClocking("GoingToAlloc")
		/// and a
		/// Clocking.StopClocking("GoingToAlloc") around just the
		/// allocation line(!). Without having to recreate constructs
		/// to compensate for non-existance of deallocation on alloc failure.
		/// </summary>
		/// <param name="sName"></param>
		/// <returns></returns>
		internal TgClockingTreeItem GetAddChild (string sName)
		{
			// Looks up and, if needed, inserts a child. Repeated starts under the same parent
			// reuse one node, so calls and time accumulate on it.
			TgClockingTreeItem objChild = mChildren[sName] as TgClockingTreeItem;
			if (objChild == null) {
				objChild = new TgClockingTreeItem (this, sName);
				mChildren[sName] = objChild;
			}
			return objChild;
		}

		/// <summary>
		/// Return a string ready for a Tree Control display.
		/// </summary>
		internal string AsText {
			get {
				// Example: "25.00% [Load, 3, 0.250, 0.083 ]".
				string sText = ExpendedTimeRatio.ToString ("F2");
				sText += "% [";
				sText += mClocking.Name;
				// mean "calls"
				sText += ", " + mClocking.Calls.ToString ();
				sText += ", " + TgClocking.ConvertDoubleToStringF3 (mClocking.ExpendedTime);
				sText += ", " + TgClocking.ConvertDoubleToStringF3 (mClocking.TimePerCall);
				sText += " ]";

				return sText;
			}
		}
	}
}
