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

		public abstract SourceObject CloneTo(SourceFile file, SourceObject owner);

		/// <summary>
		/// Read from the object's node in the file's current parse.
		/// </summary>
		public override SciTextPositions GetPositions()
		{
			using (IFileUpdater fu = file.GetUpdater())
			{
				INode node = fu.Get(this);
				return node == null ? new SciTextPositions() : file.Helper.Characteristics.GetPositions(node);
			}
		}

		public override bool ReadOnly => file.IsReadonly;

		public abstract void AdjustNode(INode n);

		protected internal virtual void Visit(SciReferenceVisitor visitor, bool inDeclarationsOnly)
		{
		}
	}
}
