/*
 * Keeps the set of selected element IDs for an ElementTreeView in step with the view's
 * SelectedNodes list, and after every change raises the view's selection-changed notification with
 * the current IDs. Adding a selection finds the node for an ID through InternalGetNode, which asks
 * the tree model first and otherwise builds the element's ancestor ID path from the model and
 * walks the tree down from a root node, loading children on demand. In a single-select view every
 * add replaces the current selection.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using Elrevia.Together.OpenAPI3.Model;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.InternalAPI.UI.Trees;
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.OpenAPI3.ModelView;
using InternalIdCollection = Elrevia.Together.InternalAPI.Util.Hashset;
using IIdCollection = Elrevia.Together.OpenAPI3.Model.Enums.IIdCollection;
using IIdEnumerator = Elrevia.Together.OpenAPI3.Model.Enums.IIdEnumerator;
using System.Collections.Generic;

	//******************************************************************************
	//******************************************************************************
	//
	//  ModelTreeSelection
	//
	//******************************************************************************
 

  internal class ModelTreeSelection : IModelTreeSelection {
    /// <summary>
    /// The ID set backs SelectedElementIds, SelectedCount and IsSelected; the node list on the tree
    /// is updated separately by each mutator.
    /// </summary>
    private InternalIdCollection selectedElementIds = new InternalIdCollection();
    private ElementTreeView tree;




    public ModelTreeSelection(ElementTreeView tree) {
      this.tree = tree;
    }

#region IModelTreeSelection members

    public IIdCollection SelectedElementIds {
      get {
        return new Elrevia.Together.OpenAPI3.Model.Enums.IdCollection(selectedElementIds);

      }
    }

    public int SelectedCount {
      get { return this.selectedElementIds.Count; }

    }

    public bool IsSelected(int elementId) {
      return this.selectedElementIds.Contains(elementId);
    }

    public void ClearSelection() {
      selectedElementIds.Clear();
      tree.SelectedNodes = new ArrayList();
      tree.notifyOnSelectionChanged(new Elrevia.Together.OpenAPI3.Model.Enums.IdCollection(selectedElementIds));
    }

    /// <summary>
    /// In a single-select view this delegates to SetSelection, so the new ID replaces the old one
    /// instead of joining it.
    /// </summary>
    public void AddSelection(int elementId) {
      if (!this.GetTreeView().MultiSelect) {
        this.SetSelection(elementId);
        return;
      }
      selectedElementIds.Add(elementId);

      // With false the node is not expanded, but InternalGetNode still resorts the tree and
      // scrolls the node into view.
      TreeNode node = this.InternalGetNode(elementId, false);
      ArrayList selectedNodes = new ArrayList(tree.SelectedNodes);
      selectedNodes.Add(node);
      this.GetTreeView().SelectedNodes = selectedNodes;
      this.GetTreeView().notifyOnSelectionChanged(new Elrevia.Together.OpenAPI3.Model.Enums.IdCollection(selectedElementIds));

    }

    public void SetSelection(int elementId) {
      selectedElementIds.Clear();
      selectedElementIds.Add(elementId);

      TreeNode node = this.InternalGetNode(elementId, false);
      ArrayList selectedNodes = new ArrayList();
      selectedNodes.Add(node);
      this.GetTreeView().SelectedNodes = selectedNodes;
      this.GetTreeView().notifyOnSelectionChanged(new Elrevia.Together.OpenAPI3.Model.Enums.IdCollection(selectedElementIds));

    }

    /// <summary>
    /// Multi-select appends every ID to the existing selection; single-select clears the IDs,
    /// starts an empty node list and keeps only the first ID, so {7, 9} becomes {7}, and an empty
    /// collection leaves nothing selected.
    /// </summary>
    public void AddSelection(IIdCollection toSelectList) {
      ArrayList selectedNodes = tree.MultiSelect ? new ArrayList(tree.SelectedNodes) : new ArrayList();
      IIdEnumerator idCollect = toSelectList.IdEnumerator;
      if (!tree.MultiSelect) {
        selectedElementIds.Clear();
      }
      while (idCollect.MoveNext()) {
        int id = idCollect.CurrentId;
        selectedElementIds.Add(id);
        TreeNode node = this.InternalGetNode(id, false);
        selectedNodes.Add(node);
        // Without multi-select only the first id is taken, replacing the existing ids.
        if (!tree.MultiSelect) {
          break;
        }
      }
      this.GetTreeView().SelectedNodes = selectedNodes;

      this.GetTreeView().notifyOnSelectionChanged(new Elrevia.Together.OpenAPI3.Model.Enums.IdCollection(selectedElementIds));
    }

    /// <summary>
    /// Looks up only an existing node through the tree model, so nothing is expanded; when no node
    /// exists just the ID is dropped, and the notification is raised either way.
    /// </summary>
    public void RemoveSelection(int elementId) {
      selectedElementIds.Remove(elementId);
			TreeNode node = this.GetTreeView().TreeModel.GetNode(elementId) as TreeNode;
      if (node != null) {
        ArrayList selectedNodes = new ArrayList(tree.SelectedNodes);
        selectedNodes.Remove(node);
        this.GetTreeView().SelectedNodes = selectedNodes;
      }

      this.GetTreeView().notifyOnSelectionChanged(new Elrevia.Together.OpenAPI3.Model.Enums.IdCollection(selectedElementIds));
    }

#endregion IModelTreeSelection members
 
		#region InternalGetNode

    /// <summary>
    /// Builds the ID path from the outermost ancestor down to the element by following
    /// ResolveParent and inserting each ID at the front. The Model element ends the walk unless the
    /// element, or for a reference the parent of its reference collection, is a library element; so
    /// element 42 in class 30 in package 12 in Model 1 gives [12, 30, 42], or [1, 12, 30, 42] for a
    /// library element. An unknown ID gives an empty path.
    /// </summary>
    private IList GetNamePath(int elementId) {
      ArrayList path = new ArrayList();
      Element element = ModelAccess.getInstance().findElement(elementId);
      Entity entity = ModelSearchHelper.GetEntity(element);

      bool showReferenceDlls = false;

      if(element is Reference) {
        Entity entityOwner = ((Element)((Reference)element).getReferenceCollection()).getParent();

        
        showReferenceDlls = LibraryUtils.IsLibraryElement(entityOwner);
      }
      else {
        showReferenceDlls = LibraryUtils.IsLibraryElement(element);
      }


      if (element != null) {
        for (Element current = element; current != null && (showReferenceDlls || !(current is Model)); current = ElementParentResolver.ResolveParent(current)) {
          path.Insert(0, current.getUniqueName().getID());
        }
      }
      return path;
    }

    /// <summary>
    /// Returns the tree model's existing node when there is one. Otherwise the first path ID found
    /// among the top-level nodes becomes the start, skipping path entries above the roots, and each
    /// later ID is matched among the children, expanding unloaded nodes to create them.
    /// </summary>
    private ElementTreeNode InternalGetNode(int elementId, bool doEnsureVisible) {
      ElementTreeNode result = null;

      if (this.GetTreeView().Nodes.Count == 0) {
        return result;
      }

      result = this.GetTreeView().GetElementTreeModel().GetNode(elementId) as ElementTreeNode;
      if (result == null) {
        IList path = this.GetNamePath(elementId);
        if (path.Count < 1) {
          return null;
        }

        int index = 0;
        for (index = 0; index < path.Count; ++index) {
          IEnumerator enumerator = this.GetTreeView().Nodes.GetEnumerator() as IEnumerator;
          while (enumerator.MoveNext()) {
            ElementTreeNode tempNode = enumerator.Current as ElementTreeNode;
            if (tempNode != null && tempNode.ElementId == (int) path[index]) {
            result = tempNode;
            break;
            }
          }
          if (result != null) {
            break;
          }
        }

        if (result == null) {
          return null; //not find
        }

        bool found = false;
        for (int i = index + 1; i < path.Count; ++i) {
          if (!result.IsChildrenLoaded()) {
            this.GetTreeView().GetElementTreeModel().ExpandNode(result, true);
          }

          found = false;
          System.Collections.IEnumerator enumerator = result.Nodes.GetEnumerator();
          while (enumerator.MoveNext()) {
            ElementTreeNode elementNode = enumerator.Current as ElementTreeNode;
            if (elementNode != null && elementNode.ElementId == (int) path[i])
            {
              found = true;
              result = elementNode;
              break;
            }
          }

          // A missing child stops the descent, so the deepest ancestor reached is returned rather
          // than null.
          if (!found)  {
            break; //not find
          }
        }
      }

      // Expands the node itself: an unloaded node has its children built by the model, a loaded
      // one is simply expanded.
      if (doEnsureVisible) {
        if (!result.IsChildrenLoaded()) {
          this.GetTreeView().GetElementTreeModel().ExpandNode(result,true);
        }
        else {
          result.Expand();
        }
      }

      // Runs on every successful lookup, cached hits included; any exception from EnsureVisible is
      // swallowed so the node is still returned.
      this.GetTreeView().Resort();
      try {
        result.EnsureVisible();
      }
      catch (Exception) {
      }
      return result;
    }
		#endregion

		#region GetTreeView
		protected ElementTreeView GetTreeView() {
			return this.tree;
		}
		#endregion
  }
