/*
 * Picks the insertion offset for a uses section: the end of its clause when there is one, else the
 * stored insertPosition.
 */
using Elrevia.Delphi;

using Elrevia.SCI.Impl.Common;
using Elrevia.SCI.Impl.Delphi.ParserImpl;

namespace Elrevia.SCI.Impl.Delphi 
{
	internal static class UsesSectionNode_Helper
	{
		public static int InsertPosition(UsesSectionNode thiss)
		{
			int result = thiss.insertPosition;
			if (thiss.usesClause != null)
				result = thiss.usesClause.endLoc;
			return result;
		}
	}
}
