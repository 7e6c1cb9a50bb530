/*
 * Gives one tab per subsystem name. Records traced with a null subsystem end up together under
 * "Unknown".
 */
namespace Elrevia.Together.InternalAPI.Diagnostics.UI
{
	using System.Windows.Forms;
	
	using Elrevia.Together.InternalAPI.Diagnostics;

	/// <summary>
	/// Summary description for SubSystemCategorizedLogViewUserControl.
	/// </summary>
	internal class SubSystemCategorizedLogViewUserControl : CategorizedLogViewUserControl
	{
		protected override string GetCategory(Log.TraceRecord Trace)
		{
			return Trace.SubSystem;
		}
	}
}
