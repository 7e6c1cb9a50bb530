/*
 * Arranges a DataSet's tables into a forest that follows their parent relations. Tables without a
 * parent become roots in Masters, and every other table is placed as a child under the node of
 * each of its parent tables. The constructor visits every table through AddNode2, which places a
 * table's parents recursively first. A grandparent, parent and child therefore end up nested three
 * levels deep whatever the order of ds.Tables.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.Common;
using ZaldeTix.Common;
using ZaldeTix.Schema;

namespace ZaldeTix.Provider
{
	/// <include file="DocIDEVCLDoc.xml" path="Class[@name='UpdateTree']/*"/>
	internal class UpdateTree
	{
		/// <include file="DocIDEVCLDoc.xml" path="Class[@name='UpdateTree']/Field[@name='Masters']/*"/>
		public ArrayList Masters = new System.Collections.ArrayList();
		private DataSet CurDataSet;

		/// <include file="DocIDEVCLDoc.xml" path="Class[@name='UpdateTree']/Constructor[@name='UpdateTree()']/*"/>
		public UpdateTree()
		{
		}

		/// <include file="DocIDEVCLDoc.xml" path="Class[@name='UpdateTree']/Constructor[@name='UpdateTree(DataSet)']/*"/>
		public UpdateTree(DataSet ds)
		{
			CurDataSet = ds;
			foreach (DataTable Table in ds.Tables)
			{
				this.AddNode2(Table);
			}
		}

		/// <summary>
		/// Sort the BDPProviders collection BEFORE calling this method
		/// to avoid getting tables in the wrong order, i.e. detail before
		/// master and possibly causing foreign key errors with child/parent
		/// relationships.
		/// </summary>
		private void AddNode(DataTable Table)
		{
			if (this.FindNode(Table) == null)
				Masters.Add(new UpdateTreeNode(Table));
		}

		private void AddNode2(DataTable Table)
		{
			if (Table.ParentRelations == null || Table.ParentRelations.Count == 0)
				AddNode(Table);
			else
			{
				UpdateTreeNode TreeNode;
				UpdateTreeNode NewNode;
				DataTable ParentTable;

				foreach(DataRelation ParentRelation in Table.ParentRelations)
				{
					ParentTable = ParentRelation.ParentTable;
					if (ParentTable != null)
					{
						// A relation from a table to itself makes that table a root and ends the
						// scan of its parents.
						if (ParentTable.Equals(Table))
						{
							AddNode(Table);
							break;
						}
						else
							AddNode2(ParentTable);
					}
					// FindRoot searches the whole forest depth-first, and FindChild on the node it
					// returns matches at its first check. ChildExists keeps a table that is
					// visited again from being attached twice under the same parent. A table with
					// two parent tables gets a node under each of them.
					TreeNode = FindRoot(ParentTable,Masters);
					if (TreeNode != null)
					{
						NewNode = FindChild(ParentTable, TreeNode);
						if (NewNode != null)
						{
							if (!NewNode.ChildExists(Table))
								NewNode.AddChild(new UpdateTreeNode(Table));
						}
					}
				}
			}
		}

		private UpdateTreeNode FindNode(DataTable Table)
		{
			foreach(UpdateTreeNode CTreeNode in Masters)
			{
				if (Table.Equals(CTreeNode.Table))
					return CTreeNode;
			}
			return null;
		}

		private UpdateTreeNode FindRoot(DataTable Table, ArrayList Nodes)
		{
			UpdateTreeNode ReturnValue = null;
			foreach(UpdateTreeNode RootNode in Nodes)
			{
				if (Table.Equals(RootNode.Table))
					return RootNode;
				else
					ReturnValue = FindRoot(Table,RootNode.Children);
				if (ReturnValue != null)
					return ReturnValue;
			}
			return ReturnValue;
		}

		private UpdateTreeNode FindChild(DataTable Table, UpdateTreeNode Node)
		{
			if (Table.Equals(Node.Table))
				return Node;
			 
			if (Node.HasChildren)
			{
				foreach(UpdateTreeNode ChildNode in Node.Children)
				{
					UpdateTreeNode FindNode = FindChild(Table,ChildNode);
					if (FindNode != null)
						return FindNode;
				}
			}
			return null;
		}
	}
}
