using System.Drawing;

namespace Elrevia.Together.DrawingSurface.Tools
{
	/// <summary>
	/// Interface of objects that requests auto scrolling. For example the selection tool should implement it.
	/// </summary>
	public interface IAutoScrollClient
	{
		
		/// <summary>
		/// the drawing view for scrolling.
		/// </summary>
		IDrawingView DrawingView
		{
			get;
		}

		/// <summary>
		/// obtains the current location which caused scrolling, can be used for any related calculations like selecting objects  - will be called as endless loop - to avoid locking issues
		/// </summary>
		Point LastActualPoint
		{
			get;
		}

		/// <summary>
		/// called after the view has been scrolled by the given delta from the given location.
		/// </summary>
		void OnScroll(Point location, Point delta);
	}
}
