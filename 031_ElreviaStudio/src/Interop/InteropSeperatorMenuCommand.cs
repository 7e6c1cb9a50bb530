/*
 * Separator entry: its text is always "-", and every other member keeps the base defaults.
 */
using Elrevia.Studio.ToolsAPI;

namespace Elrevia.Studio.Interop
{
	public class InteropSeperatorMenuCommand : AbstractInteropMenuCommand
	{
        #region Implementation of IInteropMenuCommand
		public override string Text
		{
			get {return "-";}
			set {}
		}
		#endregion
	}
}
