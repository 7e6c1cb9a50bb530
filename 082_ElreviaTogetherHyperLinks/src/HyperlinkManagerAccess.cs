namespace Elrevia.Together.HyperLinks 
{
	/// <summary>
	/// Access class to HyperlinkManager module
	/// </summary>
	public abstract class HyperlinkManagerAccess
	{
		private static IHyperlinkManager hyperlinkManager;

		/// <summary>
		/// providers static access to the HyperlinkManager object
		/// </summary>
		public static IHyperlinkManager HyperlinkManager
		{
			// Set-once: later assignments are ignored while a manager is already stored.
			get
			{
				return hyperlinkManager;
			}
			set
			{
				if (hyperlinkManager == null)
				{
					hyperlinkManager = value;
				}
			}
		}
	}
}
