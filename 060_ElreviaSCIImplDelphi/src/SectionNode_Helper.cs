/*
 * Finds where a new type declaration goes in a section: after its last node's end, or at the first
 * node's start or its leading attributes.
 */
using Elrevia.Delphi;


namespace Elrevia.SCI.Impl.Delphi
{
	internal static class SectionNode_Helper
	{
		public static int NewTypePastePosition(SectionNode thiss)
		{
			if (thiss.nodes.Count == 0) {
				return AfterKWPlace(thiss);
			} else {
				return thiss.nodes[thiss.nodes.Count - 1].endLoc;
			}
		}

		public static int AfterKWPlace(SectionNode thiss)
		{
			Node n = thiss.nodes[0];
			AttributableNode an = (AttributableNode)n;
			if (an.attributes != null) {
				return an.attributes[0].startLoc;
			}
			return n.startLoc;
		}
	}
}
