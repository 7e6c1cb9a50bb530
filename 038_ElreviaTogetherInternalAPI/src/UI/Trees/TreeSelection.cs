/*
 * Holds the selection as a set of element IDs for an ElementTreeView and keeps it matched with the
 * view's highlighted nodes. Public methods change the ID set and find each element's node,
 * building collapsed branches along the element's parent path when needed. They then assign the
 * nodes to the view's SelectedNodes and raise SelectionChanged through _FireOnSelectionChanged
 * with the full set. The internal AddSelection goes the other way, rebuilding the ID set from
 * nodes the user highlighted.
 */
using System;
using System.Windows.Forms;


using Elrevia.Together.OpenAPI3.Config;
using Elrevia.Together.OpenAPI3.ModelView;

using Elrevia.Together.InternalAPI.Diagnostics;



using Elrevia.Together.InternalAPI.Util;

using Elrevia.Together.OpenAPI3;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Model.Utils.Batch;
using Elrevia.Together.OpenAPI3.Resources;

using Elrevia.Together.OpenAPI3.IDECore;


using Elrevia.Together.OpenAPI3.Model.Enums;


namespace Elrevia.Together.InternalAPI.UI.Trees
{
	internal class TreeSelection : IModelTreeSelection
	{
		public TreeSelection( ElementTreeView tree )
		{
			m_tree = tree;
		}

		#region IModelTreeSelection
		public IIdCollection SelectedElementIds
		{ 
			get
			{ 
				return new IdCollection( m_selection );
			}
		}

		public int SelectedCount
		{
			get
			{ 
				return m_selection.Count;
			}
		}

		public bool IsSelected( int elementId )
		{
			return( m_selection.Contains( elementId ) );
		}

		/// <summary>
		/// Listeners are notified with an empty collection.
		/// </summary>
		public void ClearSelection()
		{ 
			m_selection.Clear();
			Tree.SelectedNodes = new System.Collections.ArrayList();
			Tree._FireOnSelectionChanged( new IdCollection( m_selection ) );
		}
		
		/// <summary>
		/// Without MultiSelect this replaces the selection, exactly like SetSelection.
		/// </summary>
		public void AddSelection( int elementId )
		{
			if ( Tree.MultiSelect )
			{
				m_selection.Add( elementId );
				
				TreeNode newNode = FindNodeByElementId( elementId, false );

				System.Collections.ArrayList tn = new System.Collections.ArrayList( m_tree.SelectedNodes );
				tn.Add( newNode );

				Tree.SelectedNodes = tn;

				Tree._FireOnSelectionChanged( new IdCollection( m_selection ) );
			}
			else
			{
				SetSelection( elementId );
			}
		}

		public void SetSelection( int elementId )
		{
			m_selection.Clear();
			m_selection.Add( elementId );

			TreeNode newNode = FindNodeByElementId( elementId, false );

			System.Collections.ArrayList tn = new System.Collections.ArrayList();
			tn.Add( newNode );
			Tree.SelectedNodes = tn;

			Tree._FireOnSelectionChanged( new IdCollection( m_selection ) );
		}
		
		/// <summary>
		/// Without MultiSelect, the set and node list start empty and only the first ID is taken.
		/// The event fires once after the whole batch.
		/// </summary>
		public void AddSelection( IIdCollection toSelectList )
		{
			System.Collections.ArrayList tn = m_tree.MultiSelect ? new System.Collections.ArrayList( m_tree.SelectedNodes ) : new System.Collections.ArrayList();

			if ( !m_tree.MultiSelect )
			{
				m_selection.Clear();
			}

			for ( IIdEnumerator idEnum = toSelectList.IdEnumerator; idEnum.MoveNext(); )
			{
				int elementId = idEnum.CurrentId;
				
				m_selection.Add( elementId );

				TreeNode newNode = FindNodeByElementId( elementId, false );

				tn.Add( newNode );

				if ( !m_tree.MultiSelect )
				{
					break;
				}
			}

			Tree.SelectedNodes = tn;

			Tree._FireOnSelectionChanged( new IdCollection( m_selection ) );
		}
		
		/// <summary>
		/// Looks the node up through TreeModel.GetNode rather than FindNodeByElementId, so no
		/// branch is built or scrolled. When no node is returned, only the ID set changes.
		/// </summary>
		public void RemoveSelection( int elementId )
		{
			m_selection.Remove( elementId );

			TreeNode newNode = Tree.TreeModel.GetNode(elementId) as TreeNode;

			if ( newNode != null )
			{
				System.Collections.ArrayList tn = new System.Collections.ArrayList( m_tree.SelectedNodes );
				tn.Remove( newNode );

				Tree.SelectedNodes = tn;
			}

			Tree._FireOnSelectionChanged( new IdCollection( m_selection ) );				
		}
		#endregion

		/// <summary>
		/// Replaces the ID set with the IDs of the regular ModelTreeNodes among the given nodes,
		/// skipping other kinds and node types. An empty collection clears the selection.
		/// </summary>
		internal void AddSelection(System.Collections.ICollection nodes)
		{
			m_selection.Clear();

			foreach (object o in nodes)
			{
				ModelTreeNode tn = o as ModelTreeNode;
				if (null != tn && tn.Kind == NodeKind.RegularNode)
					m_selection.Add(tn.ElementId);
			}

			Tree._FireOnSelectionChanged(new IdCollection(m_selection));
		}

		#region Implimentation
		/// <summary>
		/// Builds the ID chain from the outermost ancestor down to the element by walking
		/// TreeUtils.GetParent and inserting each ID at the front. For non-library elements the
		/// walk stops before the Model root. For library elements, or a Reference whose collection
		/// parent is one, it runs until the parent is null. An unknown ID gives an empty list.
		/// </summary>
		private System.Collections.IList GetElementPath( int elementId )
		{
			System.Collections.ArrayList items = new System.Collections.ArrayList();

			Element element = ModelAccess.getInstance().findElement( elementId );			

			Entity entity = ModelSearchHelper.GetEntity( element );

			bool isLibrary = false;

			if( element is Reference )
			{
				Entity parentExternalEntity = (((Reference)element).getReferenceCollection()).getParent();
				isLibrary = LibraryUtils.IsLibraryElement( parentExternalEntity );
			}
			else
			{
				isLibrary = LibraryUtils.IsLibraryElement( element );
			}

			if( element != null )
			{
				Element parent = element;

				while ( parent != null && ( isLibrary || ( !(parent is Elrevia.Together.OpenAPI3.Model.Elements.Model ) ) ) )				
				{
					items.Insert( 0, parent.getUniqueName().getID() );
					parent = TreeUtils.GetParent( parent );
				}
			}

			return items;
		}

		/// <summary>
		/// Returns the existing node when the tree model has one. Otherwise it picks the first path
		/// entry that is a root node and descends, building each unbuilt branch, and stops at the
		/// deepest match. The result can be an ancestor rather than the element's own node. It is
		/// null for an empty tree, an empty path or no root match. Queued sorting is applied and
		/// the node is scrolled into view.
		/// </summary>
		private ModelTreeNode FindNodeByElementId( int elementId, bool expand )
		{
			if ( Tree.Nodes.Count == 0 )
			{
				return  null;
			}

//			look for an expanded instance of the path
			ModelTreeNode startNode = Tree.InternalTreeModel.GetNode( elementId ) as ModelTreeNode;

//			other wise find the parts up the tree that are expanded
//			that will put us closer to the node we are looking for
//			and expand each node working down the tree.

			if ( startNode == null )
			{
				System.Collections.IList path = GetElementPath( elementId );

				if (path.Count < 1)
				{
					return  null;
				}

				int indx = 0;
				ModelTreeNode tn = null;

				// Example: path [A, B, C] with B a root node gives indx 1 and tn B; the descent
				// below then looks for C under B.
				for ( indx = 0; indx < path.Count; indx++ )
				{
					foreach ( TreeNode iTn in this.Tree.Nodes )
					{
						ModelTreeNode itn = iTn as ModelTreeNode;
						if ( itn != null && itn.ElementId == (int) path[ indx ] )
						{
							tn = itn;
							break;
						}
					}

					if ( tn != null )
					{
						break;
					}
				}

//					if it wasn't found
				if ( tn == null )
				{
					return  null;
				}
						
//				find the node!
				bool bFoundChild = false;
				for ( int i = indx + 1; i < path.Count; i++ ) 
				{ 
//					if it is there it needs to be expanded for the next search
					if ( !tn.HasBeenExpanded() )
					{
						Tree.InternalTreeModel.SetUpBranch( tn, true );
					}

					bFoundChild = false;

					foreach ( TreeNode iTn in tn.Nodes )
					{
						ModelTreeNode trn = iTn as ModelTreeNode;
						if ( trn != null && trn.ElementId == (int) path[ i ] )
						{
							bFoundChild = true;
							tn = trn;							
							break;
						}
					}

					if ( !bFoundChild )
					{
						break;
					}		
				}

				startNode = tn;
			}

//			expand if need be
			if ( expand )
			{
				if ( !startNode.HasBeenExpanded() )
				{
					Tree.InternalTreeModel.SetUpBranch( startNode, true );
				}
				else
				{
					startNode.Expand();
				}
			}
			
			Tree.Resort();

			try
			{
				startNode.EnsureVisible();
			}
			catch( Exception e )
			{
				DebugMonitor.TraceException(this, e);
			}

			return startNode;
		}
		#endregion

		#region Accessors
		protected ElementTreeView Tree
		{
			get
			{
				return( m_tree );
			}
		}
		#endregion

		private ElementTreeView m_tree;
		private Hashset m_selection = new Hashset();
	}
}
