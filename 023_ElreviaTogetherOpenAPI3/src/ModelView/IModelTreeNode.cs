/*
 * Ties a model element, by id and as Element and Entity, to its WinForms TreeNode.
 */
using System.Windows.Forms;

using Elrevia.Together.OpenAPI3.Model.Elements;


namespace Elrevia.Together.OpenAPI3.ModelView
{
	public interface IModelTreeNode
	{
        int ElementId  { get; }
        Element ModelElement  { get; }
        Entity ModelElementAsEntity  { get; }
        TreeNode Node  { get; }
	}
}
