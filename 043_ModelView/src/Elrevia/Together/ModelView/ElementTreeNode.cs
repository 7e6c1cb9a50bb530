/*
 * Tree node that wraps one model element for the model tree: it keeps the element, caches the
 * element's integer ID for lookups, and records whether its children have been loaded. The
 * constructor stores the tree first and assigns ModelElement before calling SetTreeNodeProperties,
 * because that method reads both the element and the tree's bitmap index. SetTreeNodeProperties
 * takes the label from the element's "$name" property and the icon from the resources; when no
 * bitmap is found, the image indexes are left untouched. ModelTreeUpdater calls it again to
 * refresh a node after its element changes.
 */
using Elrevia.Together.OpenAPI3.Model.Elements;
using System.Windows.Forms;
using BitmapType=Elrevia.Together.OpenAPI3.Resources.BitmapType;
using ResManager=Elrevia.Together.OpenAPI3.Resources.ResourcesAccess;

namespace Elrevia.Together.ModelView
{
	// ################################################
	/// <summary>
	/// Summary description for ElementTreeNode.
	/// </summary>
	internal class ElementTreeNode : TreeNode {
		//#################################################
		private ModelTree modelTree;
		//#################################################
		private Element modelElement;
		//#################################################
		private int elementId;
		//#################################################
		private bool explored = false;

		//#################################################
		//#################################################
		public ElementTreeNode(Element elem, ModelTree tree) : base()
		{
			//#################################################
			this.modelTree = tree;
			//#################################################
			this.ModelElement = elem;
			//#################################################
			this.SetTreeNodeProperties();
		}

		//#################################################
		//#################################################
		public void SetTreeNodeProperties()
		{
			//#################################################
			int imageIndex = -1;
			//#################################################
			System.Drawing.Bitmap bmp = ResManager.ResManager.GetBitmap(this.modelElement, BitmapType.ATTRIBUTES_ICON);
			//#################################################
			if (bmp != null)
			{
				//#################################################
				imageIndex = modelTree.GetBitmapIndex (bmp);
				//#################################################
				this.ImageIndex = imageIndex;
				//#################################################
				this.SelectedImageIndex = this.ImageIndex;
			}

			//#################################################
			this.Text = GetName (modelElement);
		}

		//#################################################
		//#################################################
		public Element ModelElement {
			get
			{
				return modelElement;
			}

			set
			{
				modelElement = value;
				// The ID is read once here, so ElementId stays in step only with assignments made
				// through this setter.
				elementId = modelElement.getUniqueName().getID();
			}
		}
		//#################################################
		//#################################################
		public int ElementId
		{
			get
			{
				return elementId;
			}
		}

		//#################################################
		//#################################################
		public bool Explored
		{
			get
			{
				return explored;
			}
			set
			{
				// Set to true by ModelTreeUpdater once the node's real children have replaced its
				// placeholder.
				explored = value;
			}
		}

		//#################################################
		//#################################################
		private string GetName (Element element)
		{
			//#################################################
			return element.getPropertyValue (Constants.name);
		}
	}
}
