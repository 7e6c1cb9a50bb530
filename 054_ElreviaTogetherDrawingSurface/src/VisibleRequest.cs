namespace Elrevia.Together.DrawingSurface
{
	/// <summary>
	/// Visible request constants.
	/// </summary>
	public class VisibleRequest
	{
		/// <summary>
		/// Each value is a single distinct bit, so the two can be combined.
		/// </summary>
		public const int Paint = 4;
		public const int MousePointer = 8;
	}
}
