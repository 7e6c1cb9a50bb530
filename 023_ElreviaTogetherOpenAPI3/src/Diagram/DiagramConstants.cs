namespace Elrevia.Together.OpenAPI3.Diagram
{
	/// <summary>
	/// This class contains constants to be used in Diagram framework.
	/// </summary>
	public abstract class DiagramConstants
	{
		#region Field(s)

		/// <summary>
		/// Zoom factor per step. Example: two steps give 1.1 * 1.1 = 1.21.
		/// </summary>
		public static float ZoomStep = 1.1f;
	
		#endregion Field(s)
		
		#region Instance
		protected DiagramConstants()
        {
        }
        #endregion
	}
}
