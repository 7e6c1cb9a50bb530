/*
 * Shows the results of a usage search in an IDE message pane, as a tree with a toolbar. The pane
 * holds one SfuResultSet, whose parameters supply the title, the target elements and which result
 * groups appear. The tree view and the toolbar are built lazily on first access to Content and
 * ToolBar. fillTreeView rebuilds all nodes, grouping result nodes under file nodes through
 * FileTreeBuilder. The Refresh button re-runs the search with the same parameters and swaps in the
 * new results only when the search was not cancelled. Double-clicking a node opens its file at the
 * stored offsets, asking first when the file's timestamp no longer matches the result's.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using com.elrevia.refactoring.service;
using com.elrevia.refactoring.service.sfu;
using com.elrevia.refactoring.service.ui;
using com.elrevia.tg.sci;
using com.elrevia.tg.sci.enums;
using Elrevia.Together.OpenAPI3.IDECore.MessagePane;
using Elrevia.Together.Refactoring.Manager.Util;
using Elrevia.Together.Refactoring.Manager;
using Elrevia.Together.Refactoring.Manager.Sfu;
using Elrevia.Together.Refactoring.Manager.Preview;
using System.Text;
using Logger=com.elrevia.refactoring.api.Logger;
using Elrevia.Together.Refactoring.Plugins.UI.Util;
using Elrevia.Together.Refactoring.Platform.Diagnostic;
using Elrevia.Together.Refactoring.Platform.UI;
using Elrevia.Together.InternalAPI.IDEInterop;

namespace Elrevia.Together.Refactoring.Manager.Sfu
{
  internal class SfuPane : MessagePaneBase
  {
    /// <summary>
    /// Replaced by reload after each refresh that is not cancelled; Title, fillTreeView and
    /// SciProject all read their parameters from it.
    /// </summary>
    private SfuResultSet sfuResultSet;
    private ToolBar toolBar = null;
    private TreeView treeView = null;
    /// <summary>
    /// Root and nodes for the reference results; the two builders below hold the override and
    /// derived results. All three are created in Content and cleared and refilled by
    /// fillTreeViewWithResults.
    /// </summary>
    private AbstractTreeBuilder targetTreeBuilder;
    private AbstractTreeBuilder overrideTreeBuilder;
    private AbstractTreeBuilder derivedTreeBuilder;
    /// <summary>
    /// Indices into the tree view's own ImageList, set by initTreeView; they stay 0 until Content
    /// has built the tree.
    /// </summary>
    private int queryTreeBaseImageIndex;
    private int fileImageIndex;
    private int foundItemImageIndex;
    private ToolBarButton expandAllButton;

    public SfuPane(SfuResultSet resultSet)
      : base()
    {
      sfuResultSet = resultSet;
    }

    /// <summary>
    /// Registers the pane with the message pane manager. A RefactoringException is shown to the
    /// user as an error box, and any other exception is only logged.
    /// </summary>
    public void show()
    {
      try
      {
        MessagePaneManager.Instance.AddPane(
          this,
          PaneType
        );
      }
      catch (RefactoringException exc)
      {
        UiUtils.messageBox(
          exc.getLocalizedMessage(),
          I18n.getInstance().loadString("hierarchy.err.title"),
          com.elrevia.refactoring.service.ui.MessageBox.Type.ERROR
        );
      }
      catch (System.Exception exc)
      {
        Logger.getLogger().severe(new JavaThrowable(exc));
      }
    }

    /**
     * Overridden method.
     * Creates the title of the pane in specific format.
     */
    public override string Title
    {
      // The text is the start pattern, then one pattern per search element, then the end pattern.
      // For two elements A and B the text is start + first(A) + mid(B) + end.
      get
      {
        StringBuilder title = new StringBuilder(
          I18n.getInstance().loadString("sfu.pane.title.pattern.start")
        );

        bool firstElement = true;

        SciElementEnumeration elements = sfuResultSet.getParameters().getElements();
        while (elements.hasMoreElements())
        {
          // Only the first element uses the "first" pattern, so a separator can be placed in the
          // "mid" pattern for every later element.
          string patternKey = (firstElement)
                                ? ("sfu.pane.title.pattern.first")
                                : ("sfu.pane.title.pattern.mid");

          title.Append(
            I18n.getInstance().loadString(
              patternKey,
              getElementName(elements.nextSciElement())
            )
          );
          firstElement = false;
        }

        title.Append(
          I18n.getInstance().loadString("sfu.pane.title.pattern.end")
        );

        return title.ToString();
      }
    }

    /**
     * Gets the name of the specified element.
     */
    private string getElementName(SciElement element)
    {
      return (element.getName());
    }

    public override ToolBar ToolBar
    {
      get 
      {
        // The toolbar is created once and then reused. initToolBar runs right after it and has an
        // empty body.
        if (toolBar == null)
        {
          toolBar = createToolBar();
          initToolBar();
        }

        return toolBar;
      }
    }

    public override void OnClose()
    {
      base.OnClose();
    }

    public override string ToolTip
    {
      get { return null; }
    }
    
    private void initToolBar()
    {
    }

    /// <summary>
    /// Rebuilds the whole tree from sfuResultSet: the targets node, then the references group, then
    /// the override and derived groups when the search options call for them. It needs treeView and
    /// all three builders to exist, so it is only called after Content has built them.
    /// </summary>
    private void fillTreeView()
    {
      // Clearing first lets reload call this again without leaving the old nodes in place.
      treeView.Nodes.Clear();

      //
      // target
      //
      TreeNode targetsNode = new TreeNode(
        I18n.getInstance().loadString("sfu.targets.node")
      );

      targetsNode.ImageIndex = targetsNode.SelectedImageIndex = queryTreeBaseImageIndex;

      //add targets to the tree
      SciElementEnumeration theTargets = sfuResultSet.getParameters().getElements();
      while (theTargets.hasMoreElements())
    {
        SciElement element = theTargets.nextSciElement();
        // A class split over parts is listed once per part, so a class split across files shows
        // one target node per file (a single-parted class has no parts to list).
        if (element is SciClass && !((SciClass) element).isSingleParted())
        {
          SciClassPartEnumeration parts = ((SciClass) element).getParts();
          while (parts.hasMoreElements())
          {
            targetsNode.Nodes.Add(
              new TargetNode(this, parts.nextSciClassPart())
            );
          }
        }
        else
        {
          targetsNode.Nodes.Add(
            new TargetNode(this, element)
          );
        }
      }

      // The targets node is added first, so it always sits at the top, above every result group.
      treeView.Nodes.Add(targetsNode);

      //
      // results of reference searching
      //
      int totalReferences = fillTreeViewWithResults(
        targetTreeBuilder,
        sfuResultSet.getReferenceSearchResults()
      );

      // The group label takes the number of results iterated, which can be higher than the number
      // of nodes shown when duplicate positions were skipped.
      targetTreeBuilder.Root.Text = I18n.getInstance().loadString(
        "sfu.results.node",
        (System.Object)totalReferences
      );

      treeView.Nodes.Add(
        targetTreeBuilder.Root
      );

      //
      // results of overriden methods searching
      //
      SfuParameters searchParams = sfuResultSet.getParameters();
      // The overrides group appears when overriding was requested, or when implementing was
      // requested and a search element is a member whose containing class has kind 3.
      if (
        searchParams.getOptionOverriding()
        ||
        (
         searchParams.getOptionImplementing()
         &&
         anyInterface(searchParams.getElements())
        )
       )
      {
        int totalOverrides = fillTreeViewWithResults(
          overrideTreeBuilder,
          sfuResultSet.getOverridesSearchResults()
        );

        overrideTreeBuilder.Root.Text = I18n.getInstance().loadString(
          "sfu.overrides.node",
          (System.Object)totalOverrides
        );

        treeView.Nodes.Add(
          overrideTreeBuilder.Root
        );
      }

      //
      // results of derived classes searching
      //
      if (
           (
            searchParams.getOptionDerived()
            &&
            (!hasType(searchParams.getElements(), 21))
           )
           ||
           (
            hasType(searchParams.getElements(), 3)
            &&
            searchParams.getOptionImplementing()
           )
         )
      {
          // The derived group appears when the derived option is set and no element has kind 21,
          // or when some element has kind 3 and implementing was requested. getElements is called
          // again for each hasType check because hasType uses up the enumeration it is given.
          int totalDervied = fillTreeViewWithResults(
            derivedTreeBuilder,
            sfuResultSet.getDerivedSearchResults()
          );

          derivedTreeBuilder.Root.Text = I18n.getInstance().loadString(
            "sfu.derived.node",
            (System.Object)totalDervied
          );

          treeView.Nodes.Add(
            derivedTreeBuilder.Root
          );
      }
    }

    /// <summary>
    /// Moves forward through the enumeration until it finds an element of the given kind. It
    /// returns false for an empty enumeration, and the enumeration cannot be reused afterwards.
    /// </summary>
    private static bool hasType(
      SciElementEnumeration elements, 
      int elementsType
    )
    {
      while (elements.hasMoreElements())
      {
        if (elements.nextSciElement().getKind() == elementsType)
        {
          return true;
        }
      }
      return false;
    }

    /// <summary>
    /// True as soon as one element is a SciMember whose containing class reports kind 3. Non-member
    /// elements are skipped, and an empty enumeration gives false.
    /// </summary>
    private static bool anyInterface(
      SciElementEnumeration elements
    )
    {
      while (elements.hasMoreElements())
      {
        SciElement element = elements.nextSciElement();

        if (
          (element is SciMember)
          &&
          ((((SciMember) element).getContainingClass()).getKind() == 3)
        )
        {
          return true;
        }
      }
      return false;
    }

    /// <summary>
    /// Adds one ResultNode per result, except when the same file already holds an equal
    /// text-position entry; the check uses ArrayList.Contains, which compares with Equals. For
    /// example, three results in one file, two of them at equal positions, add two nodes but return
    /// 3.
    /// </summary>
    private int fillTreeViewWithResults(
      AbstractTreeBuilder builder,
      SfuResultIterator builderResults)
    {
      int totalCount = 0;
      Hashtable resultsByFile = new Hashtable();
      builder.Clear();
      
      while (builderResults.hasNext())
      {
        SfuResult resultItem = builderResults.nextResult();
          
        String resultText = resultItem.getText();
        SciFile resultFile = resultItem.getFile();

        // The first result of a file starts that file's position list. Later results of the same
        // file are only compared against this list.
        if (!resultsByFile.ContainsKey(resultFile))
        {
          ArrayList textPosList = new ArrayList();
          textPosList.Add(resultItem.getTextPositions());
          resultsByFile.Add(resultFile, textPosList);
          ResultNode node = new ResultNode(this, resultItem);
          builder.AddNode(node);
        }
        else
        {
          ArrayList textPosList = (ArrayList) resultsByFile[resultFile];
          if (!textPosList.Contains(resultItem.getTextPositions()))
          {
            textPosList.Add(resultItem.getTextPositions());
            ResultNode node = new ResultNode(this, resultItem);
            builder.AddNode(node);
          }
        }
        // The count runs for every result, whether or not it was skipped as a duplicate.
        totalCount++;
      }
      return totalCount;
    }
    
    private ToolBar createToolBar()
    {
      ToolBar toolbar = new ToolBar();
      toolbar.Dock = DockStyle.Left;
      toolbar.Appearance = ToolBarAppearance.Flat;
      // The image list is filled as buttons are added, so each button's ImageIndex is the index of
      // the image added just before it.
      toolbar.Width = 0;

      toolbar.ImageList = new ImageList();
      
      // "Refresh" button
      ToolBarButton refreshButton = new ToolBarButton();
      refreshButton.Style = ToolBarButtonStyle.PushButton;
      toolbar.ImageList.Images.Add(RefactoringImages.Instance.getImage(@"sfu.Refresh.ico"));
      refreshButton.ImageIndex = toolbar.ImageList.Images.Count - 1;
      refreshButton.ToolTipText = I18n.getInstance().loadString("sfu.tooltip.refresh");
      // Each button's Tag holds its action. ButtonAction's click handler, attached below, reads
      // the Tag to find which delegate to run.
      refreshButton.Tag = new ButtonAction(new ButtonAction.DoDelegate(reload));
      toolbar.Buttons.Add(refreshButton);

      // "Expand all" button
      ToolBarButton expandAllButton = new ToolBarButton();
      expandAllButton.Style = ToolBarButtonStyle.PushButton;
      toolbar.ImageList.Images.Add(RefactoringImages.Instance.getImage(@"sfu.ExpandAll.ico"));
      expandAllButton.ImageIndex = toolbar.ImageList.Images.Count - 1;
      expandAllButton.ToolTipText = I18n.getInstance().loadString("sfu.tooltip.expandAll");
      expandAllButton.Tag = new ButtonAction(new ButtonAction.DoDelegate(expandAll));
      toolbar.Buttons.Add(expandAllButton);

      // "Collapse all" button
      ToolBarButton collapseAllButton = new ToolBarButton();
      collapseAllButton.Style = ToolBarButtonStyle.PushButton;
      toolbar.ImageList.Images.Add(RefactoringImages.Instance.getImage(@"sfu.CollapseAll.ico"));
      collapseAllButton.ImageIndex = toolbar.ImageList.Images.Count - 1;
      collapseAllButton.ToolTipText = I18n.getInstance().loadString("sfu.tooltip.collapseAll");
      collapseAllButton.Tag = new ButtonAction(new ButtonAction.DoDelegate(collapseAll));
      toolbar.Buttons.Add(collapseAllButton);

      // A single handler on the toolbar serves all three buttons.
      ButtonAction.addClickHandler(toolbar);

      return toolbar;
    }

    /// <summary>
    /// The source model is synchronized before the search so that the new results match the current
    /// file contents.
    /// </summary>
    private void reload()
    {
      SciModelAccess.getModel().SynchronizeSource();
      ProgressIndicator progress = UiFactoryAccess.getFactory().createProgressIndicator(
        "Searching"
      );

      SfuResultSet newResults = SfuEngine.getInstance().search(
        sfuResultSet.getParameters(),
        progress
      );

      // When the search is cancelled, the old result set and the tree are left as they were.
      if (!newResults.isCancelled())
      {
        sfuResultSet = newResults;

        fillTreeView();

        // expand again
        treeView.ExpandAll();
      }
    }

    private void expandAll()
    {
      treeView.ExpandAll();
    }
    private void collapseAll()
    {
      treeView.CollapseAll();
    }

    /// <summary>
    /// The first call builds the tree view, its image list and the three builders, then fills and
    /// expands it. Later calls return the same control.
    /// </summary>
    public override Control Content
    {
      get 
      {
        if (treeView == null)
        {
          treeView = new TreeView();
          treeView.Dock = DockStyle.Fill;
          // Must come before createTreeBuilder, because each builder's root takes
          // queryTreeBaseImageIndex, which initTreeView sets.
          initTreeView();

          targetTreeBuilder = createTreeBuilder();
          overrideTreeBuilder = createTreeBuilder();
          derivedTreeBuilder = createTreeBuilder();
          treeView.DoubleClick += new EventHandler(this.treeView_DoubleClick);
          // Runs after the builders exist, because fillTreeView writes into their roots.
          fillTreeView();
          treeView.ExpandAll();
        }

        return treeView;
      }
    }

    /// <summary>
    /// Each builder gets a fresh root that carries the pane title for now; fillTreeView replaces
    /// the text with a count label.
    /// </summary>
    private AbstractTreeBuilder createTreeBuilder()
    {
      TreeNode root = new TreeNode();
      root.Text = Title;
      root.ImageIndex = root.SelectedImageIndex = queryTreeBaseImageIndex;
      return new FileTreeBuilder(
        this, root
      );
    }


    private void initTreeView()
    {
      treeView.ImageList = new ImageList();

      // The shared refactoring images are copied first, so that element images from
      // RefactoringImages keep the same indices in this tree's list.
      foreach (Image img in RefactoringImages.Instance.ImageList.Images )
      {
        treeView.ImageList.Images.Add(img);
      }

      // Each lookup appends a new image. If the shared list held 40 images, these three would get
      // indices 40, 41 and 42.
      foundItemImageIndex = getImageIndex("sfu.found_item.ico");
      queryTreeBaseImageIndex = getImageIndex("sfu.FindUsages.ico");
      fileImageIndex = getImageIndex(PreviewImages.Instance.PreviewFile);
    }

    private int getImageIndex(String iconName)
    {
      return getImageIndex(RefactoringImages.Instance.getImage(iconName));
    }

    /// <summary>
    /// Appends the image and returns its position as the last entry. Nothing is reused, so calling
    /// this twice adds the image twice.
    /// </summary>
    private int getImageIndex(Image image)
    {
      treeView.ImageList.Images.Add(
        image
      );
      return treeView.ImageList.Images.Count - 1;
    }

    /// <summary>
    /// The node's Tag decides the target: a search result opens at its stored positions, and a
    /// target element or class part opens at its start offset. Target nodes also have their text
    /// refreshed after the source is synchronized.
    /// </summary>
    private void treeView_DoubleClick (object sender, EventArgs e)
    {
      TreeNode node = treeView.SelectedNode;
      if (node != null) 
      {
        object tag = node.Tag;
        SciFile goToFile = null;
        int goToStart = 0, goToEnd = 0;
        long noReloadTimeStamp = 0;

        if (tag is SfuResult)
        {
          SfuResult res = (SfuResult) tag;
          goToFile = res.getFile();
          SciTextPositions positions = res.getPositions();
          if (positions != null)
          {
            goToStart = positions.getStartOffset();
            goToEnd = positions.getEndOffset();
          }
          // The result's timestamp is compared with the file's current one below, to warn when the
          // file changed after the search.
          noReloadTimeStamp = res.getTimeStamp();
        }
        else if (tag is SciElement)
        {
          SciModelAccess.getModel().SynchronizeSource();
            
          SciElement element = (SciElement) tag;
          node.Text = TargetNode.getElementText(element);
          if (!element.isDeleted())
          {
            goToFile = element.getContainingFile();
            goToEnd = goToStart = element.getPositions().getStartOffset();
            // -1 marks a target node, which opens without the timestamp check because its offsets
            // were just re-read after synchronizing.
            noReloadTimeStamp = -1;
          }
        }
        else if (tag is SciClassPart)
        {
          SciModelAccess.getModel().SynchronizeSource();

          SciClassPart element = (SciClassPart) tag;
          node.Text = TargetNode.getElementText(element);

          if (!element.isDeleted())
          {
            goToFile = element.getContainingFile();
            goToEnd = goToStart = element.getPositions().getStartOffset();
            noReloadTimeStamp = -1;
          }
        }

        if (goToFile != null)
        {
          try
          {
            // A result opens straight away only when its file is unchanged. Otherwise a warning
            // lists the change, and the file opens only if ProblemDialog.ShowProblems returns
            // true.
            if (
              (noReloadTimeStamp == -1)
              ||
              goToFile.getTimeStamp() == noReloadTimeStamp
            )
            {
              this.openFile(
                goToFile,
                goToStart,
                goToEnd
              );
            }
            else
            {
              ProblemList problems = new ProblemList();
              problems.add(
                new Problem(
                  Problem.Severity.WARNING,
                  I18n.getInstance().loadString("sfu.file.changed.brief"),
                  I18n.getInstance().loadString("sfu.file.changed.full", goToFile.getName())
                )
              );

              if (ProblemDialog.ShowProblems(problems, null, false))
              {
                this.openFile(
                  goToFile,
                  goToStart,
                  goToEnd
                );
              }
            }
          }
          catch (System.Exception exc)
          {
            Logger.getLogger().severe(new JavaThrowable(exc));
          }
        }
      }
    }

    private void openFile(SciFile goToFile, int goToStart, int goToEnd)
    {
      Util.Util.Open(goToFile, goToStart, goToEnd);
    }

    /// <summary>
    /// Takes the project of the first search element, or null when there are no elements.
    /// </summary>
    protected override SciProject SciProject
    {
      get
      {
        SciElementEnumeration elements = sfuResultSet.getParameters().getElements();
        if (elements != null && elements.hasMoreElements())
        {
          return elements.nextSciElement().getProject();
        }
        else
        {
          return null;
        }
      }
    }

    /// <summary>
    /// Uses the full type name, so every pane of this type shares the same prefix.
    /// </summary>
    protected override String IdPrefix
    {
      get
      {
        return this.GetType().FullName;
      }
    }

    protected override IMessagePaneType PaneType
    {
      get
      {
        return SfuPaneType.Instance;
      }
    }

    /// <summary>
    /// Gives the nested tree builders access to the pane, so they can read its image indices.
    /// </summary>
    private abstract class BaseTreeBuilder : AbstractTreeBuilder
    {
      SfuPane pane;

      protected BaseTreeBuilder(SfuPane sfuPane, TreeNode root) 
        : base(root)
      {
        this.pane = sfuPane;
      }

      protected SfuPane Pane
      {
        get { return this.pane; }
      }
    }

    private class FileTreeBuilder : BaseTreeBuilder
    {
      public FileTreeBuilder(SfuPane pane, TreeNode root) 
        : base(pane, root)
      {
      }

      /// <summary>
      /// Result nodes are grouped by the qualified name of their file. A result with no file, or a
      /// file with no name, falls under FakeNodeKey; a node with no Tag gets null.
      /// </summary>
      protected override Object GetParentKey(TreeNode node) 
      {
        SfuResult reference = (SfuResult)node.Tag;
        if (reference == null) return null;
        SciFile file = reference.getFile();
        if (file != null) {
          string name = file.getQualifiedName();
          if (name != null) return name;
        }
        return FakeNodeKey;
      }

      /// <summary>
      /// Creates the file node that groups results, with the file icon. When the result or its file
      /// is missing it returns FakeNode, matching the FakeNodeKey case of GetParentKey.
      /// </summary>
      protected override TreeNode CreateParent(TreeNode node) {
        SfuResult reference = (SfuResult)node.Tag;
        if (reference != null) {
          SciFile file = reference.getFile();
          if (file != null) {
            TreeNode parentNode = new TreeNode(
              file.getQualifiedName()
            );
            parentNode.ImageIndex = parentNode.SelectedImageIndex = Pane.fileImageIndex;
            return parentNode;
          }
        }
        return FakeNode;
      }
    }

    /// <summary>
    /// Holds the owning pane so that node constructors can read its image indices.
    /// </summary>
    private class BaseNode: TreeNode
    {
      SfuPane pane;
      public BaseNode(SfuPane pane) {
        this.pane = pane;
      }
      protected SfuPane Pane {
        get { return pane; }
      }
    }

    private class ResultNode : BaseNode 
    {
      public ResultNode (SfuPane pane, SfuResult result) 
        : base(pane)
      {
        this.Text = result.getText();
        // The SfuResult is kept in Tag because the double-click handler reads the file, positions
        // and timestamp from it.
        this.Tag = result;
        this.ImageIndex = this.SelectedImageIndex = Pane.foundItemImageIndex;
      }
    }

    private class TargetNode : BaseNode
    {
      public TargetNode(SfuPane pane, SciElement element)
        : base(pane)
      {
        this.Tag = element;
        this.Text = getElementText(element);

        this.ImageIndex = this.SelectedImageIndex = RefactoringImages.Instance.getElementImageIndex(element);
      }

      /// <summary>
      /// A class part shows the icon of its class and keeps the part in Tag, so the double-click
      /// handler opens that part's own file.
      /// </summary>
      public TargetNode(SfuPane pane, SciClassPart part)
        : base(pane)
      {
        this.Tag = part;
        this.Text = getElementText(part);

        this.ImageIndex = this.SelectedImageIndex = RefactoringImages.Instance.getElementImageIndex(
          part.getCorrespondingClass()
        );
      }


      /// <summary>
      /// Gives the class name followed by the part's file name in parentheses, for example
      /// Foo(Foo.Part1.cs).
      /// </summary>
      internal static String getElementText(SciClassPart element)
      {
        SciClass containingClass = element.getCorrespondingClass();
        StringBuilder targetDescr = new StringBuilder(containingClass.getName());
        targetDescr.Append('(').Append(element.getContainingFile().getName()).Append(')');
        return targetDescr.ToString();
      }


      /// <summary>
      /// Functions get their parameter declarations in parentheses; any other element gives only
      /// its name. For example, foo with parameters "int a" and "string b" gives foo(int a, string
      /// b), and with no parameters foo().
      /// </summary>
      internal static String getElementText(SciElement element)
      {
        StringBuilder targetText = new StringBuilder(element.getName());

        if (element is SciFunction)
        {
          SciFunction fun = (SciFunction) element;
          targetText.Append('(');
          SciParameterEnumeration parameter = fun.getParameterList().parameters();
          if (parameter.hasMoreElements())
          {
            targetText.Append(parameter.nextSciParameter().getDeclarationText());
            while (parameter.hasMoreElements())
              targetText.Append(", ").Append(parameter.nextSciParameter().getDeclarationText());
          }
          targetText.Append(')');
        }
        return targetText.ToString();
      }
    }
  }
}
