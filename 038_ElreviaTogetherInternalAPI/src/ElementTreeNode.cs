/*
 * Wraps a model element as a WinForms tree node in an ElementTreeView, taking its text and image
 * from an INodeRenderer and refreshing them through RefreshContent, which the constructor calls
 * once all fields are set. Callers can reach the wrapped element, the entity behind a reference, a
 * cached unique-name ID, the node kind, and a flag recording whether children have been loaded on
 * demand.
 */
using System.Resources;
using System.Windows.Forms;

using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.InternalAPI.UI.Trees;
using Elrevia.Together.OpenAPI3.ModelView;


	//******************************************************************************
	//******************************************************************************
	//
	//  ElementTreeNode
	//
	//******************************************************************************

	
  internal class ElementTreeNode : TreeNode, IModelTreeNode {
    private bool onDemandInited = false;
    private ElementTreeView treeView;
    private Element element;
    private INodeRenderer provider;

    private int elementId = 0;

    internal ElementTreeNode(Element elem, ElementTreeView tree, INodeRenderer provider) : this(elem, tree, provider, NodeKind.UserNodeKind) { }
 
    /// <summary>
    /// Every field, including kind, is assigned before RefreshContent because the renderer receives
    /// this node and may read them.
    /// </summary>
    internal ElementTreeNode(Element elem, ElementTreeView tree, INodeRenderer provider, NodeKind kind) {
      treeView = tree;
      element = elem;
      this.provider = provider;
      this.kind = kind;  
      this.RefreshContent();
    }

    /// <summary>
    /// Returns true only when the image or the text changed; a negative image index from the tree
    /// leaves the current image untouched.
    /// </summary>
    internal bool RefreshContent() {
      bool modified = false;
      int iDx = treeView.GetImageIndex(provider.GetNodeImage(this));
      if (iDx >= 0 && iDx != this.ImageIndex) {
        this.ImageIndex = iDx;
        this.SelectedImageIndex = this.ImageIndex;
        modified = true;
      }

      string textValue = provider.GetNodeText(this);
      if (base.Text != textValue) {
        base.Text = textValue;
        modified = true;
      }
      return modified;
    }


    public TreeNode Node {
      get { return this; }

    }

    public Element ModelElement {
      get { return this.element; }
    }

    public Entity ModelElementAsEntity {
      get {
        if (this.element is Reference) {
          return (this.element as Reference).getEntity();
        }
        return this.element as Entity;
      }
    }

    /// <summary>
    /// Zero means not yet fetched, so an element whose ID really is zero is looked up on every
    /// read; a null element yields zero.
    /// </summary>
    public int ElementId {
      get {
        if (this.elementId == 0 && this.element != null) {
          this.elementId = this.element.getUniqueName().getID();
        }
        return this.elementId;
      }
    }



    internal bool IsChildrenLoaded() {
      return this.onDemandInited;
    }

    internal void SetChildrenLoaded(bool value) {
      this.onDemandInited = value;
    }

    private NodeKind kind;
 
    internal NodeKind GetKind() {
      return kind;
    }

    internal ElementTreeView GetTreeView() {
      return treeView;
    }
  }
