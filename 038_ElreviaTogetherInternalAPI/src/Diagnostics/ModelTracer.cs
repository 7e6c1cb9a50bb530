namespace Elrevia.Together.InternalAPI.Diagnostics
{
	using System;
	using System.Windows.Forms;

	using Elrevia.Together.InternalAPI.Diagnostics.UI;

	/// <summary>
	/// Summary description for ModelTracer.
	/// </summary>
	public static class ModelTracer
	{
		/// <summary>
		/// These fields are never assigned or read by the methods in this class.
		/// </summary>
		private	static TabPage		treeDebugPage;
		private	static ModelDebugUserControl	treeDebugControl;
		private	static PerformerSweeper	performerSweeperControl;
		private	static TabPage		performerSweeperControlDebugPage;

		/// <summary>
		/// This method does nothing. No-op.
		/// </summary>
		public static void TraceModel (Object objSender, string sCategory, string sEvent)
		{
		}

		/// <summary>
		/// This method does nothing. No-op.
		/// </summary>
		public static void TraceModel (Object objSender, string sCategory, string sEvent, string sText)
		{
		}

		/// <summary>
		/// This method does nothing. No-op.
		/// </summary>
		public static void RefreshModelView (DebugModelTree mtree)
		{
		}

		/// <summary>
		/// No-op, like the rest of this class.
		/// </summary>
		public static void Startup()
		{
		}

		public static void Cleanup()
		{
		}

		public static void SetPerformerMiner(PerformerMiningDevice performerMiningDevice)
		{
		}
	}
}
