using System;

using Elrevia.Together.InternalAPI.Diagnostics;

namespace Elrevia.Together.XMLExport
{
	/// <summary>
	/// The export's trace (in no file of the part): its messages and errors go to the modeling
	/// feature's debug monitor.
	/// </summary>
	internal class Tracer
	{
		public static void info(string text, object sender) { DebugMonitor.Trace(sender, text); }
		public static void error(string text, object sender) { DebugMonitor.Trace(sender, "error", text); }
		public static void error(Exception ex, object sender) { DebugMonitor.TraceException(sender, ex); }
	}
}
