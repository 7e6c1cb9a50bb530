namespace Elrevia.Together.DrawingSurface.Shapes.Link {
	/// <summary>
	/// A class that defines constants for LinkLabel positions.
	/// </summary>
	public class LinkLabelPosition {
		/// <summary>
		/// Start Top Label Position
		/// </summary>
		public const int ST_POSITION = 0;
		/// <summary>
		/// Start Bottom Label Position
		/// </summary>
		public const int SB_POSITION = 1;
		/// <summary>
		/// Center Top Label Position
		/// </summary>
		public const int CT_POSITION = 2;
		/// <summary>
		/// Center Bottom Label Position
		/// </summary>
		public const int CB_POSITION = 3;
		/// <summary>
		/// End Top Label Position
		/// </summary>
		public const int ET_POSITION = 4;
		/// <summary>
		/// End Bottom Label Position
		/// </summary>
		public const int EB_POSITION = 5;
		/// <summary>
		/// Invalid Label Position
		/// </summary>
		public const int INVALID_POSITION = -1;
	}
}
