namespace Elrevia.Together.InternalAPI.Diagnostics.Profile
{
	using System;
	using System.Collections;
	using System.Windows.Forms;

	/// <summary>
	/// Holds the time clockings in a tree.
	/// </summary>
	internal class TgClockingTree
	{
		private TgClockingTreeItem mRoot;
		/// <summary>
		/// The root always stays at the bottom. The top of the stack is the procedure currently
		/// being timed, and each new start becomes its child.
		/// </summary>
		private Stack mStack = new Stack(100);

		internal TgClockingTree ()
		{
			mRoot = new TgClockingTreeItem (null, "Profiler");
			mStack.Push (mRoot);
		}

		internal void StartClocking (string sName)
		{
			// The synchronized wrapper makes each single operation atomic, but the peek followed
			// by a push is not atomic as a pair.
			Stack stack = Stack.Synchronized(mStack);

			TgClockingTreeItem objParent = null;
			TgClockingTreeItem objTopTreeItem = stack.Peek() as TgClockingTreeItem;
			if (objTopTreeItem != null)
			{
				// Children are keyed by name under each parent, so the same name reached through
				// different call paths becomes separate tree nodes.
				objParent = objTopTreeItem.GetAddChild(sName);
			}
			if (objParent != null) {
				objParent.Clocking.Start ();
				stack.Push (objParent);
			}
		}

		internal void StopClocking (string sName)
		{
			Stack stack = Stack.Synchronized(mStack);

			TgClockingTreeItem objParent = stack.Peek() as TgClockingTreeItem;
			// A stop whose name does not match the top of the stack is ignored, and the stack is
			// left as it was. Stops must therefore mirror starts in reverse order.
			if (objParent != null && objParent.Clocking.Name.Equals (sName)) {
				objParent.Clocking.Stop ();
				stack.Pop ();
			}
		}

		internal void Reset ()
		{
			// Clearing also drops any clockings still open; the new root is pushed again so
			// StartClocking always has a parent.
			mStack.Clear();
			mRoot = new TgClockingTreeItem (null, "Profiler");
			mStack.Push (mRoot);
		}


		/// <summary>
		/// Fill the profile tree with of the clocking hierarchy
		/// </summary>
		/// <param name="tvwTree"></param>
		internal void FillTree (TreeView tvwTree)
		{
			// Must run first so the root's total is current before the children compute their
			// ratios against it.
			ComputeExpendedTime ();

			// BeginUpdate and EndUpdate suspend redrawing while the nodes are rebuilt.
			tvwTree.BeginUpdate ();

			tvwTree.Nodes.Clear ();
			AddNodeToTreeView (mRoot, tvwTree, null);

			tvwTree.EndUpdate ();
		}

		/// <summary>
		/// Add Node (TgClockingTreeItem) to a Tree
		/// </summary>
		/// <param name="objClockingItem">the clocking tree item to add</param>
		/// <param name="tvwTree">Tree of profile</param>
		/// <param name="tvnParent">parent tree node, or null for the root</param>
		private void AddNodeToTreeView (TgClockingTreeItem objClockingItem, TreeView tvwTree, TreeNode tvnParent)
		{
			//
			// get the TreeNode
			//
			TreeNode tvnItem = null;
			if (tvnParent == null) {
				tvnItem = tvwTree.Nodes.Add (objClockingItem.AsText);
			} else {
				tvnItem = tvnParent.Nodes.Add (objClockingItem.AsText);
			}
			//
			//	then I iterate the node childrens
			//
			ArrayList alChildren = objClockingItem.Children;
			// Children arrive sorted by time share, largest first.
			for (int i = 0; i < alChildren.Count; i++) {
				TgClockingTreeItem objChildItem = alChildren[i] as TgClockingTreeItem;
				//
				// recurse with the current node and the current TreeNode
				//
				AddNodeToTreeView (objChildItem, tvwTree, tvnItem);
			}
		}

		/// <summary>
		/// Compute the expended time by summing the children's expended time
		/// </summary>
		private void ComputeExpendedTime ()
		{
			// Only the root is summed. Every other node keeps its own measured time, which can
			// differ from the sum of its children.
			mRoot.Clocking.ExpendedTime = 0.0;
			ArrayList alChildren = mRoot.Children;
			for (int i = 0; i < alChildren.Count; i++) {
				TgClockingTreeItem clckChildItem = alChildren[i] as TgClockingTreeItem;
				mRoot.Clocking.ExpendedTime += clckChildItem.Clocking.ExpendedTime;
			}
		}
	}
}
