/*
 * Shows model elements in a WinForms tree built on the multi-select tree, leaving node
 * construction to an ElementTreeModel and ID-based selection to a TreeSelection. Rebuild and
 * first-time expansion run BuildTree and BeforeExpand as model batch processes. Each is wrapped in
 * the counted UpdateStart/UpdateFinish pair, so nested work repaints once. Mouse and key handlers
 * copy the base class's highlighted nodes into TreeSelection, which raises SelectionChanged with
 * the selected IDs. Display options come from the solution's designer config. Sorting is deferred:
 * callers queue parents with ResortNode, and Resort later reorders them with the current comparer.
 */
using System;
using System.Text;
using System.Drawing;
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

using System.Collections.Specialized;

namespace Elrevia.Together.InternalAPI.UI.Trees
{
	#region ElementTreeView
	public class ElementTreeView : MultiSelectTreeView, IModelElementTree, IModelTree
	{
		public ElementTreeView()
			: this(null)
		{
		}

		public ElementTreeView( ElementTreeModel treeModel) : this(treeModel, false)
		{

		}

		/// <summary>
		/// A supplied model is pointed back at this view; without one, a new model is created for
		/// this view. With skipOptionsLoading the display options keep their field defaults: sort
		/// None and both flags false.
		/// </summary>
		public ElementTreeView(ElementTreeModel treeModel, bool skipOptionsLoading)
		{
			if ( treeModel != null )
			{
				m_treeModel = treeModel;
				treeModel.Tree = this;
			}
			else
			{
				m_treeModel = new ElementTreeModel(this);
			}

			m_treeSelection = new TreeSelection( this );

			// The ImageList must exist before SetupImages adds the two fallback icons.
			ImageList = new ImageList();
			// The protected OnSelectionChanged is subscribed like any outside listener, so
			// subclasses see every change raised through _FireOnSelectionChanged.
			m_selectionChangedEventHandler += new SelectionEventHandler(OnSelectionChanged);

			this.SetStyle(ControlStyles.DoubleBuffer, true);

			SetupImages();

			if(!skipOptionsLoading)
				LoadOptions();
		}

		#region IModelElementTree impl
		public IModelTreeSelection Selection
		{
			get
			{
				return m_treeSelection;
			}
		}

		public ITreeModel TreeModel
		{
			get
			{
				return m_treeModel;
			}
		}

		public bool ShowDiagramContent
		{
			get
			{
				return m_bShowDiagramContent;
			}
			set
			{
				m_bShowDiagramContent = value;
			}
		}

		public bool ShowLinks
		{
			get
			{
				return m_bShowLinks;
			}
			set
			{
				m_bShowLinks = value;
			}
		}

		public ModelViewSortType SortType
		{
			get
			{
				return m_sortType;
			}

			// Only None, Alphabetical and Metaclass change the comparer. Any other value is stored
			// but keeps the previous comparer. A new order shows only at the next Resort.
			set
			{
				m_sortType = value;

				switch (m_sortType)
				{
					default:
						break;

					case ModelViewSortType.None:
						m_sortComparer = null;
						break;

					case ModelViewSortType.Alphabetical:
						m_sortComparer = new NameComparer();
						break;

					case ModelViewSortType.Metaclass:
						m_sortComparer = new MetaclassComparer();
						break;
				}
			}
		}

		public ModelViewType ViewType
		{
			get
			{
				return m_viewType;
			}
			set
			{
				m_viewType = value;
			}
		}

		public virtual void Rebuild()
		{
			Model.getTransactionHelper().ExecuteBatchProcess( true, new ModelBatch( BuildTree ), null );
		}

		/// <summary>
		/// Forgets the base class anchors and empties the element selection, which raises
		/// SelectionChanged with an empty set. It then drops the roots and builds them again.
		/// </summary>
		public virtual void Clear()
		{
			base.Clear( );

			Selection.ClearSelection();			

			InternalTreeModel.ClearRoots();

			InternalTreeModel.BuildTree();
		}

		private event SelectionEventHandler m_selectionChangedEventHandler;
		public event SelectionEventHandler SelectionChanged
		{
			add { m_selectionChangedEventHandler += value; }
			remove { m_selectionChangedEventHandler -= value; }
		}

		private event ElementDoubleClickHandler m_elementDoubleClickHandler;
		public event ElementDoubleClickHandler ElementDoubleClicked
		{
			add { m_elementDoubleClickHandler += value; }
			remove { m_elementDoubleClickHandler -= value; }
		}
		#endregion

		#region Async process handling

		/// <summary>
		/// A ModelTreeNode's branch is filled on its first expansion by running BeforeExpand as a
		/// batch with the node as argument, under a wait cursor and a progress indicator. Nodes
		/// already expanded, and other node types, just expand. Exceptions are traced and
		/// swallowed, so a failing branch does not break the tree.
		/// </summary>
		protected override void OnBeforeExpand(TreeViewCancelEventArgs tvcea)
		{
			try
			{
				base.OnBeforeExpand (tvcea);

				if ( tvcea.Cancel )
				{
					return;
				}


				ModelTreeNode node = tvcea.Node as ModelTreeNode;

				if (node != null && !node.HasBeenExpanded() )
				{
					Cursor = Cursors.WaitCursor;

					Elrevia.Together.OpenAPI3.IDECore.Progress.IIdeProgress progressIndicator = IdeCoreAccess.IdeProgressIndicator.Start( false, 1, null, 0, true );
					progressIndicator.Label = ResourcesAccess.ResManager.CoreResourceProvider().GetString( "PI.Loading" );
 
 					UpdateStart();
					try
					{
						Model.getTransactionHelper().ExecuteBatchProcess( new ModelBatch( BeforeExpand ), node, false );
					}
					catch ( Exception ex )
					{
						DebugMonitor.TraceException( this, ex );
					}
					finally
					{
						// The finally block restores the lock count, progress indicator and cursor
						// even when the batch throws. Skipping UpdateFinish would leave painting
						// suspended.
						UpdateFinish();

						progressIndicator.Stop();
						Cursor = Cursors.Default;
					}
				}
			}
			catch ( Exception ex )
			{
				DebugMonitor.TraceException( this, ex );
			}
		}

		/// <summary>
		/// The base class defers a change to a multi-node selection until mouse up when the press
		/// landed on an already selected node. Only in that case is the result copied into the
		/// element selection here.
		/// </summary>
		protected override void OnMouseUp(MouseEventArgs e)
		{
			try
			{
				base.OnMouseUp (e);

				if ( !DelaySelectionProcessingToMouseUp )
				{
					return;
				}

				ModelTreeNode node = GetNodeAt(e.X, e.Y) as ModelTreeNode;

				if ( node != null )
				{
					m_treeSelection.AddSelection(SelectedNodes );
				}
			}
			catch ( Exception ex )
			{
				DebugMonitor.TraceException( this, ex );
			}
		}

		/// <summary>
		/// Every press on a model node syncs the element selection again from the highlighted
		/// nodes. A left double click on a regular node raises ElementDoubleClicked with the
		/// element's ID and then calls ProcessMouseDoubleClick, which is empty here and may be
		/// overridden.
		/// </summary>
		protected override void OnMouseDown( MouseEventArgs e )
		{
			try
			{
				base.OnMouseDown( e );

				ModelTreeNode node = GetNodeAt( e.X, e.Y ) as ModelTreeNode;

				if (node != null)
				{
					m_treeSelection.AddSelection(SelectedNodes );
					if (node.Kind == NodeKind.RegularNode && e.Button == MouseButtons.Left && e.Clicks == 2)
					{
						if ( m_elementDoubleClickHandler != null )
						{
							m_elementDoubleClickHandler( node.ModelElement.getUniqueName().getID() );
						}
							
						ProcessMouseDoubleClick( node.ModelElement );
					}
				}			
			}
			catch ( Exception ex )
			{
				DebugMonitor.TraceException( this, ex );
			}
		}

		/// <summary>
		/// The base is not called, so the DoubleClick event is never raised. Double clicks are
		/// detected in OnMouseDown through e.Clicks.
		/// </summary>
		protected override void OnDoubleClick( EventArgs e )
		{
		}

        protected override void OnKeyDown(KeyEventArgs e)
        {
            try
            {
                base.OnKeyDown(e);
                // The base sets Handled only when it moved the focus node or toggled one, so the
                // element selection is synced only then.
                if ( e.Handled )
                {
                    m_treeSelection.AddSelection(SelectedNodes );
                }
            }
            catch (Exception ex)
            {
                DebugMonitor.TraceException( this, ex );
            }
        }
		#endregion

		#region Accessors

		protected Elrevia.Together.OpenAPI3.Model.Elements.Model Model
		{
			get
			{
				return( ModelAccess.getInstance() );
			}
		}
		#endregion

		protected virtual void ProcessMouseDoubleClick( Element element )
		{
		}

		internal void _FireOnSelectionChanged( IIdCollection deltaElemIds )
		{
			if ( m_selectionChangedEventHandler != null )
			{
				m_selectionChangedEventHandler( deltaElemIds );
			}
		}

		/// <summary>
		/// Maps a bitmap to its ImageList index and adds it the first time it is seen. Hashtable
		/// keys compare Bitmap objects by reference, so a separate but identical bitmap gets a new
		/// slot. A null icon gives 0, the noicon slot. Example: with both fallback icons loaded,
		/// the first new bitmap gets Count-1 = 2. Pure green pixels are made transparent before the
		/// bitmap is added.
		/// </summary>
		internal int GetImageIndex( Bitmap icon )
		{
			int imageIndex = -1;
			
			if ( icon != null )
			{
				object o = m_imageIndex[icon];

				if ( o == null )
				{
					icon.MakeTransparent( System.Drawing.Color.FromArgb( 0, 255, 0 ) );
					ImageList.Images.Add( icon );
					imageIndex = ImageList.Images.Count-1;
					m_imageIndex.Add( icon, imageIndex );
				}
				else
				{
					imageIndex = (int) o;
				}
			}
			else
			{
				imageIndex = 0;
			}

			return( imageIndex );
		}					 

		#region Implimentation
		/// <summary>
		/// Reads all four display options. The rebuild flag returned by ReloadOptions is discarded
		/// here.
		/// </summary>
		protected virtual void LoadOptions()
		{
			try
			{
				StringCollection options = new StringCollection();

				options.AddRange( new string[] { "ModelView.ShowReferences", "ModelView.ShowLinks", "ModelView.SortType", "ModelView.ViewType" } );
				
				ReloadOptions( options );
			}
			catch( Exception e )
			{
				DebugMonitor.TraceException(this, e);
			}
		}

		/// <summary>
		/// Applies each named option found in the solution config and returns true if any was
		/// applied. A null config, missing items and unknown names are skipped. A value of the
		/// wrong type throws on its cast, is traced, and skips only that option. Callers decide
		/// whether to Rebuild.
		/// </summary>
		protected bool ReloadOptions( StringCollection optionsNames )
		{
			bool bRebuildNeeded = false;

			try
			{
				IDesignerConfig config = TogetherConfigManagerAccess.Instance.GetConfigForSolution();

				if ( config != null )
				{
					IDesignerConfigItem item;
					foreach ( string item_name in optionsNames )
					{
						try
						{
							item = config.Items[ item_name ];
							if ( item == null )
							{
								continue;
							}

							switch ( item_name )
							{
								case "ModelView.ShowReferences":
									ShowDiagramContent = (bool) item.Value;
									bRebuildNeeded = true;
									break;

								case "ModelView.SortType":
									SortType = (ModelViewSortType) item.Value;
									bRebuildNeeded = true;
									break;

								case "ModelView.ShowLinks":
									ShowLinks = (bool) item.Value;
									bRebuildNeeded = true;
									break;

								case "ModelView.ViewType":
									ViewType = (ModelViewType)item.Value;
									bRebuildNeeded = true;
									break;
							}
						}
						catch( Exception e )
						{
							DebugMonitor.TraceException(this, e);
						}
					}
				}
			}
			catch( Exception e )
			{
				DebugMonitor.TraceException(this, e);
			}

			return ( bRebuildNeeded );
		}

		protected virtual void OnSelectionChanged( IIdCollection deltaElemIds ) {}
		#endregion Implimentation

		/// <summary>
		/// Records index 0 for the no-icon bitmap and 1 for the empty icon. GetImageIndex relies on
		/// slot 0 for null icons.
		/// </summary>
		private void SetupImages()
		{
			Bitmap icon = ResourcesAccess.ResManager.CoreResourceProvider().GetBitmap( "noicon16" );
			if ( icon != null )
			{
				icon.MakeTransparent( System.Drawing.Color.FromArgb( 0, 255, 0 ) );
				ImageList.Images.Add( icon );
				m_imageIndex.Add( icon, 0 );
			}

			icon = ResourcesAccess.ResManager.CoreResourceProvider().GetBitmap( "empty_icon16" );
			if ( icon != null )
			{
				icon.MakeTransparent( System.Drawing.Color.FromArgb( 0, 255, 0 ) );
				ImageList.Images.Add( icon );
				m_imageIndex.Add( icon, 1 );
			}
		}

		/// <summary>
		/// Walks every level. A branch not yet built is set up through SetUpBranch with expand
		/// true, and an existing one is expanded. It then recurses into whatever children now
		/// exist.
		/// </summary>
		private void ExpandAllNodes(TreeNodeCollection nodes)
		{
			for ( int i = 0; i < nodes.Count; i++ )
			{
				ModelTreeNode tn = nodes[i] as ModelTreeNode;
				if ( tn != null )
				{
					if ( !tn.HasBeenExpanded() )
					{
						InternalTreeModel.SetUpBranch( tn, true );
					}
					else
					{
						tn.Expand();
					}

					ExpandAllNodes(tn.Nodes);
				}
			}
		}

		ElementTreeModel m_treeModel;
		internal ElementTreeModel InternalTreeModel
		{
			get
			{
				return m_treeModel;
			}
		}

		#region Build Operations
		/// <summary>
		/// Only the outermost pair calls BeginUpdate and EndUpdate. Example: two UpdateStart calls
		/// raise the count to 2. The first UpdateFinish drops it to 1 with painting still
		/// suspended, and the second reaches 0 and calls EndUpdate. An extra finish at 0 is
		/// ignored.
		/// </summary>
		public void UpdateStart()
		{
			if ( m_beginUpdateLockCount == 0 )
			{
				BeginUpdate();
			}
			m_beginUpdateLockCount++;
		}

		public void UpdateFinish()
		{
			if ( m_beginUpdateLockCount > 0 )
			{
				m_beginUpdateLockCount--;

				if ( m_beginUpdateLockCount == 0 )
				{
					EndUpdate();
				}
			}
		}

		int m_beginUpdateLockCount = 0;

		#endregion

		#region Resorting
		/// <summary>
		/// Does nothing while a label is being edited, so the queue waits for a later call. With no
		/// comparer, the queue is still emptied without any reordering.
		/// </summary>
		protected internal void Resort()
		{
			if ( !IsEditing )
			{
				if (null != m_sortComparer)
				{
					foreach (TreeNode tn in m_resortList)
					{
						ResortNodes(tn.Nodes);
					}

					if (m_resortRoot)
					{
						ResortNodes(this.Nodes);
					}
				}

				m_resortList.Clear();
				m_resortRoot = false;
			}
		}

		/// <summary>
		/// A null node stands for the top level of the tree.
		/// </summary>
		internal void ResortNode(TreeNode node)
		{
			if (null != node)
			{
				m_resortList.Add(node);
			}
			else
			{
				m_resortRoot = true;
			}
		}

		/// <summary>
		/// Every node is detached before the sorted copy is added back, so Add appends them in
		/// comparer order.
		/// </summary>
		private void ResortNodes(TreeNodeCollection parentNodes)
		{
			System.Collections.ArrayList nodes = new System.Collections.ArrayList(parentNodes);

			foreach (TreeNode node in nodes)
				node.Remove();

			nodes.Sort(m_sortComparer);

			foreach (TreeNode node in nodes)
				parentNodes.Add(node);
		}
		#endregion


		#region Batch processes


		/// <summary>
		/// The selected IDs are saved before clearing because rebuilding replaces the nodes. After
		/// the build and queued sort, the saved IDs are selected again against the new nodes.
		/// Returns early when there is no model instance.
		/// </summary>
		private object BuildTree( params object[] args )
		{
			if (null == Model)
			{
				return null;
			}

			IIdCollection selectedIds = Selection.SelectedElementIds;

			UpdateStart();
			Selection.ClearSelection();
			InternalTreeModel.BuildTree();
			Resort();
			//	reselection
			Selection.AddSelection( selectedIds );

			UpdateFinish();

			return null;
		}

		/// <summary>
		/// args[0] is the node passed by OnBeforeExpand. Its branch is set up without expanding,
		/// then any sorting it queued is applied.
		/// </summary>
		private object BeforeExpand( params object[] args )
		{
			InternalTreeModel.SetUpBranch( args[0] as ModelTreeNode, false );

			Resort();

			return null;
		}
		#endregion

		private System.Collections.Hashtable m_imageIndex = new System.Collections.Hashtable();
		private ModelViewSortType m_sortType = ModelViewSortType.None;
		/// <summary>
		/// Parents whose children wait for Resort; m_resortRoot marks the top level.
		/// </summary>
		private Hashset m_resortList = new Hashset();
		private bool m_resortRoot;
		private System.Collections.IComparer m_sortComparer;

		private bool m_bShowDiagramContent;
		private bool m_bShowLinks;
		private ModelViewType m_viewType;

		private TreeSelection m_treeSelection;
	}
	#endregion ElementTreeView
}
