namespace Elrevia.Together.OpenAPI3.Diagram
{
	/// <summary>
	/// bounds modes 
	/// </summary>
	public struct DiagramBoundsMode
	{
		/// <summary>
		/// paint mode, do not include shapes which aren't painted
		/// </summary>
		public const int PAINT = 0;

		/// <summary>
		/// display mode
		/// </summary>
		public const int DISPLAY = 1;

		/// <summary>
		/// same as display mode, but include shadows too
		/// </summary>
		public const int DISPLAY_SHADOW = 2;

		/// <summary>
		/// same as display mode, but include the size of handles too
		/// </summary>
		public const int DISPLAY_HANDLES = 3;

		/// <summary>
		/// same as display mode, but include the size of icons too
		/// </summary>
		public const int DISPLAY_ICONS = 4;
	}
}
