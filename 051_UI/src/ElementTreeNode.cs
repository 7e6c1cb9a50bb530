/*
 * Wraps an SCI element as a tree node that shows the element's name and image, and keeps the
 * element in Tag.
 */
using System.Windows.Forms;

using com.elrevia.tg.sci;

using Elrevia.Together.Refactoring.Platform.UI;

internal class ElementTreeNode : TreeNode
{
	public ElementTreeNode(SciElement element) : base(element.getName())
	{
		ImageIndex = SelectedImageIndex = RefactoringImages.Instance.getElementImageIndex(element);
		Tag = element;
	}
}
