using System.Collections;
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.Model3.Uniquename.Registry
{
	/// <summary>
	/// Summary description for UINHierarchyNode.
	/// </summary>
	internal class UINHierarchyNode
	{
		#region constructor
		
		/// <summary>
		/// Creates an instance of UINHierarchyNode with a reference to the corresponding UINRegistryItem
		/// and a refernece to the parent UINRegistryItem.
		/// </summary>
		/// <param name="objRegistryItem"></param>
		/// <param name="objParentNode">Reference to  a parent UINRegistryItem.</param>
		public UINHierarchyNode( UINRegistryItem objRegistryItem, UINHierarchyNode objParentNode )
		{
			m_objParentNode = objParentNode;
			m_objRegistryItem = objRegistryItem;
		}
		#endregion

		#region public properties

		/// <summary>
		/// Gets a reference to the registry item corresponding to this node.
		/// </summary>
		public UINRegistryItem RegistryItem
		{
			get
			{
				return m_objRegistryItem;
			}
		}

		/// <summary>
		/// Gets a reference to the parent node of this hierarchy node.
		/// If this node is the top level node in the hierarchy (UIN root node), then null is returned.
		/// </summary>
		public UINHierarchyNode ParentNode
		{
			get
			{
				return m_objParentNode;
			}
		}

		/// <summary>
		/// Gets a reference to the domain node of this node.
		/// </summary>
		public UINHierarchyNode DomainNode
		{
			get
			{
				// The root returns null. Otherwise the walk goes up to the ancestor whose parent
				// is the root, which is the node itself for a domain node.
				UINHierarchyNode n = null;
				if( null != m_objParentNode )
				{
					n = this;
					while( !n.IsDomain )
					{
					    n = n.ParentNode;
					}
				}
				return n;
			}
		}

		/// <summary>
		/// Gets a value indicating wether this is the top node in the hierarchy.
		/// </summary>
		public bool IsRoot
		{
			get
			{
				return null == m_objParentNode;
			}
		}

		/// <summary>
		/// Gets a value indicating wether the node is a domain node.
		/// </summary>
		public bool IsDomain
		{
			get
			{
				// A domain node is a direct child of the root, one level below it.
				return null != m_objParentNode && m_objParentNode.IsRoot;
			}
		}

		#endregion

		#region public methods

		/// <summary>
		/// Deletes this hierarchy node, along with all it children nodes.
		/// </summary>
		public void Delete()
		{
		    // The children are copied first because each child's Delete removes it from this
		    // node's list while the loop runs.
		    ArrayList lstCopy = new ArrayList();
			lstCopy.AddRange( m_arChildNodes );
			int nCount = lstCopy.Count;
			for( int nCounter=0; nCounter < nCount; nCounter++ )
			{
				UINHierarchyNode y = (UINHierarchyNode)lstCopy[nCounter];
				y.Delete();
			}
			// Clearing again covers children whose descriptor was null, since RemoveChildNode
			// skips the table for them.
			m_arChildNodes.Clear();
			m_htChildNodes.Clear();

		    if( null != m_objParentNode )
			{
				m_objParentNode.RemoveChildNode( this );
			}
			// After Delete the node has no item or parent, so RegistryItem returns null and IsRoot
			// returns true.
			m_objRegistryItem = null;
			m_objParentNode = null;
		}
		
		/// <summary>
		/// Adds all the child nodes of this node to the given list.
		/// </summary>
		/// <param name="objList">The array list in which to add children nodes.</param>
		private void GetAllChildNodes( ArrayList objList )
		{
			int nChildCount = getChildNodeCount();
			for( int nNode = 0; nNode < nChildCount; nNode++ )
			{
				UINHierarchyNode n = getChildNode( nNode );
				objList.Add( n );
			}
		}
		
		/// <summary>
		/// Gets the number of child nodes of this hierarchy node.
		/// </summary>
		/// <returns></returns>
		public int getChildNodeCount()
		{
			return m_arChildNodes.Count;
		}
		
		/// <summary>
		/// Gets the child node at the given index.
		/// </summary>
		/// <param name="nIdx">The index of the node to retrieve.</param>
		/// <returns></returns>
		public UINHierarchyNode getChildNode( int nIdx )
		{
			return (UINHierarchyNode)m_arChildNodes[nIdx];
		}
		
		/// <summary>
		/// Gets the child node corresponding to the given descriptor.
		/// </summary>
		/// <param name="descriptor">The descriptor of the node to retrieve.</param>
		/// <returns></returns>
		public UINHierarchyNode getChildNode( UniqueNameDescriptor descriptor )
		{
			return (UINHierarchyNode)m_htChildNodes[descriptor];
		}
		
		/// <summary>
		/// Adds the specified UIN registry item to the hierarchy as child of this node.
		/// The item is associated to its descriptor.
		/// </summary>
		/// <param name="sKey"></param>
		/// <param name="objRegistryItem"></param>
		public UINHierarchyNode AddChildNode( string sKey, UINRegistryItem objRegistryItem )
		{
			// The key is not used; children are keyed by the item's descriptor.
			return AddChildNode( objRegistryItem );
		}
		
		/// <summary>
		/// Adds the specified UIN registry item to the hierarchy as child of this node.
		/// The item is associated to its descriptor.
		/// </summary>
		/// <param name="childRegistryItem"></param>
		public UINHierarchyNode AddChildNode( UINRegistryItem childRegistryItem )
		{
			UINHierarchyNode objChildNode = new UINHierarchyNode( childRegistryItem, this );
			m_arChildNodes.Add( objChildNode );
			// Adding a second child with the same descriptor replaces the table entry, but both
			// stay in the list.
			m_htChildNodes[childRegistryItem.getDescriptors()[0]] = objChildNode;
			return objChildNode;
		}
		
		/// <summary>
		/// Removes the specified hierarchy node from the hierarchy.
		/// </summary>
		/// <param name="deadNode"></param>
		public void RemoveChildNode( UINHierarchyNode deadNode )
		{
		    m_arChildNodes.Remove( deadNode );
		    UniqueNameDescriptor descriptor = deadNode.RegistryItem.getDescriptors()[0];
		    // A null descriptor cannot be a table key, so only the list entry is removed.
		    if (descriptor != null)
		        m_htChildNodes.Remove( descriptor );
		}
		#endregion

		#region instance members

		private UINHierarchyNode m_objParentNode;
		private UINRegistryItem m_objRegistryItem;
		private ArrayList m_arChildNodes = new ArrayList();
		private Hashtable m_htChildNodes = new Hashtable();
		#endregion

	} // UINHierarchyNode
}
