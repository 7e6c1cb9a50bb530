/*
 * Groups the log view's tabs by each record's Category, so all records in the same category, such
 * as "Exception info", share one tab.
 */
namespace Elrevia.Together.InternalAPI.Diagnostics.UI
{
	using System.ComponentModel;
	using System.Windows.Forms;
	
	using Elrevia.Together.InternalAPI.Diagnostics;

	/// <summary>
	/// Summary description for CategoryCategorizedLogViewUserControl.
	/// </summary>
	internal class CategoryCategorizedLogViewUserControl : CategorizedLogViewUserControl
	{
		protected override string GetCategory(Log.TraceRecord Trace)
		{
			return Trace.Category;
		}
	}
}
