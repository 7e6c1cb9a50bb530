/*
 * Factory for paste handling that creates a new SciPastePerformer on each createPerformer call.
 */
using Elrevia.SCI;
using Elrevia.Together.OpenAPI3.Model.Extension.ModelClipboard;
using Elrevia.Together.OpenAPI3.Model.Extension.ModelObjectFilters;
using Elrevia.Together.OpenAPI3.Model.Extension.Performers;
using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.ModelPerformers.CCSharp;

namespace Elrevia.Together.ModelPerformers
{
	/// <summary>
	/// Summary for SciPastePerformerFactory.
	/// </summary>
	public class SciPastePerformerFactory : PerformerFactory
	{
		#region Impementation of PerformerFactory

		/// <summary>
		/// Returned as Performer, so the concrete paste performer stays behind the interface.
		/// </summary>
		public Performer createPerformer()
		{
			SciPastePerformer objPerformer = new SciPastePerformer();
            return objPerformer;
		}

		#endregion
	}
}
