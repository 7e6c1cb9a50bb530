/*
 * Opens a file in the IDE with the given offset range selected, and does nothing for a null or
 * deleted file.
 */
using Elrevia.Together.InternalAPI.IDEInterop;
using com.elrevia.tg.sci;

namespace Elrevia.Together.Refactoring.Manager.Util
{
	public class Util {
		public static void Open(SciFile file, int start, int end)
		{
			if ( file == null || file.isDeleted() ) return;

      IdeService.Instance.SelectElement(file, start, end);
		}
	}
}
