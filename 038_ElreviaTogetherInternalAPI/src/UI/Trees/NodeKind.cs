using System.Drawing;
using Elrevia.Together.OpenAPI3.ModelView;

namespace Elrevia.Together.InternalAPI.UI.Trees
{
	/// <summary>
	/// What a model tree node stands for: an element, the referenced assemblies' folder, a
	/// reference, a node of the tree's user, or the "select" entry.
	/// </summary>
	public enum NodeKind
	{
		RegularNode,
		ReferencedDllNode,
		ReferenceNodeKind,
		UserNodeKind,
		Select
	}

	/// <summary>
	/// Gives a model tree node its text and image.
	/// </summary>
	public interface INodeUIProvider
	{
		string GetNodeText(IModelTreeNode node);
		Bitmap GetNodeImage(IModelTreeNode node);
	}
}
