/*
 * Hosts a design surface beside a property grid topped by a sorted drop-down of component names,
 * with a splitter between the two. The designer host is built lazily on the first read of
 * DesignerHost, and its selection service's SelectionChanged is hooked so that the grid and the
 * drop-down follow the designer's selection. Picking a name in the drop-down pushes the selection
 * back through that same service. Loading a resource first clears any previous host, which
 * destroys its root component and unhooks the event. It then loads through a loader, shows the
 * root designer's Windows Forms view and fills the drop-down with site names.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Design;
using System.Drawing;
using System.Security.Permissions;
using System.Resources;
using System.Runtime.Serialization.Formatters;
using System.Windows.Forms;

namespace Elrevia.ITE
{
    public class ITEWinFormDesignerView : UserControl
    {
        private System.ComponentModel.Container components = null;
        private System.Windows.Forms.Panel designerViewPanel;
        private System.Windows.Forms.Splitter gridSplitter;
        private System.Windows.Forms.Panel propertyGridPanel;
        private System.Windows.Forms.ComboBox componentsDropDown;
        private System.Windows.Forms.PropertyGrid propertyGrid;

        /// <summary>
        /// The root designer's Windows Forms view currently placed in designerViewPanel; it is null
        /// when nothing is shown.
        /// </summary>
        private System.Windows.Forms.Control docView;
        /// <summary>
        /// Created on demand by the DesignerHost getter and reset to null by Clear, so the next
        /// read builds a fresh host.
        /// </summary>
        private System.ComponentModel.Design.IDesignerHost designerHost;
        /// <summary>
        /// Subscribed in InitDesigner and unsubscribed in Clear; it stays null if the host offers
        /// no selection service.
        /// </summary>
        private System.ComponentModel.Design.ISelectionService selSvc;
        /// <summary>
        /// Starts false so that the constructor's assignment of true passes the setter's change
        /// check and actually applies the filter to the grid.
        /// </summary>
        private bool showLocalizableOnly = false;

	    public ITEWinFormDesignerView()
        {
	        InitializeComponent();
            ShowLocalizableOnly = true;
            
            // Overrides the true set in InitializeComponent, so the grid's command pane for
            // designer verbs stays hidden.
            propertyGrid.CommandsVisibleIfAvailable = false;
        }

        #region Component Designer generated code
        protected override void Dispose( bool disposing )
        {
	        if( disposing )
	        {
		        if(components != null)
		        {
			        components.Dispose();
		        }
                // Force makes the teardown run even when no root component was loaded, so the
                // selection handler is still unhooked.
                Clear(true);
    	    }
	        base.Dispose( disposing );
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
	        System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ITEWinFormDesignerView));
            this.designerViewPanel = new System.Windows.Forms.Panel();
            this.gridSplitter = new System.Windows.Forms.Splitter();
            this.propertyGridPanel = new System.Windows.Forms.Panel();
            this.componentsDropDown = new System.Windows.Forms.ComboBox();
            this.propertyGrid = new System.Windows.Forms.PropertyGrid();
            this.propertyGridPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // designerViewPanel
            // 
            this.designerViewPanel.AccessibleDescription = resources.GetString("designerViewPanel.AccessibleDescription");
            this.designerViewPanel.AccessibleName = resources.GetString("designerViewPanel.AccessibleName");
            this.designerViewPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("designerViewPanel.Anchor")));
            this.designerViewPanel.AutoScroll = ((bool)(resources.GetObject("designerViewPanel.AutoScroll")));
            this.designerViewPanel.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("designerViewPanel.AutoScrollMargin")));
            this.designerViewPanel.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("designerViewPanel.AutoScrollMinSize")));
            this.designerViewPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("designerViewPanel.BackgroundImage")));
            this.designerViewPanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("designerViewPanel.Dock")));
            this.designerViewPanel.Enabled = ((bool)(resources.GetObject("designerViewPanel.Enabled")));
            this.designerViewPanel.Font = ((System.Drawing.Font)(resources.GetObject("designerViewPanel.Font")));
            this.designerViewPanel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("designerViewPanel.ImeMode")));
            this.designerViewPanel.Location = ((System.Drawing.Point)(resources.GetObject("designerViewPanel.Location")));
            this.designerViewPanel.Name = "designerViewPanel";
            this.designerViewPanel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("designerViewPanel.RightToLeft")));
            this.designerViewPanel.Size = ((System.Drawing.Size)(resources.GetObject("designerViewPanel.Size")));
            this.designerViewPanel.TabIndex = ((int)(resources.GetObject("designerViewPanel.TabIndex")));
            this.designerViewPanel.Text = resources.GetString("designerViewPanel.Text");
            this.designerViewPanel.Visible = ((bool)(resources.GetObject("designerViewPanel.Visible")));
            // 
            // gridSplitter
            // 
            this.gridSplitter.AccessibleDescription = resources.GetString("gridSplitter.AccessibleDescription");
            this.gridSplitter.AccessibleName = resources.GetString("gridSplitter.AccessibleName");
            this.gridSplitter.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("gridSplitter.Anchor")));
            this.gridSplitter.BackColor = System.Drawing.SystemColors.Control;
            this.gridSplitter.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("gridSplitter.BackgroundImage")));
            this.gridSplitter.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("gridSplitter.Dock")));
            this.gridSplitter.Enabled = ((bool)(resources.GetObject("gridSplitter.Enabled")));
            this.gridSplitter.Font = ((System.Drawing.Font)(resources.GetObject("gridSplitter.Font")));
            this.gridSplitter.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("gridSplitter.ImeMode")));
            this.gridSplitter.Location = ((System.Drawing.Point)(resources.GetObject("gridSplitter.Location")));
            this.gridSplitter.MinExtra = ((int)(resources.GetObject("gridSplitter.MinExtra")));
            this.gridSplitter.MinSize = ((int)(resources.GetObject("gridSplitter.MinSize")));
            this.gridSplitter.Name = "gridSplitter";
            this.gridSplitter.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("gridSplitter.RightToLeft")));
            this.gridSplitter.Size = ((System.Drawing.Size)(resources.GetObject("gridSplitter.Size")));
            this.gridSplitter.TabIndex = ((int)(resources.GetObject("gridSplitter.TabIndex")));
            this.gridSplitter.TabStop = false;
            this.gridSplitter.Visible = ((bool)(resources.GetObject("gridSplitter.Visible")));
            // 
            // propertyGridPanel
            // 
            this.propertyGridPanel.AccessibleDescription = resources.GetString("propertyGridPanel.AccessibleDescription");
            this.propertyGridPanel.AccessibleName = resources.GetString("propertyGridPanel.AccessibleName");
            this.propertyGridPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("propertyGridPanel.Anchor")));
            this.propertyGridPanel.AutoScroll = ((bool)(resources.GetObject("propertyGridPanel.AutoScroll")));
            this.propertyGridPanel.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("propertyGridPanel.AutoScrollMargin")));
            this.propertyGridPanel.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("propertyGridPanel.AutoScrollMinSize")));
            this.propertyGridPanel.BackColor = System.Drawing.SystemColors.Control;
            this.propertyGridPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("propertyGridPanel.BackgroundImage")));
            this.propertyGridPanel.Controls.Add(this.componentsDropDown);
            this.propertyGridPanel.Controls.Add(this.propertyGrid);
            this.propertyGridPanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("propertyGridPanel.Dock")));
            this.propertyGridPanel.Enabled = ((bool)(resources.GetObject("propertyGridPanel.Enabled")));
            this.propertyGridPanel.Font = ((System.Drawing.Font)(resources.GetObject("propertyGridPanel.Font")));
            this.propertyGridPanel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("propertyGridPanel.ImeMode")));
            this.propertyGridPanel.Location = ((System.Drawing.Point)(resources.GetObject("propertyGridPanel.Location")));
            this.propertyGridPanel.Name = "propertyGridPanel";
            this.propertyGridPanel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("propertyGridPanel.RightToLeft")));
            this.propertyGridPanel.Size = ((System.Drawing.Size)(resources.GetObject("propertyGridPanel.Size")));
            this.propertyGridPanel.TabIndex = ((int)(resources.GetObject("propertyGridPanel.TabIndex")));
            this.propertyGridPanel.Text = resources.GetString("propertyGridPanel.Text");
            this.propertyGridPanel.Visible = ((bool)(resources.GetObject("propertyGridPanel.Visible")));
            this.propertyGridPanel.Resize += new System.EventHandler(this.OnGridSizeChanged);
            // 
            // componentsDropDown
            // 
            this.componentsDropDown.AccessibleDescription = resources.GetString("componentsDropDown.AccessibleDescription");
            this.componentsDropDown.AccessibleName = resources.GetString("componentsDropDown.AccessibleName");
            this.componentsDropDown.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("componentsDropDown.Anchor")));
            this.componentsDropDown.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("componentsDropDown.BackgroundImage")));
            this.componentsDropDown.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("componentsDropDown.Dock")));
            this.componentsDropDown.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.componentsDropDown.Enabled = ((bool)(resources.GetObject("componentsDropDown.Enabled")));
            this.componentsDropDown.Font = ((System.Drawing.Font)(resources.GetObject("componentsDropDown.Font")));
            this.componentsDropDown.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("componentsDropDown.ImeMode")));
            this.componentsDropDown.IntegralHeight = ((bool)(resources.GetObject("componentsDropDown.IntegralHeight")));
            this.componentsDropDown.ItemHeight = ((int)(resources.GetObject("componentsDropDown.ItemHeight")));
            this.componentsDropDown.Location = ((System.Drawing.Point)(resources.GetObject("componentsDropDown.Location")));
            this.componentsDropDown.MaxDropDownItems = ((int)(resources.GetObject("componentsDropDown.MaxDropDownItems")));
            this.componentsDropDown.MaxLength = ((int)(resources.GetObject("componentsDropDown.MaxLength")));
            this.componentsDropDown.Name = "componentsDropDown";
            this.componentsDropDown.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("componentsDropDown.RightToLeft")));
            this.componentsDropDown.Size = ((System.Drawing.Size)(resources.GetObject("componentsDropDown.Size")));
            this.componentsDropDown.Sorted = true;
            this.componentsDropDown.TabIndex = ((int)(resources.GetObject("componentsDropDown.TabIndex")));
            this.componentsDropDown.Text = resources.GetString("componentsDropDown.Text");
            this.componentsDropDown.Visible = ((bool)(resources.GetObject("componentsDropDown.Visible")));
            this.componentsDropDown.SelectionChangeCommitted += new System.EventHandler(OnComponentSelected);
            // 
            // propertyGrid
            // 
            this.propertyGrid.AccessibleDescription = resources.GetString("propertyGrid.AccessibleDescription");
            this.propertyGrid.AccessibleName = resources.GetString("propertyGrid.AccessibleName");
            this.propertyGrid.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("propertyGrid.Anchor")));
            this.propertyGrid.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("propertyGrid.BackgroundImage")));
            this.propertyGrid.CommandsVisibleIfAvailable = true;
            this.propertyGrid.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("propertyGrid.Dock")));
            this.propertyGrid.Enabled = ((bool)(resources.GetObject("propertyGrid.Enabled")));
            this.propertyGrid.Font = ((System.Drawing.Font)(resources.GetObject("propertyGrid.Font")));
            this.propertyGrid.HelpVisible = ((bool)(resources.GetObject("propertyGrid.HelpVisible")));
            this.propertyGrid.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("propertyGrid.ImeMode")));
            this.propertyGrid.LargeButtons = false;
            this.propertyGrid.LineColor = System.Drawing.SystemColors.ScrollBar;
            this.propertyGrid.Location = ((System.Drawing.Point)(resources.GetObject("propertyGrid.Location")));
            this.propertyGrid.Name = "propertyGrid";
            this.propertyGrid.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("propertyGrid.RightToLeft")));
            this.propertyGrid.Size = ((System.Drawing.Size)(resources.GetObject("propertyGrid.Size")));
            this.propertyGrid.TabIndex = ((int)(resources.GetObject("propertyGrid.TabIndex")));
            this.propertyGrid.Text = resources.GetString("propertyGrid.Text");
            this.propertyGrid.ViewBackColor = System.Drawing.SystemColors.Window;
            this.propertyGrid.ViewForeColor = System.Drawing.SystemColors.WindowText;
            this.propertyGrid.Visible = ((bool)(resources.GetObject("propertyGrid.Visible")));
            // 
            // ITEWinFormDesignerView
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackColor = System.Drawing.SystemColors.Window;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.designerViewPanel);
            this.Controls.Add(this.gridSplitter);
            this.Controls.Add(this.propertyGridPanel);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "ITEWinFormDesignerView";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.propertyGridPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Lazy: the first read calls InitDesigner, and a read after Clear builds a new host, so
        /// callers should not cache the returned reference across loads.
        /// </summary>
        public IDesignerHost DesignerHost
        {
            get
            {
                if (designerHost == null)
                    InitDesigner();
                return designerHost;
            }
        }
        
        /// <summary>
        /// Reads false and ignores writes while no document view exists.
        /// </summary>
        public bool DocumentVisible 
        {
            get
            {
                return (docView != null && docView.Visible);
            }
            set
            {
                if (docView != null)
                    docView.Visible = value;
            }
        }

        /// <summary>
        /// The grid filter is rebuilt only on a real change. With true, a property must carry both
        /// Browsable(true) and Localizable(true) to be listed. With false, every browsable property
        /// is listed.
        /// </summary>
        public bool ShowLocalizableOnly
        {
            get
            {
                return showLocalizableOnly;
            }
            set
            {
                if (showLocalizableOnly != value)
                {
                    showLocalizableOnly = value;
                    Attribute[] attrs; 
                    if (showLocalizableOnly)
                    {
                        attrs = new Attribute[] {
				            BrowsableAttribute.Yes,
				            LocalizableAttribute.Yes};				
                    }
                    else
                    {
                        attrs = new Attribute[] {BrowsableAttribute.Yes};
                    }
                    propertyGrid.BrowsableAttributes = new AttributeCollection(attrs);
                }
            }
        }

        /// <summary>
        /// The panel and the splitter are toggled together, so the splitter never shows with
        /// nothing beside it.
        /// </summary>
        public bool ShowPropertyGrid
        {
            get
            {
                return (propertyGridPanel.Visible);
            }
            set
            {
                if (propertyGridPanel.Visible != value)
                {
                    propertyGridPanel.Visible = gridSplitter.Visible = value;
                }
            }
        }

        public void Clear(bool Force)
        {
            // With Force false this does nothing unless a host with a root component exists. For
            // example, the first LoadResource on a fresh view skips the teardown and keeps the
            // existing host.
            if (((designerHost != null) &&
		        (designerHost.RootComponent != null)) ||
		        Force) 
            {
		        // Removes the document view before the root component is destroyed below.
		        SelectObject(null);
                if (designerHost != null)
                    designerHost.DestroyComponent(designerHost.RootComponent);
                if (selSvc != null)
                {
                    // Removing a new delegate works because delegate equality compares target and
                    // method.
                    selSvc.SelectionChanged -= new System.EventHandler(OnSelectionChanged);
                    selSvc = null;
                }
                designerHost = null;
            }
        }

        private void InitDesigner()
        {
            designerHost = new ITEDesignerHost();
            selSvc = (ISelectionService)designerHost.GetService(typeof(ISelectionService));
            if (selSvc != null)
                selSvc.SelectionChanged += new System.EventHandler(OnSelectionChanged);
        }

        /// <summary>
        /// If the host implements IITEDesignerHost, the host loads; otherwise the loader loads
        /// itself. On success the root is shown, the drop-down is refilled with each component's
        /// site name, and the entry equal to RootComponentClassName is preselected.
        /// </summary>
        private bool LoadDocument(ITEBaseResourceLoader loader)
        {
            bool success = false;
            if ((designerHost as IITEDesignerHost) != null)
            {
                success = (designerHost as IITEDesignerHost).LoadDocument(loader);
            }
            else
            {
                success = loader.Load();
            }
            if (success)
            {
                SelectObject(DesignerHost.RootComponent);
                componentsDropDown.Items.Clear();
                foreach (IComponent sc in DesignerHost.Container.Components)
                {
                    componentsDropDown.Items.Add(sc.Site.Name);
                }
                int index = componentsDropDown.Items.IndexOf(DesignerHost.RootComponentClassName);
                // IndexOf gives -1 when the class name is not among the site names, and the
                // drop-down is then left with no selection.
                if (index != -1)
                    componentsDropDown.SelectedIndex = index;
                DocumentVisible = true;
            }
            return success;
        }

        /// <summary>
        /// Clear(false) runs before DesignerHost is read in the argument, so a host torn down by
        /// Clear is replaced before the loader gets it.
        /// </summary>
        public bool LoadResource(string FileName)
        {
            Clear(false);
            return LoadDocument(new ITEResXLoader(DesignerHost, FileName));
        }

        public bool LoadResource(IDictionaryEnumerator de)
        {
            Clear(false);
            return LoadDocument(new ITEResXLoader(DesignerHost, de));
        }

        /// <summary>
        /// Drops any previous view first. For a non-null object, the view is shown only if its
        /// designer is a root designer that lists WindowsForms among its supported technologies.
        /// </summary>
        private void SelectObject(object selectedObject) 
        {
            if (docView != null)
            {
                propertyGrid.SelectedObject = null;		// Hack to get the value completely cleared before we do anything...
                designerViewPanel.Controls.Remove(docView);
                docView = null;
            }
	        if (selectedObject != null) 
            {
                IRootDesigner rootDesigner = (IRootDesigner)DesignerHost.GetDesigner((IComponent)selectedObject);
                if (rootDesigner != null)
                {
                    ViewTechnology[] views = rootDesigner.SupportedTechnologies;
                    bool found = false;
                    foreach (ViewTechnology tech in views)
                    {
                        if (tech == ViewTechnology.WindowsForms)
                        {
                            docView = (Control)rootDesigner.GetView(ViewTechnology.WindowsForms);
                            // Fills the whole panel, so the view resizes with it.
                            docView.Dock = DockStyle.Fill;
                            designerViewPanel.Controls.Add(docView);
                            found = true;
                            break;
                        }
                    }
                    if (found)
                        return;
                }
            }
            else
            {
	            // nothing to show, clear the property view
	            propertyGrid.SelectedObject = null;
            }
        }

        /// <summary>
        /// With zero or several selected items the grid is cleared. With exactly one, the grid
        /// shows it and the drop-down jumps to its site name. Setting SelectedItem in code does not
        /// raise SelectionChangeCommitted, so this does not loop back into SelectComponent.
        /// </summary>
        private void OnSelectionChanged(object sender, System.EventArgs e)
        {
            if ((selSvc == null) || (selSvc.SelectionCount != 1))
            {
                propertyGrid.SelectedObject = null;
                return;
            }
            propertyGrid.SelectedObject = selSvc.PrimarySelection;
            if (selSvc.PrimarySelection is IComponent)
            {
                IComponent ic = (IComponent)selSvc.PrimarySelection;
                if (ic.Site != null)
                {
                    componentsDropDown.SelectedItem = ic.Site.Name;
                }
            }
        }

        private void OnGridSizeChanged(object sender, System.EventArgs e) 
	    {
            // The grid takes the panel's height minus the drop-down's height; for example, a
            // 200x400 panel with a 21-pixel drop-down gives a 200x379 grid.
            propertyGrid.Size = new Size(propertyGridPanel.Size.Width, propertyGridPanel.Size.Height - componentsDropDown.Height);
	    }
	
        /// <summary>
        /// The first component whose site name matches becomes the sole selection, which raises
        /// SelectionChanged and refreshes the grid. With no match, nothing happens.
        /// </summary>
        private void SelectComponent(string compName) 
	    {
            foreach (IComponent ic in DesignerHost.Container.Components)
            {
                if ((ic != null) &&
				    (ic.Site != null) &&
				    (ic.Site.Name == compName))
		        {
                    if (selSvc != null)
                    {
                        selSvc.SetSelectedComponents(new IComponent[]{ic});
                    }
                    return;
		        }
	        }
        }

        /// <summary>
        /// Runs only when the user commits a choice; the items are site-name strings added by
        /// LoadDocument.
        /// </summary>
        private void OnComponentSelected(object sender, System.EventArgs e)
	    {
            object comp = componentsDropDown.SelectedItem;
            if (comp is string)
            {
		        SelectComponent((string)comp);
            }
	    }

    }
}
