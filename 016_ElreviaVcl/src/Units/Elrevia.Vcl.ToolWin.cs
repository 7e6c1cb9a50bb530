/*
 * Holds three internal static integer tables, InnerStyles, OuterStyles and Ctl3DStyles, which are
 * set once when the class is initialized.
 */
namespace Elrevia.Vcl.Units
{
	#region ToolWin (Class)

	sealed public class ToolWin
	{

		internal static readonly int[] InnerStyles = { 0, 4, 8 };

		internal static readonly int[] OuterStyles = { 0, 1, 2 };

		internal static readonly int[] Ctl3DStyles = { 32768, 0 };

		static ToolWin()
		{
			bob();
		}

		public static void bob()
		{
		}
	}

	#endregion

}
