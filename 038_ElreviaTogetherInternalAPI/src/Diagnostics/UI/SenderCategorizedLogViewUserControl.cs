/*
 * Gives one tab per sender string. Log.Trace stores "Unknown" when the sender is null, so all such
 * records share a tab.
 */
namespace Elrevia.Together.InternalAPI.Diagnostics.UI
{
	using System.Windows.Forms;
	
	using Elrevia.Together.InternalAPI.Diagnostics;

	/// <summary>
	/// Summary description for SenderCategorizedLogViewUserControl.
	/// </summary>
	internal class SenderCategorizedLogViewUserControl : CategorizedLogViewUserControl
	{
		protected override string GetCategory(Log.TraceRecord Trace)
		{
			return Trace.Sender;
		}
	}
}
