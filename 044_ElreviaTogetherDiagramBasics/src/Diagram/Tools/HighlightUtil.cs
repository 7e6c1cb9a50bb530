namespace Elrevia.Together.Diagram.Basics.Diagram.Tools
{
	/// <summary>
	/// Marks the node under a tool (a future parent, a link's end) as highlighted. The shape's own
	/// change notification repaints it, so the view may be null.
	/// </summary>
	public class HighlightUtil
	{
		/// <summary>
		/// Moves the highlight from the old node to the new one; either may be null.
		/// </summary>
		public static void highlightNode(IDiagramView view, IDiagramElement newNode, IDiagramElement oldNode)
		{
			if (oldNode == newNode)
				return;
			removeHighlidht(view, oldNode);
			addHighlidht(view, newNode);
		}

		public static void addHighlidht(IDiagramView view, IDiagramElement node)
		{
			if (node != null)
				node.Highlighted = true;
		}

		public static void removeHighlidht(IDiagramView view, IDiagramElement node)
		{
			if (node != null)
				node.Highlighted = false;
		}
	}
}
