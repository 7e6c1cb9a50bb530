using Elrevia.Together.OpenAPI3.Model.Enums;

namespace Elrevia.Together.OpenAPI3.Notify
{
	/// <summary>
	/// Use this class to retrieve information about selected elements
	/// </summary>
	public class SelectionEventInfo 
	{
		private readonly IIdCollection mySelectionDelta;
		/// <summary>
		/// Creates new Selection information structure
		/// </summary>
		/// <param name="selectionDelta">Makes difference between two selected elements in the browser tree</param>
		public SelectionEventInfo(IIdCollection selectionDelta) 
		{
			// The collection is kept by reference, so its contents can still change after the
			// event is created.
			mySelectionDelta = selectionDelta;
		}
		/// <summary>
		/// Returns attribute SelectionDelta
		/// </summary>
		public IIdCollection SelectionDelta 
		{
			get { return mySelectionDelta;}
		}
	}
}
