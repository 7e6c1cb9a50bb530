/*
 * Shows the inheritance tree of a class from a refactoring context in an IDE message pane, with
 * toggle buttons that switch between its descendants and its ancestors. show gets a searcher for
 * the context, picks ancestors mode when the target is an interface, and registers the pane. The
 * pane host then reads Title, ToolBar and Content, which build the toolbar and the tree the first
 * time they are read. Changing the mode rebuilds the tree from the same searcher and updates the
 * toggles. Double-clicking a node selects that class in the IDE.
 */
using System;
using System.Windows.Forms;
using com.elrevia.refactoring.api;
using com.elrevia.refactoring.service.inheritance;
using com.elrevia.tg.sci;
using UiUtilx = com.elrevia.refactoring.service.ui.UiUtils;
using I18n = com.elrevia.refactoring.service.I18n;
using UI = Elrevia.Together.OpenAPI3.IDECore.MessagePane;
using Elrevia.Together.Refactoring.Platform.UI;
using Elrevia.Together.Refactoring.Manager.Util;
using Elrevia.Together.Refactoring.Platform.Diagnostic;

namespace Elrevia.Together.Refactoring.Manager.Hierarchy {
  internal class HierarchyViewer : MessagePaneBase {
    /// <summary>
    /// Loaded once when the viewer is created, and returned by ObjName and ObjQName in place of the
    /// name of a deleted class.
    /// </summary>
    private string strDeleted = I18n.getInstance().loadString("deleted.text");

    /// <summary>
    /// Source of the searcher. Its first selected object also sets the project that this pane
    /// follows.
    /// </summary>
    private RefactoringInvocationContext ctx;
    /// <summary>
    /// Set only in show. Title and InitTree use it, so they need show to have succeeded first.
    /// </summary>
    private com.elrevia.refactoring.service.inheritance.InheritanceSearcher searcher;

    private ToolBar tbar;
    private TreeView tv;
    /// <summary>
    /// Starts as Descendants. show may change it to Ancestors, and after that only ShowMode changes
    /// it.
    /// </summary>
    private Mode currentMode;
		
    public HierarchyViewer(RefactoringInvocationContext context) {
      ctx= context;
      currentMode= Mode.Descendants;
    }

    /// <summary>
    /// AddPane is the last step, so the pane is registered only if the searcher was obtained
    /// without error. A RefactoringException is shown in an error message box, and any other
    /// exception goes to the logger as severe.
    /// </summary>
    public void show() {
      try {
        searcher= InheritanceSearcherManager.getInstance().getDescendantsSearcher(ctx);
        // An interface opens on its ancestors. Every other kind keeps the Descendants default set
        // in the constructor.
        if (searcher.getTargetClass().getKind() == com.elrevia.tg.sci.SciElementKind.INTERFACE) {
          currentMode= Mode.Ancestors;
        }

        UI.MessagePaneManager.Instance.AddPane(this, PaneType);
      }
      catch (com.elrevia.refactoring.service.RefactoringException e) {
        UiUtilx.messageBox(e.getLocalizedMessage(),
          I18n.getInstance().loadString("hierarchy.err.title"),
          com.elrevia.refactoring.service.ui.MessageBox.Type.ERROR);
      }
      catch (System.Exception ex) {
        // Cannot do much, show the exception
        com.elrevia.refactoring.api.Logger.getLogger().severe(new JavaThrowable(ex));
      }
    }

    #region Implementation of MessagePaneBase
    /// <summary>
    /// Uses ObjName, so a deleted target still gives a title. For example, a target class Foo gives
    /// "Hierarchy for Foo".
    /// </summary>
    public override string Title {
      get {
        return String.Format("Hierarchy for {0}", ObjName(searcher.getTargetClass()));
      }
    }


    public override string ToolTip {
      get {
        return null;
      }
    }

    /// <summary>
    /// Built once. The toggle states match the mode that was current when the toolbar was first
    /// requested.
    /// </summary>
    public override ToolBar ToolBar {
      get {
        if (tbar == null) {
          tbar= CreateToolBar();
          UpdateButtonState();
        }
        return tbar;
      }
    }

    /// <summary>
    /// Built once. The tree shows whichever mode is current at the first read, so the choice made
    /// in show applies.
    /// </summary>
    public override Control Content { 
      get {
        if (tv == null) {
          tv= new TreeView();
          tv.Dock= DockStyle.Fill;
          tv.ImageList= RefactoringImages.Instance.ImageList;
          tv.DoubleClick += new EventHandler(tree_DoubleClick);

          InitTree();
          tv.ExpandAll();
        }
        return tv;
      }
    }

    /// <summary>
    /// The base implementation removes this pane's notification subscription, so that step still
    /// happens here.
    /// </summary>
    public override void OnClose() {
      base.OnClose();
    }

    protected override string IdPrefix {
      get {
        return this.GetType().FullName;
      }
    }

    protected override UI.IMessagePaneType PaneType {
      get {
        return HierarchyPaneType.Instance;
      }
    }

    /// <summary>
    /// Null when the context has no selected objects. In that case the base class never matches a
    /// removed project to this pane.
    /// </summary>
    protected override SciProject SciProject {
      get {
        // Only the first is considered
        if (ctx.getSciObjects() != null && ctx.getSciObjects().Length > 0) {
          return ctx.getSciObjects()[0].getProject();
        }
        return null;
      }
    }
    #endregion

    /// <summary>
    /// Builds its whole subtree in the constructor, one node for each inheritance node. Tag holds
    /// the SciClass that the double-click handler reads.
    /// </summary>
    private class SciNode : System.Windows.Forms.TreeNode {
      private string strName;
      private string strQname;

      public SciNode(InheritanceNode inhNode) {
        SciClass sClass= inhNode.getSciClass();
        strName= sClass.getName();
        strQname= sClass.getQualifiedName();

        Text= strName;
        Tag= sClass;
        
        // Image has the same index for collapsed and expanded node
        ImageIndex= SelectedImageIndex= RefactoringImages.Instance.getElementImageIndex(sClass);
        
        // Create child nodes
        InheritanceNodeIterator it= inhNode.getChildNodes();
        // Each child builds its own children in turn, so the recursion is as deep as the
        // hierarchy.
        while (it.hasNext()) {
          Nodes.Add(new SciNode(it.nextNode()));
        }
      }
    }

    private enum Mode {
      Ancestors,
      Descendants,
    }

    #region ToolBar handling
    private void DoShowAncestors() {
      ShowMode(Mode.Ancestors);
    }

    private void DoShowDescendants() {
      ShowMode(Mode.Descendants);
    }

    /// <summary>
    /// Choosing the mode already shown does nothing. Any other choice needs tv to exist, which
    /// means Content must have been read first.
    /// </summary>
    private void ShowMode(Mode mode) {
      if (currentMode != mode) {
        currentMode = mode;
        InitTree();
        tv.ExpandAll();
        UpdateButtonState();
      }
    }

    /// <summary>
    /// Exactly one of the two toggles is pushed at a time. Both buttons must already exist, and
    /// CreateToolBar makes them.
    /// </summary>
    private void UpdateButtonState() {
      descendantsButton.Pushed= (currentMode == Mode.Descendants);
      ancestorsButton.Pushed= (currentMode == Mode.Ancestors);
    }

    #endregion

    #region Tree handling
    /// <summary>
    /// Clears the tree and then adds a single root built from the searcher for the current mode. A
    /// null root leaves the tree empty. After a RefactoringException, an error box is shown and the
    /// tree stays empty.
    /// </summary>
    private void InitTree() {
      try {
        tv.Nodes.Clear();
        
        if (currentMode == Mode.Descendants) {
          com.elrevia.refactoring.service.inheritance.InheritanceNode rootNode = searcher.getDescendantsTree(searcher.getTargetClass() );
          if (rootNode != null) {
            tv.Nodes.Add(new SciNode(rootNode));
          }
        }
        else if (currentMode == Mode.Ancestors) {
          com.elrevia.refactoring.service.inheritance.InheritanceNode rootNode = searcher.getAncestorsTree(searcher.getTargetClass() );
          if (rootNode != null) {
            tv.Nodes.Add(new SciNode(rootNode));
          }
        }
      }
      catch (com.elrevia.refactoring.service.RefactoringException e) {
        UiUtilx.messageBox(e.getLocalizedMessage(),
          I18n.getInstance().loadString("hierarchy.err.cant.show.hier"),
          com.elrevia.refactoring.service.ui.MessageBox.Type.ERROR);
      }
    }

    #region Helpers to display deleted objects and interfaces
    /// <summary>
    /// A deleted class gives the shared deleted text instead of its name. The cast to SciElement
    /// supplies both the deletion check and the name.
    /// </summary>
    private string ObjName(SciClass sClass) {
      if (!((SciElement)sClass).isDeleted()) {
        return ((SciElement)sClass).getName();
      }
      else {
        // Should not happen unless the user has removed the element
        return strDeleted;
      }
    }

    private string ObjQName(SciClass sClass) {
      if (!((SciElement)sClass).isDeleted()) {
        return ((SciElement)sClass).getQualifiedName();
      }
      else {
        // Should not happen unless the user has removed the element
        return strDeleted;
      }
    }
    #endregion 

    #region Actions
    /// <summary>
    /// Does nothing when no node is selected. A node with no class, or with a deleted element or
    /// scope, gets an error box. Any other class is selected in the IDE at its start offset, with
    /// the same offset used for start and end. Exceptions go to the logger as severe.
    /// </summary>
    private void tree_DoubleClick(object sender, EventArgs e) {
      if (tv.SelectedNode == null) {
        return;
      }
      SciClass sClass= tv.SelectedNode.Tag as SciClass;

      try {
        // Cannot navigate to deleted classes or those without position
        if (sClass == null || ((SciElement)sClass).isDeleted() || ((SciScope)sClass).isDeleted()) {
          MessageBox.Show(null, I18n.getInstance().loadString("err.deleted.message"),
          I18n.getInstance().loadString("err.deleted.title"),
            MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }
        else {
          SciTextPositions positions = ((SciObject)sClass).getPositions();
          int offset= positions.getStartOffset();
          Elrevia.Together.InternalAPI.IDEInterop.IdeService.Instance.SelectElement(sClass, offset, offset);
        }
      }
      catch (System.Exception ex) {
        com.elrevia.refactoring.api.Logger.getLogger().severe(new JavaThrowable(ex));
      }
    }

    #endregion

    #endregion

    #region ToolBar creation

    /// <summary>
    /// Each button's icon is added to the toolbar's own ImageList, and its index is Count - 1 taken
    /// just after the add: 0 for ancestors and 1 for descendants. Each button's Tag holds a
    /// ButtonAction with its handler and the state update, and one click handler for the whole
    /// toolbar reads these actions.
    /// </summary>
    private ToolBar CreateToolBar() {
      // Set some properties.
      ToolBar toolBar1 = new ToolBar();
      toolBar1.Dock = DockStyle.Left;;
      toolBar1.Appearance= ToolBarAppearance.Flat;
      toolBar1.Width = 0;
      toolBar1.ImageList = new ImageList();

      // The first toolbar button.
      ancestorsButton = new ToolBarButton();
      toolBar1.Buttons.Add(ancestorsButton);
      toolBar1.ImageList.Images.Add(RefactoringImages.Instance.getImage("Hierarchy_Anc.ico") );
      ancestorsButton.ImageIndex = toolBar1.ImageList.Images.Count -1;
      ancestorsButton.ToolTipText =
        I18n.getInstance().loadString("hierarchy.tooltip.show.ancestors");
      ancestorsButton.Style = ToolBarButtonStyle.ToggleButton;
      ancestorsButton.Tag = new ButtonAction(new ButtonAction.DoDelegate(DoShowAncestors), null, new ButtonAction.UpdateDelegate(UpdateButtonState));

      // The second toolbar button.
      descendantsButton = new ToolBarButton();
      toolBar1.Buttons.Add(descendantsButton);
      toolBar1.ImageList.Images.Add(RefactoringImages.Instance.getImage("Hierarchy_Desc.ico") );
      descendantsButton.ImageIndex = toolBar1.ImageList.Images.Count -1;
      descendantsButton.ToolTipText =
        I18n.getInstance().loadString("hierarchy.tooltip.show.descendants");
      descendantsButton.Style = ToolBarButtonStyle.ToggleButton;
      descendantsButton.Tag = new ButtonAction(new ButtonAction.DoDelegate(DoShowDescendants), null, new ButtonAction.UpdateDelegate(UpdateButtonState));

      // Add a handler to the toolbar, all use the same handler
      ButtonAction.addClickHandler(toolBar1);

      UpdateButtonState();
      return toolBar1;
    }

    /// <summary>
    /// Stay null until the ToolBar getter calls CreateToolBar.
    /// </summary>
    private ToolBarButton descendantsButton;
    private ToolBarButton ancestorsButton;
    #endregion
  }
}
