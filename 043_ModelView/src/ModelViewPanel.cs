using Elrevia.Together.OpenAPI3.Notify;
using Elrevia.Together.OpenAPI3.Actions.Toolbar;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Selection;
using System.Resources;
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Drawing.Text;

/// <summary>
/// Hosts the action toolbar above the model tree and wires the tree to the shared selection
/// manager.
/// </summary>
internal class ModelViewPanel : System.Windows.Forms.UserControl
{
	private System.Windows.Forms.ToolBar toolBar ;
	
	// The refresh action toolbar object.
	private IActionToolbar actionToolbar ;
	private ModelViewTree tree ;
	
	public ModelViewPanel() {
		// ensure the controls are initialized
		this.SuspendLayout();
		
		// Force synchronization of current culture with Ui culture. This will ensure that Ui layout is properly created
		// at design time.
		Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;
		// Must run first: it creates the tree and the toolbar that the following steps use.
		this.InitializeComponent();
		this.InitializeToolbar();
		this.ResumeLayout(false);
		// The selection must exist and be registered before the router is built, because the
		// router's focus handlers call into tree.Selection.
		tree.Selection = new TreeSelection();
		Elrevia.Together.OpenAPI3.Selection.SelectionManagerAccess.Manager.registerContext(tree.Selection);
		// The router is kept in no field; the focus handlers it adds to the tree hold the
		// reference to it.
		new TreeEventRouter(this , tree);
		
		tree.Rebuild();
	}
	
	// The tree view
	public ModelViewTree GetElementTree() {
		return tree;
	}
	
	/** Clear the tree. */
	
	internal void ClearTree() {
		tree.Clear();
	}
	
	private void InitializeComponent() {
		ResourceManager resources = new ResourceManager(typeof(ModelViewPanel));
		tree = new ModelViewTree();
		toolBar = new ToolBar();
		// 
		// myTreeView
		//
		tree.AccessibleDescription = resources.GetString("myTreeView.AccessibleDescription");
		tree.AccessibleName = resources.GetString("myTreeView.AccessibleName");
		tree.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("myTreeView.Anchor")));
		tree.BackgroundImage = ((Image)(resources.GetObject("myTreeView.BackgroundImage")));
		tree.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("myTreeView.Dock")));
		tree.Enabled = ((Boolean)(resources.GetObject("myTreeView.Enabled")));
		tree.Font = ((Font)(resources.GetObject("myTreeView.Font")));
		tree.ImageIndex = ((int)(resources.GetObject("myTreeView.ImageIndex")));
		tree.ImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth16Bit;
		tree.ImageList.ImageSize = ((System.Drawing.Size)(resources.GetObject("ImageList.ImageSize")));
		tree.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("myTreeView.ImeMode")));
		tree.Indent = ((int)(resources.GetObject("myTreeView.Indent")));
		tree.ItemHeight = ((int)(resources.GetObject("myTreeView.ItemHeight")));
		tree.Location = ((Point)(resources.GetObject("myTreeView.Location")));
		tree.Name = "myTreeView";
		tree.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("myTreeView.RightToLeft")));
		tree.SelectedImageIndex = ((int)(resources.GetObject("myTreeView.SelectedImageIndex")));
		tree.Size = ((Size)(resources.GetObject("myTreeView.Size")));
		tree.TabIndex = ((int)(resources.GetObject("myTreeView.TabIndex")));
		tree.Text = resources.GetString("myTreeView.Text");
		tree.Visible = ((Boolean)(resources.GetObject("myTreeView.Visible")));
		// 
		// toolBar1
		// 
		toolBar.AutoSize = false;
		toolBar.ButtonSize = new System.Drawing.Size(22, 22);
		toolBar.Divider = false;
		toolBar.DropDownArrows = true;
		toolBar.ImageList = new ImageList();
		toolBar.Name = "toolBar1";
		toolBar.ShowToolTips = true;
		toolBar.Size = new System.Drawing.Size(300, 26);
		toolBar.TabIndex = 0;
		toolBar.ImageList.ColorDepth = ColorDepth.Depth8Bit;
		toolBar.ImageList.ImageSize = new System.Drawing.Size(15, 16);
		toolBar.ImageList.TransparentColor = System.Drawing.Color.Lime;
		// 
		// ModelView
		// 
		this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
		this.AccessibleName = resources.GetString("$this.AccessibleName");
		this.AutoScroll = ((Boolean)(resources.GetObject("$this.AutoScroll")));
		this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
		this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
		this.BackgroundImage = ((Image)(resources.GetObject("$this.BackgroundImage")));
		this.Enabled = ((Boolean)(resources.GetObject("$this.Enabled")));
		this.Font = ((Font)(resources.GetObject("$this.Font")));
		this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
		this.Location = ((Point)(resources.GetObject("$this.Location")));
		this.Name = "ModelView";
		this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
		this.Size = ((Size)(resources.GetObject("$this.Size")));
		this.Controls.Add(tree);
		this.Controls.Add(toolBar);
	}
	
	private void InitializeToolbar() {
		// Create the context in the current ActionUseArea for the toolbar
		IActionContext ctx =
			Elrevia.Together.OpenAPI3.Actions.ActionsAccess.ContextCreator.CreateContext(ActionUseArea.ModelTreeToolbar);
		
		// make the toolbar object
		actionToolbar = Elrevia.Together.OpenAPI3.Actions.ActionsAccess.ToolbarBuilder.BuildToolbar(ctx);
		
		// Populate the toolbar with buttons to hold the actions
		for  ( int i  = 0 ; i < actionToolbar.Count ; i++ ) {
			IActionToolbarItem act  = actionToolbar[i];
			ToolBarButton btn  = new ToolBarButton();
			// The actions icon is added to the images property
			toolBar.ImageList.Images.Add(act.Icon);
			// Each action adds exactly one image to an ImageList that starts empty, so image i is
			// button i's icon.
			btn.ImageIndex = i;
			// The actions tool tip is set.
			btn.ToolTipText = act.Tooltip;
			// The toolbar button retains a reference to the action the button holds
			btn.Tag = act.Action.Id;
			toolBar.Buttons.Add(btn);
		}
		this.toolBar.ButtonClick +=  actionToolbar.ToolBarButtonClickEventHandler;
		// The toolbar is to be notified when the action state and eventualy the toolbar state change.
		actionToolbar.OnRefreshActionsState +=  
			delegate (IActionToolbar toolbar  ,  IAction action  ,  bool enabled ) 
		{
			// search for the tool bar button that holds the action
			for  ( int i  = 0 , n  = toolBar.Buttons.Count ; i < n ; i++ ) {
				ToolBarButton btn  = toolBar.Buttons[i];
				// check if the button is the required one
				if (btn.Tag.Equals(action.Id) ) {
					btn.Enabled = enabled;
					// we have found the button so we can step out the loop
					return;
				}
			}
		};
		// Called after the handler is attached, so the buttons get their initial enabled states.
		actionToolbar.RefreshActionsState();
	}
}
