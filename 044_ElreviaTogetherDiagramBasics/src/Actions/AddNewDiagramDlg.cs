/*
 * Lets the user choose one of the creation actions registered for a package and name the new
 * element. The constructor resolves the parent package, builds a context whose "$subjects" is that
 * package, and fills the list from the registry's applicable actions. Selecting an item proposes
 * an unused name and enables OK only if that action can apply. On OK the name is checked against
 * the package, then the target diagram, click point and name are written into the context and the
 * form closes with DialogResult.OK. The caller then reads Action and ActionContext and runs the
 * action itself.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Elrevia.Together.InternalAPI.IDEInterop;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Model;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Resources;
using Elrevia.Together.Diagram.Basics.Diagram;

namespace Elrevia.Together.Diagram.Basics.Actions
{
  public class AddNewDiagramDlg : Form
  {
    private System.ComponentModel.IContainer components;
    private Button btnOK;
    private Button btnCancel;
    private Button btnHelp;
    private ImageList imglLargeIcons;
    private ToolBarButton tbtnLargeIcon;
    private ToolBarButton tbtnSmallIcon;
    private ImageList imglToolBar;
    private ImageList imglSmallIcons;
    private ToolBar tbarIconsStyle;
    private GroupBox groupBox1;
    private TabControl tabControl1;
    private ListView lvDiagrams;
    private TabPage diagramsTab;
    private TextBox textBox1;
    private Label label1;

    /// <summary>
    /// Warning texts are loaded once for the type from this assembly's resources and joined around
    /// the entered name.
    /// </summary>
    private static string tempErrorTitle = ResourcesAccess.ResManager.AssemblyResourceProvider(Assembly.GetExecutingAssembly()).GetString("$error_dialog_title");
    private static string tempErrorMessage1 = ResourcesAccess.ResManager.AssemblyResourceProvider(Assembly.GetExecutingAssembly()).GetString("$error_dialog_message1");
    private static string tempErrorMessage2 = ResourcesAccess.ResManager.AssemblyResourceProvider(Assembly.GetExecutingAssembly()).GetString("$error_dialog_message2");
    private static string tempErrorMessage3 = ResourcesAccess.ResManager.AssemblyResourceProvider(Assembly.GetExecutingAssembly()).GetString("$error_dialog_message3");
    private static string tempErrorMessage4 = ResourcesAccess.ResManager.AssemblyResourceProvider(Assembly.GetExecutingAssembly()).GetString("$error_dialog_message4");

    private Elrevia.Together.OpenAPI3.Actions.IActionSet TheActionSet;
    private IActionContext TheActionContext;
    private ReferenceCollection TheTargetDiagram;

    /// <summary>
    /// Set only by list selection; the key handler and double-click read it, so a selection whose
    /// action cannot apply never becomes runnable.
    /// </summary>
    private bool enableOK;
    private IAction TheAction;
    /// <summary>
    /// Stays null unless OK succeeds; it is then the same context the action list was built from.
    /// </summary>
    private IActionContext TheActionResult;
    private bool bSetLocation;
    private Entity m_Subject;

    public AddNewDiagramDlg(ReferenceCollection diagram, bool blnSetLocaltion, Entity parent)
    {
      TheTargetDiagram = diagram;
      bSetLocation = blnSetLocaltion;
      // All name checks and the "$subjects" parameter use the enclosing package, not the element
      // that was clicked.
      m_Subject = ModelSearchHelper.FindParentPackage(parent);
      IdeService.Instance.InitLocale();
      // The list view and image lists must exist before CreateImageList fills them below.
      InitializeComponent();
      TheActionContext = ActionsAccess.ContextCreator.CreateContext(ActionUseArea.InModelViewContextMenu);
      ActionsAccess.ContextCreator.AddContextParameter(TheActionContext, "$subjects", new ElementCollection(new Element[]{m_Subject}));

      // Only a parent that is itself a diagram is passed on as "$diagram" for the registry query.
      if (parent is ReferenceCollection)
        ActionsAccess.ContextCreator.AddContextParameter(TheActionContext, "$diagram", parent);

      TheActionSet = ActionsAccess.ActionRegistry.GetActions(TheActionContext);

      CreateImageList();
      // enableOK is still false here, so OK starts disabled until an applicable item is selected.
      EnableControl_OK();
    }

    public IAction Action
    {
      get
      {
        return TheAction;
      }
    }

    public IActionContext ActionContext
    {
      get
      {
        return TheActionResult;
      }
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (components != null)
          components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    private void InitializeComponent()
    {
      components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddNewDiagramDlg));
      imglLargeIcons = new ImageList(components);
      imglSmallIcons = new ImageList(components);
      btnOK = new Button();
      btnCancel = new Button();
      btnHelp = new Button();
      tbarIconsStyle = new ToolBar();
      tbtnLargeIcon = new ToolBarButton();
      tbtnSmallIcon = new ToolBarButton();
      imglToolBar = new ImageList(components);
      groupBox1 = new GroupBox();
      tabControl1 = new TabControl();
      diagramsTab = new TabPage();
      lvDiagrams = new ListView();
      textBox1 = new TextBox();
      label1 = new Label();
      tabControl1.SuspendLayout();
      diagramsTab.SuspendLayout();
      this.SuspendLayout();
      // 
      // imglLargeIcons
      // 
      this.imglLargeIcons.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
      resources.ApplyResources(this.imglLargeIcons, "imglLargeIcons");
      this.imglLargeIcons.TransparentColor = System.Drawing.Color.Transparent;
      // 
      // imglSmallIcons
      // 
      this.imglSmallIcons.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
      resources.ApplyResources(this.imglSmallIcons, "imglSmallIcons");
      this.imglSmallIcons.TransparentColor = System.Drawing.Color.Transparent;
      // 
      // btnOK
      // 
      resources.ApplyResources(this.btnOK, "btnOK");
      this.btnOK.Name = "btnOK";
      this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
      // 
      // btnCancel
      // 
      resources.ApplyResources(this.btnCancel, "btnCancel");
      this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnCancel.Name = "btnCancel";
      // 
      // btnHelp
      // 
      resources.ApplyResources(this.btnHelp, "btnHelp");
      this.btnHelp.Name = "btnHelp";
      this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
      // 
      // tbarIconsStyle
      // 
      resources.ApplyResources(this.tbarIconsStyle, "tbarIconsStyle");
      this.tbarIconsStyle.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
      this.tbtnLargeIcon,
      this.tbtnSmallIcon});
      this.tbarIconsStyle.Divider = false;
      this.tbarIconsStyle.ImageList = this.imglToolBar;
      this.tbarIconsStyle.Name = "tbarIconsStyle";
      this.tbarIconsStyle.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.OnToolBarButtonClicked);
      // 
      // tbtnLargeIcon
      // 
      resources.ApplyResources(this.tbtnLargeIcon, "tbtnLargeIcon");
      // 
      // tbtnSmallIcon
      // 
      resources.ApplyResources(this.tbtnSmallIcon, "tbtnSmallIcon");
      // 
      // imglToolBar
      // 
      this.imglToolBar.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imglToolBar.ImageStream")));
      this.imglToolBar.Images.SetKeyName(0, "");
      this.imglToolBar.Images.SetKeyName(1, "");
      // 
      // groupBox1
      // 
      resources.ApplyResources(this.groupBox1, "groupBox1");
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.TabStop = false;
      // 
      // tabControl1
      // 
      this.tabControl1.Controls.Add(this.diagramsTab);
      resources.ApplyResources(this.tabControl1, "tabControl1");
      this.tabControl1.Name = "tabControl1";
      this.tabControl1.SelectedIndex = 0;
      // 
      // diagramsTab
      // 
      this.diagramsTab.Controls.Add(this.lvDiagrams);
      resources.ApplyResources(this.diagramsTab, "diagramsTab");
      this.diagramsTab.Name = "diagramsTab";
      // 
      // lvDiagrams
      // 
      this.lvDiagrams.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      resources.ApplyResources(this.lvDiagrams, "lvDiagrams");
      this.lvDiagrams.HideSelection = false;
      this.lvDiagrams.LargeImageList = this.imglLargeIcons;
      this.lvDiagrams.MultiSelect = false;
      this.lvDiagrams.Name = "lvDiagrams";
      this.lvDiagrams.SmallImageList = this.imglSmallIcons;
      this.lvDiagrams.SelectedIndexChanged += new System.EventHandler(this.lvDiagrams_SelectedIndexChanged);
      this.lvDiagrams.DoubleClick += new System.EventHandler(this.lvDiagrams_DoubleClick);
      // 
      // textBox1
      // 
      resources.ApplyResources(this.textBox1, "textBox1");
      this.textBox1.Name = "textBox1";
      this.textBox1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBox1_KeyUp);
      // 
      // label1
      // 
      resources.ApplyResources(this.label1, "label1");
      this.label1.Name = "label1";
      // 
      // AddNewDiagramDlg
      // 
      this.AcceptButton = this.btnOK;
      resources.ApplyResources(this, "$this");
      this.CancelButton = this.btnCancel;
      this.Controls.Add(this.label1);
      this.Controls.Add(this.textBox1);
      this.Controls.Add(this.groupBox1);
      this.Controls.Add(this.tbarIconsStyle);
      this.Controls.Add(this.btnHelp);
      this.Controls.Add(this.btnCancel);
      this.Controls.Add(this.btnOK);
      this.Controls.Add(this.tabControl1);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "AddNewDiagramDlg";
      this.ShowInTaskbar = false;
      this.tabControl1.ResumeLayout(false);
      this.diagramsTab.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();
    }
    #endregion

    /// <summary>
    /// Image indexes follow the image lists: count rises only for a listed action whose icons were
    /// added.
    /// </summary>
    private void CreateImageList()
    {
      int count = 0;
      for (int i = 0; i < TheActionSet.Count; i++)
      {
        IAction objAct = TheActionSet[i];
        // Actions not applicable in this context are left out of the list; applicable ones that
        // cannot run are shown grayed.
        if (objAct.IsApplicable(TheActionContext))
        {
          IActionUIDescriptor objAUI = objAct.GetUIDescriptor(TheActionContext);
          // udpate diagram list
          ListViewItem objListItem = new ListViewItem(objAUI.GetUIResourceText(ActionUIResource.Label));
          objListItem.Tag = objAct;

          // update image list
          Bitmap objBmpSmall = objAUI.GetUIResourceImage(ActionUIResource.SmallImage) as Bitmap;
          Bitmap objBmpLarge = objAUI.GetUIResourceImage(ActionUIResource.LargeImage) as Bitmap;
          // Example: actions A, B, C where B lacks a large image give A image index 0, C index 1,
          // and B no icon.
          if ((objBmpSmall != null) && (objBmpLarge != null))
          {
            objBmpSmall.MakeTransparent(Color.FromArgb(0, 255, 0));
            if (!objAct.CanApply(TheActionContext))
            {
              objBmpSmall = ConvertImageToDisabledStyle(objBmpSmall);
              objBmpLarge = ConvertImageToDisabledStyle(objBmpLarge);
              objListItem.ForeColor = SystemColors.GrayText;
            }

            imglSmallIcons.Images.Add(objBmpSmall);
            imglLargeIcons.Images.Add(objBmpLarge);
            objListItem.ImageIndex = count;
            count++;
          }

          // add to ListView
          lvDiagrams.Items.Add(objListItem);
        }
      }
    }
    /// <summary>
    /// Button 0 switches the list to large icons and button 1 to a plain list; the pushed state is
    /// kept exclusive so only one view button is down.
    /// </summary>
    private void OnToolBarButtonClicked(object sender, ToolBarButtonClickEventArgs e)
    {
      // A click on a button already reporting itself pushed changes nothing.
      if (e.Button.Pushed)
        return;

      for (int i = 0; i < tbarIconsStyle.Buttons.Count; i++)
      {
        tbarIconsStyle.Buttons[i].Pushed = tbarIconsStyle.Buttons[i] == e.Button;
      }

      switch (tbarIconsStyle.Buttons.IndexOf(e.Button))
      {
        case 0:
          lvDiagrams.View = System.Windows.Forms.View.LargeIcon;
          break;
        case 1:
          lvDiagrams.View = System.Windows.Forms.View.List;
          break;
      }
    }
    private void EnableControl_OK()
    {
      btnOK.Enabled = enableOK;
      textBox1.Enabled = true;
    }

    private void DisableControl_OK()
    {
      btnOK.Enabled = false;
      textBox1.Enabled = false;
    }

    /// <summary>
    /// Only items whose action is an ICreateDiagramAction update the state; other items leave OK as
    /// it was, and an empty selection disables both OK and the name box.
    /// </summary>
    private void lvDiagrams_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (tabControl1.SelectedTab == diagramsTab && lvDiagrams.SelectedItems.Count > 0)
      {
        IAction objAct = lvDiagrams.SelectedItems[0].Tag as IAction;
        ICreateDiagramAction objCreateDiagramAction = objAct as ICreateDiagramAction;
        if (objCreateDiagramAction != null)
        {
          if (objAct.CanApply(TheActionContext))
          {
            enableOK = true;
            EnableControl_OK();
          }
          else
          {
            enableOK = false;
            DisableControl_OK();
          }

          // A name is proposed even when the action cannot apply, but OK stays disabled then.
          string strTempName = GetNewElementsName(objCreateDiagramAction.DefaultName);
          textBox1.Text = strTempName;
        }
      }
      else
      {
        DisableControl_OK();
      }
    }

	/// <summary>
	/// Looks only at direct children of the package that are reference collections, comparing each
	/// "$name" with the given text and stopping at the first match.
	/// </summary>
	private bool FindDuplicateInProject(string strName)
	{
		bool bDuplicateName = false;
        EntityEnumeration enumChildren = m_Subject.children();
        while (enumChildren.hasMoreElements())
        {
          object objTemp = enumChildren.next();
          if (objTemp is Elrevia.Together.OpenAPI3.Model.Elements.ReferenceCollection)
          {
			Elrevia.Together.OpenAPI3.Model.Elements.ReferenceCollection rc = (Elrevia.Together.OpenAPI3.Model.Elements.ReferenceCollection)objTemp;
			if( strName == rc.getPropertyValue("$name") )
			{
				bDuplicateName = true;
				break;
			}
		  }
		}
		return bDuplicateName;
	}
	//If "中文测试win32AppEng" exists, then will return "中文测试win32AppEng1"
    private string GetNewElementsName(string strOldName)
    {
      // Example: with "Diagram1" and "Diagram2" in the package, "Diagram" yields "Diagram3"; when
      // every number up to 1000 is taken, "Diagram1000" is returned as it stands.
      int nIndexEnd = 1;
      //Find a new name for the element. The max value of the number is 1000
      while(FindDuplicateInProject(strOldName + nIndexEnd ) == true && (nIndexEnd<1000) )
          nIndexEnd ++;
      return strOldName+nIndexEnd;
    }

    private void btnOK_Click(object sender, EventArgs e)
    {
      ExecuteAction();
    }

    private void ExecuteAction()
    {
      // Cleared first so a rejected name never leaves an earlier action for the caller.
      TheAction = null;
      TheActionResult = null;
      if (ValidDiagramName(textBox1.Text))
      {
        if (tabControl1.SelectedTab == diagramsTab && lvDiagrams.SelectedItems.Count > 0)
        {
          TheAction = lvDiagrams.SelectedItems[0].Tag as IAction;
          TheActionResult = TheActionContext;
        }
        // Target diagram, click point and name go into the context only when an action was picked.
        if (TheAction != null)
          SetActionContextParameters(TheActionResult);
        DialogResult = DialogResult.OK;
        Close();
      }
      else if (FindDuplicateInProject(textBox1.Text) == false)
        {
          // Reached when the name is rejected but no child already has it, for example a blank,
          // leading-space or vetoed name.
          string message = tempErrorMessage3 + textBox1.Text + tempErrorMessage1;
          MessageBox.Show(message, tempErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
        else
        {
          // Reached when the name matches an existing child reference collection of the package.
          string message = tempErrorMessage3 + textBox1.Text + tempErrorMessage4;
          MessageBox.Show(message, tempErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
    }

    /// <summary>
    /// Valid only when the selected item's action creates elements, a package exists, and the name
    /// is non-blank without a leading space; the package then decides using a trial template.
    /// </summary>
    private bool ValidDiagramName(string strNewDiagramName)
    {
      bool bVaildName = false;
      ICreateElementAction objCreateAction =
          lvDiagrams.SelectedItems[0].Tag as ICreateElementAction;
      if (objCreateAction == null ||
            m_Subject == null ||
            strNewDiagramName == null ||
            strNewDiagramName.Trim().Length == 0 ||
            strNewDiagramName.StartsWith(" ") == true )
      {
        return false;
      }
      // Throwaway template carrying only the proposed "$name" for the package to judge.
      ReferenceCollection objChildDiagramTemplate = ModelAccess.getInstance().createReferenceCollectionTemplate();
      Hashtable ht = new Hashtable();
      objChildDiagramTemplate.setObjectPropertyValue("ElementProperties", ht);
      ht["$name"] = strNewDiagramName;
      try
      {
          bVaildName = m_Subject.canCreateChildReferenceCollection(objCreateAction.ElementRegistrationClass, objChildDiagramTemplate);
      }
      catch (VetoException)
      {
        // A veto from the model counts as an invalid name rather than an error.
        bVaildName = false;
      }
      return bVaildName;
    }

    /// <summary>
    /// Writes the target diagram, an optional zero-size "$bounds" at the active view's last click,
    /// and the entered name into the context.
    /// </summary>
    private void SetActionContextParameters(IActionContext a_Context)
    {
      if (TheTargetDiagram != null)
      {
        Hashtable hashtable = new Hashtable();
        hashtable["$diagram"] = TheTargetDiagram;
        // "$bounds" is set only when placement was requested and a diagram view is active;
        // otherwise only "$diagram" is added.
        if (bSetLocation)
        {
          IDiagramView view = DiagramDrawingManagerAccess.Manager.ActiveDiagramView;
          if (view != null)
          {
            Point objPoint = view.LastClick;
            hashtable["$bounds"] = new Rectangle(objPoint.X, objPoint.Y, 0, 0);
          }
        }
        ActionsAccess.ContextCreator.AddContextParameters(a_Context, hashtable);
      }
      // Trailing spaces are dropped from the stored name; leading-space names never get here
      // because validation rejects them.
      string strUserType = textBox1.Text.Trim();
      if ((strUserType == null) || (strUserType.Trim().Length < 1))
        return;
      // The template and its "ElementProperties" table are created on demand, as
      // BaseDiagramAction.GetTemplate does, so "$name" always has a table to go into.
      Entity template = a_Context.Template;
      if (template == null)
      {
        template = ModelAccess.getInstance().createReferenceCollectionTemplate();
        Hashtable temp = new Hashtable();
        temp["$template"] = template;
        ActionsAccess.ContextCreator.AddContextParameters(a_Context, temp);
      }
      Hashtable properties = template.getObjectPropertyValue("ElementProperties") as Hashtable;
      if (properties == null)
      {
        properties = new Hashtable();
        template.setObjectPropertyValue("ElementProperties", properties);
      }
      properties["$name"] = strUserType;
    }

    /// <summary>
    /// Returns a new bitmap of the same size with the image drawn in the system disabled style over
    /// the window color.
    /// </summary>
    private Bitmap ConvertImageToDisabledStyle(Bitmap a_Image)
    {
      Size objSize = a_Image.Size;
      Bitmap objBmpGray = new Bitmap(objSize.Width, a_Image.Size.Height);
      Graphics objGS = Graphics.FromImage(objBmpGray);
      ControlPaint.DrawImageDisabled(objGS, a_Image, 0, 0, SystemColors.Window);
      return objBmpGray;
    }

    /// <summary>
    /// Double-click takes the same path as OK only when the selection enabled it; the name is still
    /// validated there.
    /// </summary>
    private void lvDiagrams_DoubleClick(object sender, EventArgs e)
    {
      if (enableOK) ExecuteAction();
    }

    private void OnHelp()
    {
      IdeService.Instance.ShowHelpTopicFromKeyword("Help.Topic.AddNewItemDialog");
    }

    protected override void OnHelpRequested(HelpEventArgs hevent)
    {
      OnHelp();
      hevent.Handled = true;
    }

    private void btnHelp_Click(object sender, EventArgs e)
    {
      OnHelp();
    }

    /// <summary>
    /// A blank name disables OK; otherwise OK returns to the state the selection set.
    /// </summary>
    private void textBox1_KeyUp(object sender, KeyEventArgs e)
    {
      if ((textBox1.Text.Trim().Length <= 0))
        btnOK.Enabled = false;
      else
        btnOK.Enabled = enableOK;
    }
  }
}
