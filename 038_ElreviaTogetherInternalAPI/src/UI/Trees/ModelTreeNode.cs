/*
 * A tree node bound to one model element, its owning ElementTreeView and an INodeUIProvider that
 * supplies its text and icon. The node kind separates regular element nodes, which selection and
 * double click act on, from other kinds. A flag records whether the branch has been built, which
 * lets the tree fill children lazily on first expansion.
 */
using System.Windows.Forms;

using Elrevia.Together.InternalAPI.Util;

using Elrevia.Together.OpenAPI3.Config;
using Elrevia.Together.OpenAPI3.ModelView;

using Elrevia.Together.InternalAPI.Diagnostics;

using Elrevia.Together.OpenAPI3;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Model.Utils.Batch;
using Elrevia.Together.OpenAPI3.Resources;

using Elrevia.Together.OpenAPI3.IDECore;
using Elrevia.Together.OpenAPI3.Model.Enums;
using VFS;

namespace Elrevia.Together.InternalAPI.UI.Trees
{
	internal class ModelTreeNode : TreeNode, IModelTreeNode
	{
		internal ModelTreeNode( Element elem, ElementTreeView tree, INodeUIProvider provider, NodeKind kind )
		{
			m_tree = tree;
			m_element = elem;
			m_provider = provider;
			m_kind = kind;
			CalculateImage();
		}

		internal ModelTreeNode( Element elem, ElementTreeView tree, INodeUIProvider provider )
			: this(elem, tree, provider, NodeKind.RegularNode)
		{
		}

		#region Services
		/// <summary>
		/// Asks the provider for icon and text and assigns only values that differ, returning true
		/// if either changed. The selected image always follows the normal one. A null icon
		/// resolves to index 0 through GetImageIndex.
		/// </summary>
		internal bool CalculateImage()
		{
			bool changed = false;

			int imageIndex = m_tree.GetImageIndex( m_provider.GetNodeImage( this ) );
			
			if ( imageIndex >= 0 && imageIndex != ImageIndex )
			{
				ImageIndex = imageIndex;
				SelectedImageIndex = ImageIndex;
				changed = true;
			}

			string text = m_provider.GetNodeText( this );

			if ( Text != text )
			{
				Text = text;
				changed = true;
			}

			return( changed );
		}
		#endregion

		public TreeNode Node
		{
			get
			{
				return( this );
			}
		}

		public Element ModelElement
		{
			get
			{
				return( m_element );
			}
		}

		/// <summary>
		/// For a Reference this is the entity it points to. Otherwise it is the element itself when
		/// it is an Entity, and null if it is not.
		/// </summary>
		public Entity ModelElementAsEntity
		{
			get
			{
				if ( m_element is Reference )
				{
					return ( (Reference) m_element ).getEntity();
				}
				else
				{
					return( m_element as Entity );
				}
			}
		}

		/// <summary>
		/// The ID is cached on first read. A stored 0 counts as not cached, so an element whose ID
		/// is 0 is looked up on every read, and a null element gives 0.
		/// </summary>
		public int ElementId
		{
			get
			{
				if ( m_elementId == 0 && m_element != null)
				{
					m_elementId = m_element.getUniqueName().getID();
				}

				return m_elementId;
			}
		}

		internal bool HasBeenExpanded()
		{
			return m_bHasBeenExpanded;		
		}

		internal void SetHasBeenExpanded( bool expanded )
		{
			m_bHasBeenExpanded = expanded;
		}

		internal NodeKind Kind
		{
			get
			{
				return(m_kind);
			}
		}

		internal ElementTreeView Tree
		{
			get
			{
				return( m_tree );
			}
		}

		private ElementTreeView m_tree;
		private Element m_element;
		private INodeUIProvider m_provider;
		private int m_elementId;
		private bool m_bHasBeenExpanded;
		private NodeKind m_kind;
	}
}
