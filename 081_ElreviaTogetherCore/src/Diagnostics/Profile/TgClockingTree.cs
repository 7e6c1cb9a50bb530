using System;
using System.Collections;
using System.Windows.Forms;


namespace Elrevia.Together.Core.Diagnostics.Profile
{
	/// <summary>
	/// Liste des instances de profilage totalement indépendante de la classe TgProfiler
	/// Permet de générer les statistiques d'analyse détaillées des instances de profilage appelées
	/// </summary>
	internal class TgClockingTree
	{
		/// <summary>
		/// Pile représentant le chemin dans l'arbre de profilage
		/// </summary>
		private Stack m_lstCalls = new Stack(100);
		/// <summary>
		/// Racine de l'arbre
		/// </summary>
		private TgClockingTreeItem m_objRoot = null;



		/// <summary>
		/// The root stays at the bottom of the stack so Peek always finds a parent.
		/// </summary>
		public TgClockingTree()
		{
			// Initialiser une racine
			m_objRoot = new TgClockingTreeItem(null, "Profiler");
			m_lstCalls.Push(m_objRoot);
		}

		public void StartClocking(string sName)
		{
			// Le stack est utilisé comme un chemin. On en prend le sommet (callee appelant)
			Stack objStack = Stack.Synchronized(m_lstCalls);
			TgClockingTreeItem objNewItem = null;
			TgClockingTreeItem objTopItem = objStack.Peek() as TgClockingTreeItem;
			if (objTopItem != null)
			{
				// The same name under the same parent reuses one node, merging repeated calls.
				objNewItem = objTopItem.GetAddChild(sName);
			}
			if (objNewItem != null)
			{
				objNewItem.Clocking.Start();
				objStack.Push(objNewItem);
			}
		}

		public void StopClocking(string sName)
		{
			Stack objStack = Stack.Synchronized(m_lstCalls);
			TgClockingTreeItem objTopItem = objStack.Peek() as TgClockingTreeItem;
			// Only the top node can stop; a stop that does not match the innermost open name is
			// ignored and leaves the stack unchanged.
			if ((objTopItem != null) && (objTopItem.Clocking.Name.Equals(sName)))
			{
				objTopItem.Clocking.Stop();
				objStack.Pop();
			}
		}
		

		/// <summary>
		/// Remet à zéro toutes les données du profiler
		/// </summary>
		public void Reset()
		{
			// Open measurements are dropped and the root is recreated, so stops pending at reset
			// no longer match.
			m_lstCalls.Clear();
			m_objRoot = new TgClockingTreeItem(null, "Profiler");
			m_lstCalls.Push(m_objRoot);
		}

		public void FillTree(TreeView tvwTree)
		{
			// The root total must be refreshed first, since child percentages are computed against
			// it.
			UpdateExpendedTimes();
			tvwTree.BeginUpdate();
			tvwTree.Nodes.Clear();
			FillItem(m_objRoot, tvwTree, null);
			tvwTree.EndUpdate();
		}

		private void FillItem(TgClockingTreeItem objItem, TreeView tvwTree, TreeNode objNode)
		{
			TreeNode objNewNode = null;
			if (objNode == null)
			{
				objNewNode = tvwTree.Nodes.Add(objItem.AsText);
			}
			else
			{
				objNewNode = objNode.Nodes.Add(objItem.AsText);
			}
			ArrayList lstChildren = objItem.Children;
			for (int nIndex = 0; nIndex < lstChildren.Count; nIndex++)
			{
				TgClockingTreeItem objChildItem = lstChildren[nIndex] as TgClockingTreeItem;
				FillItem(objChildItem, tvwTree, objNewNode);
			}
			
		}


		/// <summary>
		/// The root is never started, so its total is the sum of its direct children's totals.
		/// </summary>
		private void UpdateExpendedTimes()
		{
			m_objRoot.Clocking.ExpendedTime = 0;
			ArrayList lstTemp = m_objRoot.Children;
			for (int nIndex = 0; nIndex < lstTemp.Count; nIndex++)
			{
				TgClockingTreeItem objTemp = lstTemp[nIndex] as TgClockingTreeItem;
				m_objRoot.Clocking.ExpendedTime += objTemp.Clocking.ExpendedTime;
			}
		}
	}
}
