/*
 * Supplies the root nodes of the element tree: one node per non-deleted top-level model entity
 * that passes the visibility and project rules, followed by a References node when references are
 * shown and at least one root exists. An optional anchor element fixes a current project, after
 * which other projects appear only if the current project's SCI dependencies include them. Hooks
 * run after root removal and addition, taking the References node away when no projects remain and
 * restoring it when one is added.
 */
using System.Collections;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

using Elrevia.Together.InternalAPI.UI.Trees;
using Elrevia.Together.OpenAPI3.ModelView;
using Elrevia.Together.OpenAPI3.Model.Elements;
using static Elrevia.Together.OpenAPI3.IDECore.IdeCoreAccess;
using Elrevia.Together.OpenAPI3.Model.Utils;
using static Elrevia.Together.OpenAPI3.Resources.ResourcesAccess;
using Elrevia.Together.OpenAPI3.Model.Enums;
using System.Collections.Generic;

	//******************************************************************************
	//******************************************************************************
	//
	//  RootElementTreeModel
	//
	//******************************************************************************

  
  internal class RootElementTreeModel : ElementTreeModel {
    private bool showReferenceDlls = false;
    /// <summary>
    /// Null means no anchor was given or it has no project, and then every project passes the
    /// dependency check.
    /// </summary>
    private Entity currentProject = null;


    public RootElementTreeModel() : base() { }

    public RootElementTreeModel(bool showReferencedDlls, Element anchor) {
      this.SetShowReferences(showReferencedDlls);
      this.SetAnchor(anchor);
    }
    
    public override IIdCollection GetRootElementIds() {
      Elrevia.Together.OpenAPI3.Model.Enums.IdCollection rootIds = new Elrevia.Together.OpenAPI3.Model.Enums.IdCollection();

      if (ModelAccess.getInstance() != null) {
        EntityEnumeration modelElements = ModelAccess.getInstance().childEntities();
        while (modelElements.hasMoreElements()) {
          Entity entity = modelElements.next();
          if ((!entity.isDeleted()) && (this.CanCreateRootNodeForElement(entity))) {
            rootIds.Add(entity.getUniqueName().getID());
          }
        }
      }
      return rootIds;
    }


    /// <summary>
    /// Each ID is resolved again and deleted elements are skipped; the References node is appended
    /// last and only when at least one root node was created.
    /// </summary>
    internal override ICollection GetRootElementNodes() {
      ArrayList result = new ArrayList();

      foreach (int modelElementId in this.GetRootElementIds()) {
        Element modelElement = ModelAccess.getInstance().findElement(modelElementId);
        if ((modelElement != null) && (!modelElement.isDeleted())) {
          ElementTreeNode tempNode = this.InternalCreateNode(modelElement);
          result.Add(tempNode);
        }
      }

      if (result.Count > 0 && this.showReferenceDlls) {
        result.Add(new ReferencesNode(this.Tree));
      }

      return result;
    }

    /// <summary>
    /// Needs a visible element with an entity. Non-project entities are always accepted; a Project
    /// entity only when the project found from it has no "$libraryImport" value and is the current
    /// project or one of its dependencies.
    /// </summary>
    internal override bool CanCreateRootNodeForElement(Element element)
    {
      bool ret = false;
      if (element != null && this.IsElementVisible(element))
      {
        Entity entity = ModelSearchHelper.GetEntity(element);
        if (entity != null)
        {
          Entity project = ModelSearchHelper.FindParentByMetaclass(entity, "Project", true);
          if ("Project" == entity.getUniqueName().getMetaclass())
          {
            ret = (project.getPropertyValue("$libraryImport") == null) && this.IsDependency(project);
          }
          else
          {
            ret = true;
          }
        }
      }
      return ret;
    }

    private Entity GetProject(Element elem) {
      Entity project = null;

      Entity entity = ModelSearchHelper.GetEntity(elem);
      if (entity != null) {
        project = ModelSearchHelper.FindParentByMetaclass(entity, "Project", true);
      }
      return project;

    }

    /// <summary>
    /// True only when both entities resolve to SCI projects and the test project appears, by
    /// reference, among the items GetDependencies returns for the first.
    /// </summary>
    private bool HasDependencyRelation(Entity model, Entity testModel)     
    {
      bool result = false;
      Elrevia.SCI.SciProject scimodel = Elrevia.Together.OpenAPI3.SCI.SciHelperAccess.SciHelper.FindSciProject(model);
      Elrevia.SCI.SciProject scitestmodel = Elrevia.Together.OpenAPI3.SCI.SciHelperAccess.SciHelper.FindSciProject(testModel);

      if ((scimodel != null) && (scitestmodel != null))
      {

        foreach (object item in Elrevia.SCI.SciModelAccess.Model.GetDependencies(scimodel))
        {
          Elrevia.SCI.SciProject dependency = item as Elrevia.SCI.SciProject;
          if (scitestmodel == dependency)
          {
            result = true;
            break;
          }
        }
      }
      return result;
    }

    /// <summary>
    /// With the anchor in project A, A itself passes, and project B passes only if A's dependencies
    /// include B.
    /// </summary>
    private bool IsDependency(Entity element) {
      bool result = false;

      if (this.currentProject == null || this.currentProject == element) {
        result = true;
      }
      else {
        result = this.HasDependencyRelation(this.currentProject, element);
      }
      return result;
    }

    internal void SetAnchor(Element modelElement)
    {
      if (modelElement != null)
      {
        this.currentProject = this.GetProject(modelElement);
      }
    }

    #region properties

    internal bool GetShowReferences() {
      return this.showReferenceDlls;
    }

    internal void SetShowReferences(bool value) {
      this.showReferenceDlls = value;
    }
    #endregion

    /// <summary>
    /// Removal happens regardless of the show-references setting once the supported group holds no
    /// projects.
    /// </summary>
    protected override void afterRootElementRemoved(int elementId) {
      int cnt = ProjectManager.SupportedGroup.ProjectCount;
      if (cnt == 0) {
        ElementTreeNode refNode = this.FindReferencesNode();
        if (refNode != null) {
          refNode.Remove();
        }
      }
    }

    /// <summary>
    /// The FindReferencesNode check keeps a second References node from being added.
    /// </summary>
    protected override void afterRootElementAdded(int elementId) {
      int cnt = ProjectManager.SupportedGroup.ProjectCount;
      if (cnt > 0 && this.showReferenceDlls) {
        ElementTreeNode refNode = this.FindReferencesNode();
        if (refNode == null) {
          this.InternalAddNode(this.Tree.Nodes, new ReferencesNode(this.Tree));
        }
      }
    }

    #region child classes

    /// <summary>
    /// Fake nodes to simulate subnodes for dlls.
    /// </summary>
    private class ReferencesNode : ElementTreeNode {
      /// <summary>
      /// Wraps the model instance itself as the element, so its ElementId is the model's ID; text
      /// and image come from core resources under the reference node kind.
      /// </summary>
      public ReferencesNode(ElementTreeView tree) : base(ModelAccess.getInstance(), tree, new ReferencesContentProvider(), NodeKind.ReferenceNodeKind) { }

      private class ReferencesContentProvider : INodeRenderer {
        public string GetNodeText(IModelTreeNode node) {
          return ResManager.CoreResourceProvider().GetString("text_references");
        }

        public Bitmap GetNodeImage(IModelTreeNode node) {
          return ResManager.CoreResourceProvider().GetBitmap("tb_references16");
        }
      }

    }

    #endregion child classes
  }
