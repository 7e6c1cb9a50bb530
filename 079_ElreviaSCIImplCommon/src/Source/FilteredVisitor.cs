namespace Elrevia.SCI.Impl.Common.Source
{
	/// <summary>
	/// Hands on to a reference visitor only the references to one element; it is passed wherever
	/// a SciReferenceVisitor is taken.
	/// </summary>
	public class FilteredVisitor
	{
		private readonly SciReferenceVisitor visitor;
		private readonly SciElement referencedElement;

		public FilteredVisitor(SciReferenceVisitor visitor, SciElement referencedElement)
		{
			this.visitor = visitor;
			this.referencedElement = referencedElement;
		}

		private void Visit(SciReference reference)
		{
			if (object.Equals(reference.ReferencedElement, referencedElement))
				visitor(reference);
		}

		public static implicit operator SciReferenceVisitor(FilteredVisitor filter)
		{
			return new SciReferenceVisitor(filter.Visit);
		}
	}
}
