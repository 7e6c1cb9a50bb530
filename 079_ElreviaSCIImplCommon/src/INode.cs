namespace Elrevia.SCI.Impl.Common
{
	/// <summary>
	/// A node of a plug-in's parse tree. The common model only hands nodes back to the plug-in's
	/// Helper strategies, which know the node's real type.
	/// </summary>
	public interface INode
	{
	}
}
