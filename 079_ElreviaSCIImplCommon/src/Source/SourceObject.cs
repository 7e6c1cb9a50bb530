using Elrevia.SCI;

namespace Elrevia.SCI.Impl.Common.Source
{
	/// <summary>
	/// A source object that comes from a parse node: it is built again from the node after each
	/// parse and copied into a new file by CloneTo.
	/// </summary>
	[System.Serializable]
	public abstract class SourceObject : SourceObjectBase
	{
		protected SourceObject(SourceFile file, SourceObject owner)
			: base(file, owner)
		{
		}

		public abstract void CloneTo(SourceObject obj);

		public abstract void AdjustNode(INode n);

		protected internal virtual void Visit(SciReferenceVisitor visitor, bool inDeclarationsOnly)
		{
		}
	}
}
