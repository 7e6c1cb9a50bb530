namespace Elrevia.Together.OpenAPI3.IDECore.MessagePane
{
	/// <summary>
	/// Holds the single message pane manager instance
	/// </summary>
	public abstract class MessagePaneManager
	{
		/// <summary>
		/// The message pane manager instance
		/// </summary>
		protected static IMessagePaneManager m_Instance;

		/// <summary>
		/// Returns the message pane manager instance
		/// </summary>
		public static IMessagePaneManager Instance
		{
			get
			{
				return m_Instance;
			}
		}

		/// <summary>
		/// Sets the message pane manager instance
		/// </summary>
		/// <param name="Instance">new instance</param>
		protected static void SetInstance( IMessagePaneManager Instance )
		{
			m_Instance = Instance;
		}

		/// <summary>
		/// Constructs the manager
		/// </summary>
		protected MessagePaneManager()
		{
		}
	}
}
