/*
 * A node in the update tree. It holds one DataTable, the provider name read from that table's
 * DataProvider extended property, its child nodes, and a link to the node it was attached under.
 */
using System.Collections;
using System.Data;
using System.Data.Common;
using ZaldeTix.Common;

namespace ZaldeTix.Provider
{
	/// <include file="DocIDEVCLDoc.xml" path="Class[@name='UpdateTreeNode']/*"/>
	internal class UpdateTreeNode
	{
		/// <include file="DocIDEVCLDoc.xml" path="Class[@name='UpdateTreeNode']/Field[@name='Children']/*"/>
		public ArrayList Children = new System.Collections.ArrayList();

		private string CurTableName;
		private string CurProviderName;
		private DataTable CurTable;
		private UpdateTreeNode CurParentNode;

		/// <include file="DocIDEVCLDoc.xml" path="Class[@name='UpdateTreeNode']/Constructor[@name='UpdateTreeNode()']/*"/>
		public UpdateTreeNode()
		{
		}

		/// <include file="DocIDEVCLDoc.xml" path="Class[@name='UpdateTreeNode']/Constructor[@name='UpdateTreeNode(DataTable)']/*"/>
		public UpdateTreeNode(DataTable tbl)
		{
			CurTable				= tbl;
			CurTableName			= tbl.TableName;
			// A missing property leaves ProviderName null and passes this check. Only a name that
			// is present but empty raises a BdpException. The resolver later uses the name to look
			// up the provider.
			CurProviderName			= (string)tbl.ExtendedProperties["DataProvider"];
			if (CurProviderName != null && CurProviderName.Length == 0)
				throw new BdpException(BdpResources.GetString("BdpResolver.DataTableNoDataProvider"));
		}

		/// <include file="DocIDEVCLDoc.xml" path="Class[@name='UpdateTreeNode']/Method[@name='AddChild(UpdateTreeNode)']/*"/>
		public void AddChild(UpdateTreeNode node)
		{
			// The parent link is set only here, so a root node's ParentNode stays null.
			node.CurParentNode = this;
			Children.Add(node);
		}

		/// <include file="DocIDEVCLDoc.xml" path="Class[@name='UpdateTreeNode']/Property[@name='HasChildren']/*"/>
		public bool HasChildren
		{
			get{return Children.Count > 0;}
		}

		/// <include file="DocIDEVCLDoc.xml" path="Class[@name='UpdateTreeNode']/Property[@name='TableName']/*"/>
		public string TableName
		{
			get{return CurTableName;}
		}

		/// <include file="DocIDEVCLDoc.xml" path="Class[@name='UpdateTreeNode']/Property[@name='ProviderName']/*"/>
		public string ProviderName
		{
			get{return CurProviderName; }
		}

		/// <include file="DocIDEVCLDoc.xml" path="Class[@name='UpdateTreeNode']/Property[@name='Table']/*"/>
		public DataTable Table
		{
			get{return CurTable;}
		}

		/// <include file="DocIDEVCLDoc.xml" path="Class[@name='UpdateTreeNode']/Property[@name='ParentNode']/*"/>
		public UpdateTreeNode ParentNode
		{
			get{return CurParentNode;}
		}

		/// <include file="DocIDEVCLDoc.xml" path="Class[@name='UpdateTreeNode']/Method[@name='ChildExists(DataTable)']/*"/>
		public bool ChildExists(DataTable table)
		{
			// Compares tables by equality and looks only at direct children, not at deeper
			// descendants.
			foreach (UpdateTreeNode child in Children)
			{
				if (table.Equals(child.Table))
					return true;
			}
			return false;
		}
	}
}
