using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;

namespace Elrevia.Together.Refactoring.Manager.Diagnostic {
  /// <summary>
  /// Trace subsystem for refactoring.
  /// </summary>
  internal class Tracer {
    /// <summary>
    /// the singleton Tracer
    /// </summary>
    static Tracer singleTracer;

    /// <summary>
    /// The name of the trace file
    /// </summary>
    string filename;

    /// <summary>
    /// The OutputPane to use for tracing
    /// </summary>
    static Elrevia.Together.OpenAPI3.IDECore.Output.IIdeOutputPane trace_outputpane;

    /// <summary>
    /// Instance for the singleton Tracer
    /// </summary>
    internal static Tracer Instance {
      // The Tracer is created on first use, and creating it writes the start banner to the log
      // file.
      get {

				if (singleTracer == null) {
          singleTracer = new Tracer();
        }
        return singleTracer;
      }
    }

    #region Construction
    /// <summary>
    /// Constructor, never use it directly, use Instance instead
    /// </summary>
    private Tracer() {
      DateTime start= DateTime.Now;
      // The log file sits beside this assembly. For example, an assembly in directory D logs to
      // D\_refactoring.log.
      filename = PluginHome + Path.DirectorySeparatorChar + "_refactoring.log";
      // filename must be set before this call, because the banner goes through Write and also gets
      // the time prefix.
      Write("---------- Tracer start "+start.ToShortDateString()+" "+
            start.ToLongTimeString()+" ----------\r\n");
    } 

    private string PluginHome {
      get {
        return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
      }
    }

		/// <summary>
    /// For internal use only
    /// </summary>
    /// <param name="text"></param>
		internal void Write(string text) {
      // The file is opened and closed on every call, so each line is on disk at once and no handle
      // stays open. An IO failure loses only this line.
      try {
        // Each line starts with the local long time, as in "14:05:32 text". Only the start banner
        // carries a date.
        string line= ""+DateTime.Now.ToLongTimeString()+" "+text;
        StreamWriter writer;
        if (File.Exists(filename)) {
          writer= File.AppendText(filename);
        }
        else {
          writer= File.CreateText(filename);
        }
        writer.WriteLine(line);
        
        writer.Flush();
        writer.Close();
      }
      catch (Exception) {
        // This is not critical, do not display, just continue
      }
    }
    #endregion

    #region OutputPane
    /// <summary>
    /// Trace the text to the output pane
    /// </summary>
    /// <param name="text"></param>
		[Conditional("MYDEBUG")]
    private void TraceToOutput(string text) {
      // The pane is created once and shared by all later calls. Calls to this method exist only in
      // builds with MYDEBUG defined.
      if (trace_outputpane == null) {
        trace_outputpane = Elrevia.Together.OpenAPI3.IDECore.IdeCoreAccess.IdeOutput.Add("Refactoring - trace");
      }
      trace_outputpane.OutputText(text, false);
    }
    #endregion

    /// <summary>
    /// Trace an exception to display all messages and all stack traces
    /// </summary>
    /// <param name="ex"></param>
    internal void Write(System.Exception ex) {
      // There is one Write per exception in the chain, outermost first, with an "Inner Exception:"
      // line between. Each gets its own time stamp.
      for (Exception ex2= ex; ex2 != null; ex2 = ex2.InnerException) {
        Write(ex2.Message+"\r\n"+ex2.StackTrace);
        if (ex2.InnerException != null) {
          Write("Inner Exception:");
        }
      }
    }

    /// <summary>
    /// Write a trace text, must only be active in debug mode
		/// Used by the refactoring sci plugin
    /// </summary>
    /// <param name="text"></param>
    [Conditional("MYDEBUG")]
    public static void Trace(string text) {
      // Calls are dropped wherever the calling code is built without MYDEBUG. The instance Write
      // methods stay callable in every build.
      Instance.Write(text);
    }


    /// <summary>
    /// Write a stack trace, must only be active in debug mode
		/// Used by the refactoring sci plugin
    /// </summary>
    /// <param name ="ex"></param>
    [Conditional("MYDEBUG")]
    public static void Trace(System.Exception ex) { 
		  Instance.Write(ex);
    }

    #region Obsolete methods
    /// <summary>
    /// Obsolete
    /// </summary>
    public static bool Debug {
      get {
        // This is always false, so code guarded by Debug never runs.
        return false;
      }
    } 
    #endregion
  }
}
