/*
 * A TreeView that keeps its own set of selected nodes and paints them with highlight colors, since
 * the native control selects only one node. Mouse, keyboard and focus handlers route through
 * HandleSelection, which applies the Ctrl toggle, Shift range and plain single-select rules. It
 * then clears the native SelectedNode unless the same sole node was picked again. A press on a
 * member of a multi-node selection defers the change to mouse up, so dragging or releasing can act
 * on the whole group.
 */
using System;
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
using System.Drawing;
using System.Collections;


namespace Elrevia.Together.InternalAPI.UI.Trees
{
	public class MultiSelectTreeView : TreeView
	{
		#region Public
		/// <summary>
		/// Returns a copy, so editing the list does not change the selection; assign to change it.
		/// </summary>
		public IList SelectedNodes
		{
			get
			{
				return new System.Collections.ArrayList( m_selectedNodes );
			}

			// Removes the old highlights, replaces the set, and makes the last listed node the
			// keyboard focus node before highlighting the new set. Null clears the selection. The
			// Shift anchor is left unchanged.
			set
			{
				SelectedNode = null;
				
				ClearSelection();
				m_selectedNodes.Clear();

				if (value != null)
				{
					foreach (TreeNode tn in value)
					{
						m_selectedNodes.Add(tn);

						m_lastSelectedNode = tn;
					}
				}

				SetSelection();
			}
		}

		public bool MultiSelect
		{
			get
			{
				return m_multiSelect;
			}
			set
			{
				m_multiSelect = value;
			}
		}

		/// <summary>
		/// Native selection is allowed only when LabelEdit is on and the node is the sole selected
		/// node, which lets label editing start. Otherwise it is cancelled and selection is shown
		/// through colors only.
		/// </summary>
		protected override void OnBeforeSelect(TreeViewCancelEventArgs e)
		{
			base.OnBeforeSelect( e );

			e.Cancel = ( LabelEdit == false ) || 
				!( this.m_selectedNodes.Count == 1 && 
					this.m_selectedNodes.Contains( e.Node) );
		}

		/// <summary>
		/// Acts only after a deferred press. If the node is still in a multi-node selection, the
		/// current modifiers are applied; for example, a plain click reduces the group to that
		/// node.
		/// </summary>
		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);

			if ( !DelaySelectionProcessingToMouseUp )
			{
				return;
			}

			TreeNode node = GetNodeAt( e.X, e.Y );
			if (null == node)
				return;

			if ( m_selectedNodes.Count > 1 && m_selectedNodes.Contains( node ) )
			{
				HandleSelection(node, ModifierKeys);
			}
		}

		/// <summary>
		/// A press on a member of a multi-node selection sets the delay flag and leaves the
		/// selection alone for OnMouseUp. Any other press clears the flag and selects at once.
		/// </summary>
		protected override void OnMouseDown( MouseEventArgs e )
		{
			base.OnMouseDown( e );

			TreeNode node = GetNodeAt( e.X, e.Y );
			if (null == node)
				return;

			if ( m_selectedNodes.Count > 1 && m_selectedNodes.Contains( node ) )
			{
				m_bDelayChangeSelection = true;
				return;
			}

			m_bDelayChangeSelection = false;			

			HandleSelection(node, ModifierKeys);
		}

		/// <summary>
		/// Forgets both anchors; the selected set itself is untouched.
		/// </summary>
		protected virtual void Clear()
		{
			m_lastNode = null;
			m_lastSelectedNode = null;
		}
		#endregion

		protected bool IsEditing
		{
			get
			{
				return( m_labelEdit );
			}
			set
			{
				m_labelEdit = value;
			}
		}

		protected TreeNode EditingNode
		{
			get
			{
				return( m_editingNode );
			}

			set
			{
				m_editingNode = value;
			}
		}

		#region Private
		/// <summary>
		/// While a label is being edited, keys go to the base and Escape cancels the edit.
		/// Otherwise, with a focus node and Ctrl not held alone, arrows, Page Up, Page Down, Home
		/// and End move the focus node here and set Handled. Left on an expanded node collapses it
		/// and Right on a collapsed node expands it instead of moving.
		/// </summary>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			if ( IsEditing )
			{
				base.OnKeyDown( e );

				if ( e.KeyCode == Keys.Escape )
				{
					if (EditingNode != null)
					{
						EditingNode.EndEdit(true);
						EditingNode = null;
						IsEditing = false;
					}
				}

				return;
			}


			if ( m_lastSelectedNode != null && ModifierKeys != Keys.Control )
			{
				// Win32 vertical-scroll message and its scroll codes, sent through the default
				// window procedure to scroll the native control.
				const int wmVertScroll = 277;
				const int sbPageUp = 2;
				const int sbPageDown = 3;
				const int sbTop = 6;
				const int sbBottom = 7;

				if ( ( e.KeyCode == Keys.Left && m_lastSelectedNode.IsExpanded ) ||
					( e.KeyCode == Keys.Right && !m_lastSelectedNode.IsExpanded ) )
				{
					m_lastSelectedNode.Toggle();
					e.Handled = true;
				}
				else
				{
					TreeNode newNode = null;

					if (e.KeyCode == Keys.Left || e.KeyCode == Keys.Up)
					{
						newNode = m_lastSelectedNode.PrevVisibleNode;
					}
					else if (e.KeyCode == Keys.Right || e.KeyCode == Keys.Down)
					{
						newNode = m_lastSelectedNode.NextVisibleNode;
					}
					else if ( e.KeyCode == Keys.Prior )
					{
						SendMessage( wmVertScroll, sbPageUp );

						if ( m_lastSelectedNode.PrevVisibleNode != null )
						{
							m_lastSelectedNode.PrevVisibleNode.EnsureVisible();
						}
						
						// After scrolling up a page, the node at the top-left of the client area
						// becomes the new focus node.
						newNode = GetNodeAt( 0, 0 );
					}
					else if ( e.KeyCode == Keys.Next )
					{
						SendMessage( wmVertScroll, sbPageDown );

						m_lastSelectedNode.EnsureVisible();

						// Probes upward from the bottom edge one Indent step at a time until a
						// node is hit, since the lowest rows may be empty. Example: Height 200 and
						// Indent 19 probe 200, 181, 162 and so on.
						int bottom = this.ClientSize.Height;
						newNode = GetNodeAt( 0, bottom );
						while ( newNode == null && bottom > 0 )
						{
							bottom -= this.Indent;
							newNode = GetNodeAt( 0 , bottom );
						}
					}
					else if ( e.KeyCode == Keys.Home )
					{
						SendMessage( wmVertScroll, sbTop );

						newNode = GetNodeAt( 0, 0 );
					}
					else if ( e.KeyCode == Keys.End )
					{
						SendMessage( wmVertScroll, sbBottom );

						int bottom = this.ClientSize.Height;
						newNode = GetNodeAt( 0, bottom );
						while ( newNode == null && bottom > 0 )
						{
							bottom -= this.Indent;
							newNode = GetNodeAt( 0 , bottom );
						}
					}


					if (null != newNode)
					{
						newNode.EnsureVisible();
						HandleSelection( newNode, ModifierKeys );
						e.Handled = true;
					}
				}
			}
		}

		/// <summary>
		/// Selected nodes lose their colors while unfocused but stay in the set, and OnGotFocus
		/// paints them again.
		/// </summary>
		protected override void OnLostFocus(System.EventArgs e)
		{
			base.OnLostFocus (e);

			BeginUpdate();

			foreach ( TreeNode tn in m_selectedNodes )
			{
				tn.BackColor = Color.Empty;
				tn.ForeColor = Color.Empty;
			}

			EndUpdate();
		}

		protected override void OnGotFocus(System.EventArgs e)
		{
			base.OnGotFocus (e);

			BeginUpdate();
			SetSelection();
			EndUpdate();
		}

		private void HandleSelection(TreeNode node, Keys modifier)
		{
			bool reselect = false;

			// A node removed from the tree has no owning tree view; a removed range anchor is
			// dropped so Shift does not extend from a detached node.
			if (null != m_lastNode && null == m_lastNode.TreeView)
			{
				m_lastNode = null;
			}

			m_lastSelectedNode = node;

			if (MultiSelect)
			{
				if ( modifier == Keys.Control )
				{
					if ( m_selectedNodes.Contains(node) )
					{
						m_selectedNodes.Remove( node );
						ClearSelection( node );
					}
					else
					{
						m_selectedNodes.Add( node );
						SetSelection( node );
					}

					m_lastNode = node;
				}
				else if ( modifier == Keys.Shift )
				{
					if (null == m_lastNode)
					{
						m_lastNode = node;
					}

					TreeNode fromNode, toNode;
					if (this.IsNodeAbove(m_lastNode, node))
					{
						fromNode = m_lastNode;
						toNode = node;
					}
					else
					{
						fromNode = node;
						toNode = m_lastNode;
					}

					ClearSelection();

					m_selectedNodes.Clear();

					m_selectedNodes.Add( fromNode );
					if (fromNode != toNode)
					{
						m_selectedNodes.Add( toNode );
						for ( TreeNode currentNode = toNode.PrevVisibleNode; currentNode != null && currentNode != fromNode; currentNode = currentNode.PrevVisibleNode)
						{
							m_selectedNodes.Add( currentNode );
						}
					}


					SetSelection();
				}
				else
				{
					// reselect is true only when the node was already the sole selection. Then the
					// native SelectedNode is kept so label editing can begin; otherwise it is
					// cleared at the end.
					reselect = ( m_selectedNodes.Count == 1 && m_selectedNodes.Contains( node ) );

					ClearSelection();
					m_selectedNodes.Clear();

					m_selectedNodes.Add( node );

					m_lastNode = node;

					SetSelection(node);
				}
			}
			else
			{
				reselect = ( m_selectedNodes.Count == 1 && m_selectedNodes.Contains( node ) );

				ClearSelection();

				m_selectedNodes.Clear();

				m_selectedNodes.Add( node );

				SetSelection(node);
			}

			if (!reselect)
				SelectedNode = null;
		}

		private void SendMessage(int ipMsg, int ipWParam)
		{
			Message m = new Message();
			m.HWnd = this.Handle;
			m.Msg = ipMsg;
			m.WParam = new System.IntPtr(ipWParam);

			DefWndProc( ref m );
		}

		/// <summary>
		/// Walks upward from bottomNode through visible nodes. The result is false when topNode is
		/// not above it, including when both are the same node.
		/// </summary>
		private bool IsNodeAbove(TreeNode topNode, TreeNode bottomNode)
		{
			bool ret = false;
			for ( TreeNode testNode = bottomNode.PrevVisibleNode; testNode != null; testNode = testNode.PrevVisibleNode )
			{
				if ( testNode == topNode )
				{
					ret = true;
					break;
				}
			}

			return ret;
		}

		private void SetSelection()
		{
			foreach (TreeNode tn in m_selectedNodes)
			{
				tn.BackColor = SystemColors.Highlight;
				tn.ForeColor = SystemColors.HighlightText;
			}
		}

		private void SetSelection(TreeNode node)
		{
			node.BackColor = SystemColors.Highlight;
			node.ForeColor = SystemColors.HighlightText;
		}

		private void ClearSelection()
		{
			foreach (TreeNode tn in m_selectedNodes)
			{
				tn.BackColor = Color.Empty;
				tn.ForeColor = Color.Empty;
			}
		}

		private void ClearSelection(TreeNode node)
		{
			node.BackColor = Color.Empty;
			node.ForeColor = Color.Empty;
		}


		/// <summary>
		/// True from a press on an already selected node in a multi-node selection until the next
		/// press.
		/// </summary>
		protected bool DelaySelectionProcessingToMouseUp
		{
			get
			{
				return m_bDelayChangeSelection;
			}
		}
		#endregion

		private Hashset m_selectedNodes = new Hashset();
		private TreeNode m_lastNode;
		private TreeNode m_lastSelectedNode;
		private bool m_labelEdit;
		private TreeNode m_editingNode;


		private bool m_multiSelect;
		private bool m_bDelayChangeSelection;
	}
}
