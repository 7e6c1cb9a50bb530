/*
 * A user control that shows the model tree under a toolbar and lays both out from its resource
 * file. The constructor builds the controls and gives the tree a selection context. Unless the
 * view is in selection mode, it registers that context with the selection manager, then fills the
 * tree. InitActions runs later and fills the toolbar from the action registry. It adds one button
 * per action and stores the action id in the button's Tag. OnRefreshModelViewActions then uses
 * that Tag to find the button whose enabled state has changed. The nested color table gives the
 * toolbar its gradient.
 */
namespace Elrevia.Together.ModelView
{
	using System;
	using System.Resources;
	using System.Drawing;
	using System.Windows.Forms;
	using Elrevia.Together.OpenAPI3.Selection;
	using Elrevia.Together.OpenAPI3.Actions.Toolbar;
	using Elrevia.Together.OpenAPI3.Actions;
	using Elrevia.Together.OpenAPI3.ModelView;
	using Elrevia.Together.OpenAPI3.Resources;

	using Elrevia.Together.InternalAPI.IDEInterop;
	using Elrevia.Together.InternalAPI.UI.Trees;

	internal class ModelView
		: UserControl, IModelView
	{
		ToolStrip modelViewToolbar;
		IActionToolbar modelViewActions;
		ModelTree modelTree;

		/// <summary>
		/// The default is the normal, registered view.
		/// </summary>
		public ModelView() : this(false)
		{
		}

		/// <summary>
		/// In selection mode the view is one for choosing elements: its selection stays its own and
		/// is not registered as the core's.
		/// </summary>
		public ModelView(bool selectionMode)
		{
			SuspendLayout();

			IdeService.Instance.InitLocale();
			InitializeComponent();

			ResumeLayout(false);

			// The tree only exists after InitializeComponent, so its context is set here.
			// Registration and Rebuild come after the context is in place.
			this.modelTree.SelectionContext = new TreeSelectionContext();
			if (!selectionMode)
				SelectionManagerAccess.Manager.registerContext(this.modelTree.SelectionContext);
			this.modelTree.Rebuild();
		}

		public ModelTree ModelTree
		{
			get
			{
				return modelTree;
			}
		}

		public IModelViewTree ModelViewTree
		{
			get
			{
				return modelTree;
			}
		}

		/// <summary>
		/// The view's window caption, as the model view service gives it.
		/// </summary>
		public string Caption
		{
			get
			{
				return ResourcesAccess.ResManager.CallerResourceProvider().GetString("ModelView.Caption");
			}
		}

		/// <summary>
		/// Additional clean operation
		/// </summary>
		internal void Clean()
		{
			// Only empties the tree. The notification manager calls it when a project is removed,
			// and the selection context and toolbar stay as they are.
			modelTree.Clear();
		}

		// InitializeComponent
		// Required method for Designer support - do not modify
		// the contents of this method with the code editor.
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ModelView));
			this.modelTree = new ModelTree();
			this.modelViewToolbar = new ToolStrip();
			//
			// myTreeView
			//
			this.modelTree.AccessibleDescription = resources.GetString("myTreeView.AccessibleDescription");
			this.modelTree.AccessibleName = resources.GetString("myTreeView.AccessibleName");
			this.modelTree.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("myTreeView.Anchor")));
			this.modelTree.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("myTreeView.BackgroundImage")));
			this.modelTree.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("myTreeView.Dock")));
			this.modelTree.Enabled = ((bool)(resources.GetObject("myTreeView.Enabled")));
			this.modelTree.Font = ((System.Drawing.Font)(resources.GetObject("myTreeView.Font")));
			this.modelTree.ImageIndex = ((int)(resources.GetObject("myTreeView.ImageIndex")));
			this.modelTree.ImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth16Bit;
			this.modelTree.ImageList.ImageSize = ((System.Drawing.Size)(resources.GetObject("ImageList.ImageSize")));
			this.modelTree.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("myTreeView.ImeMode")));
			this.modelTree.Indent = ((int)(resources.GetObject("myTreeView.Indent")));
			this.modelTree.ItemHeight = ((int)(resources.GetObject("myTreeView.ItemHeight")));
			this.modelTree.Location = ((System.Drawing.Point)(resources.GetObject("myTreeView.Location")));
			this.modelTree.Name = "myTreeView";
			this.modelTree.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("myTreeView.RightToLeft")));
			this.modelTree.SelectedImageIndex = ((int)(resources.GetObject("myTreeView.SelectedImageIndex")));
			this.modelTree.Size = ((System.Drawing.Size)(resources.GetObject("myTreeView.Size")));
			this.modelTree.TabIndex = ((int)(resources.GetObject("myTreeView.TabIndex")));
			this.modelTree.Text = resources.GetString("myTreeView.Text");
			this.modelTree.Visible = ((bool)(resources.GetObject("myTreeView.Visible")));

			this.modelViewToolbar.ImageList = new ImageList();
			this.modelViewToolbar.Size = new System.Drawing.Size(300, 26);
			this.modelViewToolbar.Name = "toolBar1";
			ProfessionalColorTable colorTable = new PCT();
			ToolStripProfessionalRenderer renderer = new ToolStripProfessionalRenderer(colorTable);
			renderer.RoundedEdges = true;
			this.modelViewToolbar.Renderer = renderer;
			this.modelViewToolbar.LayoutStyle = ToolStripLayoutStyle.Flow;
			this.modelViewToolbar.ImageList.ColorDepth = ColorDepth.Depth8Bit;
			this.modelViewToolbar.ImageList.ImageSize = new Size(15, 16);
			this.modelViewToolbar.ImageList.TransparentColor = Color.Lime;


			// ModelView
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "ModelView";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));

			this.Controls.Add(modelTree);
			this.Controls.Add(modelViewToolbar);
		}

		/// <summary>
		/// The image list starts empty, so image i and button i are added together and ImageIndex =
		/// i points at that action's icon. For example, three actions give images and buttons 0, 1
		/// and 2.
		/// </summary>
		internal void InitActions()
		{
			IActionContext mContext = ActionsAccess.ContextCreator.CreateContext(ActionUseArea.InModelViewToolBar);
			modelViewActions = ActionsAccess.ToolbarBuilder.BuildToolbar(mContext);

			for (int i = 0; i < modelViewActions.Count; i++)
			{
				IActionToolbarItem menuCommandInfo = modelViewActions[i];
				ToolStripButton newToolBarButton = new ToolStripButton();
				this.modelViewToolbar.ImageList.Images.Add(menuCommandInfo.Icon);
				newToolBarButton.ImageIndex = i;
				newToolBarButton.ToolTipText = menuCommandInfo.Tooltip;
				// This action id is the key OnRefreshModelViewActions matches against.
				newToolBarButton.Tag = menuCommandInfo.Action.Id;
				modelViewToolbar.Items.Add(newToolBarButton);
			}

			// Button clicks go to the action toolbar's own handler, which reads the clicked
			// button.
			modelViewToolbar.ItemClicked += modelViewActions.ToolStripItemClickedEventHandler;
			// The handler is subscribed before the first RefreshActionsState call, so any state
			// that call reports reaches the buttons.
			modelViewActions.OnRefreshActionsState += new OnRefreshActionsStateHandler(OnRefreshModelViewActions);
			modelViewActions.RefreshActionsState();
		}

		/// <summary>
		/// Searches the buttons in order for the first one whose Tag equals the action's id and
		/// sets only that button. If no button matches, nothing changes.
		/// </summary>
		private void OnRefreshModelViewActions(IActionToolbar toolBar, IAction action, bool enabled)
		{
			int itemsCount = modelViewToolbar.Items.Count;
			for (int i = 0; i < itemsCount; i++)
			{
				ToolStripItem item = modelViewToolbar.Items[i];
				if (item.Tag.Equals(action.Id))
				{
					item.Enabled = enabled;
					break;
				}
			}
		}

		/// <summary>
		/// Paints the toolbar gradient from ControlLightLight down to Control, so it follows the
		/// system colors.
		/// </summary>
		class PCT : ProfessionalColorTable
		{
			public override Color ToolStripGradientBegin
			{
				get
				{
					return SystemColors.ControlLightLight;
				}
			}

			public override Color ToolStripGradientEnd
			{
				get
				{
					return SystemColors.Control;
				}
			}

		}

	}
}
