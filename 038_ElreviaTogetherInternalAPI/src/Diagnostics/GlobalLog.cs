namespace Elrevia.Together.InternalAPI.Diagnostics
{
	using System;

	/// <summary>
	/// Global log information
	/// </summary>
	public class GlobalLog
	{
		static private Log mLog;
		static private Elrevia.Together.InternalAPI.Diagnostics.UI.DebugViewForm mDebugViewForm = null;

		/// <summary>
		/// Creates log instance
		/// </summary>
		/// <param name="ImportanceLevel">Importance level.</param>
		static public void Setup (int ImportanceLevel)
		{
			// Bool returns true when its expression is false, so this throws when a log already
			// exists.
			if (DebugAssert.Bool(null == mLog)) {
				throw new ApplicationException ("Log system already was set up.");
			}
			
			// The importance level is a threshold: only entries whose level is at least this value
			// are kept.
			mLog = new Log (ImportanceLevel);
			mLog.OnTrace += new OnTraceHandler (TraceHandler);
		}

		static void TraceHandler(Log.TraceRecord Message)
		{
			FileLogger.Instance.Trace (Message.Sender, Message.Category, Message.Message, Message.DetailMessage);
		}

		/// <summary>
		/// Destroys log instance
		/// </summary>
		static public void Cleanup ()
		{

		}

		/// <summary>
		/// Returns log instance
		/// </summary>
		static public Log Instance {
			get {
				if (mLog == null) {
					// Used on first access without Setup, this sets the default level to
					// ExceptionInfo (10), which drops Info (5) and CallStack (0) entries. A later
					// explicit Setup call would then throw.
					Setup(Log.Level.ExceptionInfo);
				}

				return mLog;
			}
		}
	}
}
