namespace Elrevia.Together.InternalAPI.Diagnostics
{
	using System;
	using System.Collections;

	using Elrevia.Together.InternalAPI.Diagnostics.UI;
	using Elrevia.Together.InternalAPI.Diagnostics.Profile;

	/// <summary>
	/// Central type for monitoring the application (traces, profiling, ...)
	/// </summary>
	/// <remarks>
	///	Use <code>GlphGenerator.ShowDebugView</code> if you want to call methods here from the code
	///	generator scripts.
	/// </remarks>
	public class DebugMonitor
	{
		/// <summary>
		/// Defines possible trace categories
		/// </summary>
		public enum TraceCategory
		{
			/// <summary>
			/// Every member except Unspecified is listed in GetEnabledTraceCategoryList, and every
			/// member has a display name in the static constructor; keep all three in step when
			/// adding a category.
			/// </summary>
			Unspecified, ///< Not specified
			Exception, ///< Exception
			CoreEvents, ///< Core events
			CoreSelection, ///< Core selection
			CoreUpdateMgr, ///< Core Updater
			CoreOther, ///< Core Other
			DiagramEditor, ///< Diagram Editor
			DiagramLayout, ///< Diagram Layout
			DiagramManager, ///< Diagram Manager
			DiagramUpdater, ///< Diagram Updater
			DiagramOther, ///< Diagram Other
			ModelOther, ///< Model Other
			ModelView,
			PlatformDSModel, ///< Platform DS Model
			PlatformSCModel, ///< Platform SC Model
			PlatformPeformers, ///< Platform Performer
			PlatformOther, ///< Platform Other
			Patterns, //// Patterns
			Refactoring, //// Refactoring
			Temporary, ///< Temporary
			OCL, ///< Ocl
			LibraryInformation, ///< Messages of the libraries the modules use
			Error, ///< Errors a dialog or the config reports
			WARNING, ///< Warnings
			Debug, ///< Debug
			GUI, ///< User interface
		}

		/// <summary>
		/// Created lazily by GetMonitorView and recreated after the form has been disposed.
		/// </summary>
		static private Elrevia.Together.InternalAPI.Diagnostics.UI.TgDebugView tDebugView = null;
		static private Hashtable traceCategoryHT = new Hashtable();
		static private Hashtable traceCategoryDisplayHT = new Hashtable();
		static private TgProfiler profiler = new TgProfiler();
		/// <summary>
		/// Both switches start on; SetProfiling and SetTracing change them at run time.
		/// </summary>
		static private bool profiling = true;
		static private bool tracing = true;

		/// <summary>
		/// Trace the given expression.
		/// </summary>
		/// <remarks>
		/// This is a commodity method for common cases.
		/// </remarks>
		/// <param name="objSender">Sender.</param>
		/// <param name="sText">Text to trace.</param>
		static public void Trace (object objSender, string sText)
		{
			Trace (objSender, "", sText);
		}

		/// <summary>
		/// Trace the given expression.
		/// </summary>
		/// <remarks>
		/// This is a commodity method for common cases.
		/// </remarks>
		/// <param name="objSender">Sender.</param>
		/// <param name="sTitle">Title.</param>
		/// <param name="sDetails">Details.</param>
		static public void Trace (object objSender, string sTitle, string sDetails)
		{
			Trace (objSender, TraceCategory.Unspecified, sTitle, sDetails);
		}

		/// <summary>
		/// Trace the given expression.
		///
		/// Example:
		/// <code>
		///		DebugMonitor.Trace(this, DebugMonitor.TraceCategory.CoreEvents,
		///			"This happened", "and here's the story behind it");
		/// </code>
		/// </summary>
		/// <param name="objSender">Sender.</param>
		/// <param name="enCategory">Category.</param>
		/// <param name="sTitle">Title.</param>
		/// <param name="sDetails">Details.</param>
		static public void Trace (object objSender, TraceCategory enCategory, string sTitle, string sDetails)
		{
			// Logged at ExceptionInfo, which is the default importance level, so these traces pass
			// a default log's filter. The category enum is turned into its display string, and a
			// null sender becomes "<null>".
			GlobalLog.Instance.Trace(Log.Level.ExceptionInfo,
				TraceCategoryToString (enCategory),
				null,
				(objSender == null) ? "<null>" : objSender.ToString (),
				sTitle, sDetails);
		}

		static public void TraceException(object objSender, Exception objException)
		{
			// A null subsystem is passed; Log.Trace records it as "Unknown".
			GlobalLog.Instance.TraceException(null, objSender, objException);
		}

		/// <summary>
		/// Dumps changes done to the current model to the event trace view
		/// </summary>
		/// <remarks>
		/// This call only has effect if <c>Model.Other</c> category is enabled in
		/// the event trace control.
		/// </remarks>
		/// <param name="objSender">Sender.</param>
		/// <param name="sCategory">The title of the event. For instance - "Element creation"</param>
		/// <param name="sEvent">The title of the event. For instance - "Element created successully"</param>
		[System.Obsolete("Use ModelTracer instead of DebugMonitor!")]
		static public void TraceModel (object objSender, string sCategory, string sEvent)
		{
            TraceModel(objSender, sCategory, sEvent, "");
		}

		/// <summary>
		/// Dumps changes done to the current model to the event trace view
		/// </summary>
		/// <remarks>
		/// This call only has effect if <c>Model.Other</c> category is enabled in
		/// the event trace control.
		/// </remarks>
		/// <param name="objSender">Sender.</param>
		/// <param name="sCategory">The title of the event. For instance - "Element creation"</param>
		/// <param name="sEvent">The title of the event. For instance - "Element created successully"</param>
		/// <param name="sText">Additional text description.</param>
		[System.Obsolete("Use ModelTracer instead of DebugMonitor!")]
		static public void TraceModel (object objSender, string sCategory, string sEvent, string sText)
		{
            ModelTracer.TraceModel(objSender, sCategory, sEvent, sText);
		}

		/// <summary>
		/// Clears the view and dumps the full model state
		/// </summary>
		/// <remarks>
		/// This call only has effect if <c>Model.Other</c> category is enabled in
		/// the event trace control.
		/// </remarks>
		/// <param name="mtree">Model to dump.</param>
		[System.Obsolete("Use ModelTracer instead of DebugMonitor!")]
		static public void RefreshModelView (DebugModelTree mtree)
		{
			// No - op
		}

		/// <summary>
		/// Starts profiling a timed procedure
		/// </summary>
		/// <param name="sName">Procedure name.</param>
		static public void ProfileClockStart (string sName)
		{
			// While profiling is off, starts are dropped. Turning profiling off between a start
			// and its stop leaves that clocking open.
			if (profiling) {
				profiler.StartClocking (sName);
			}
		}

		/// <summary>
		/// Ends profiling a timed procedure
		/// </summary>
		/// <param name="sName">Procedure name.</param>
		static public void ProfileClockStop (string sName)
		{
			if (profiling) {
				profiler.StopClocking (sName);
			}
		}

		/// <summary>
		/// Run-time getter of the trace view object. Brings up the view and makes it visible.
		/// </summary>
		static private Elrevia.Together.InternalAPI.Diagnostics.UI.TgDebugView GetMonitorView ()
		{
			// A closed form is disposed and cannot be shown again, so a fresh view is built in
			// that case.
			if (tDebugView == null || tDebugView.IsDisposed) {
				tDebugView = new Elrevia.Together.InternalAPI.Diagnostics.UI.TgDebugView ();
			}
			
			tDebugView.Show ();
			return tDebugView;
		}

		/// <summary>
		/// Fills the name table before enabling display, because nothing else populates these
		/// tables.
		/// </summary>
		static DebugMonitor()
		{
			traceCategoryHT.Add (TraceCategory.CoreEvents, "Core.Events");
			traceCategoryHT.Add (TraceCategory.CoreOther, "Core.Other");
			traceCategoryHT.Add (TraceCategory.CoreSelection, "Core.Selection");
			traceCategoryHT.Add (TraceCategory.CoreUpdateMgr, "Core.UpdateManager");
			traceCategoryHT.Add (TraceCategory.DiagramEditor, "Diagram.Editor");
			traceCategoryHT.Add (TraceCategory.DiagramLayout, "Diagram.Layout");
			traceCategoryHT.Add (TraceCategory.DiagramManager, "Diagram.Manager");
			traceCategoryHT.Add (TraceCategory.DiagramOther, "Diagram.Other");
			traceCategoryHT.Add (TraceCategory.DiagramUpdater, "Diagram.Updater");
			traceCategoryHT.Add (TraceCategory.Exception, "Exception");
			traceCategoryHT.Add (TraceCategory.ModelOther, "Model.Other");
			traceCategoryHT.Add (TraceCategory.ModelView, "Model.View");
			traceCategoryHT.Add (TraceCategory.PlatformDSModel, "Platform.DSModel");
			traceCategoryHT.Add (TraceCategory.PlatformOther, "Platform.Other");
			traceCategoryHT.Add (TraceCategory.PlatformPeformers, "Platform.Performers");
			traceCategoryHT.Add (TraceCategory.PlatformSCModel, "Platform.SCModel");
			traceCategoryHT.Add (TraceCategory.Patterns, "Patterns");
			traceCategoryHT.Add (TraceCategory.Refactoring, "Refactoring");
			traceCategoryHT.Add (TraceCategory.Temporary, "Temporary");
			traceCategoryHT.Add (TraceCategory.OCL, "Ocl");
			traceCategoryHT.Add (TraceCategory.LibraryInformation, "Library.Information");
			traceCategoryHT.Add (TraceCategory.Error, "Error");
			traceCategoryHT.Add (TraceCategory.WARNING, "Warning");
			traceCategoryHT.Add (TraceCategory.Debug, "Debug");
			traceCategoryHT.Add (TraceCategory.GUI, "GUI");
			traceCategoryHT.Add (TraceCategory.Unspecified, "Unspecified");

			// initiate display HashTable with enabled category list
			// add new enabled category here
			System.Collections.ArrayList enabledTraceCategoryList = GetEnabledTraceCategoryList();
			// Every category in the enabled list starts out displayed; a category left out of that
			// list reads as hidden.
			for(int i=0; i < enabledTraceCategoryList.Count; ++i)
			{
				TraceCategory traceCategoryItem = (TraceCategory) enabledTraceCategoryList[i];
				SetTraceCategoryDisplayed(traceCategoryItem, true);
			}
		}

		/// <summary>
		/// These methods convert enum trace category to string (and vice versa).
		/// </summary>
		internal static string TraceCategoryToString (TraceCategory tc)
		{
			string sTraceCategory = "";
			object objTraceCategory = traceCategoryHT[tc];
			// An unmapped category yields "" rather than null, so callers can concatenate the
			// result.
			if (objTraceCategory != null) {
				sTraceCategory = objTraceCategory as string;
			}
			return sTraceCategory;
		}

		/// <summary>
		/// This method to get the enabled trace category list
		/// </summary>
		/// <returns></returns>
		internal static System.Collections.ArrayList GetEnabledTraceCategoryList()
		{
			// A new list is built on each call, so callers may change it freely.
			return new System.Collections.ArrayList() {
				DebugMonitor.TraceCategory.Unspecified,
				DebugMonitor.TraceCategory.Exception,
				DebugMonitor.TraceCategory.CoreEvents,
				DebugMonitor.TraceCategory.CoreSelection,
				DebugMonitor.TraceCategory.CoreUpdateMgr,
				DebugMonitor.TraceCategory.CoreOther,
				DebugMonitor.TraceCategory.DiagramEditor,
				DebugMonitor.TraceCategory.DiagramLayout,
				DebugMonitor.TraceCategory.DiagramManager,
				DebugMonitor.TraceCategory.DiagramUpdater,
				DebugMonitor.TraceCategory.DiagramOther,
				DebugMonitor.TraceCategory.ModelOther,
				DebugMonitor.TraceCategory.ModelView,
				DebugMonitor.TraceCategory.PlatformDSModel,
				DebugMonitor.TraceCategory.PlatformSCModel,
				DebugMonitor.TraceCategory.PlatformPeformers,
				DebugMonitor.TraceCategory.PlatformOther,
				DebugMonitor.TraceCategory.Patterns,
				DebugMonitor.TraceCategory.Refactoring,
				DebugMonitor.TraceCategory.Temporary,
				DebugMonitor.TraceCategory.OCL,
				DebugMonitor.TraceCategory.LibraryInformation,
				DebugMonitor.TraceCategory.Error,
				DebugMonitor.TraceCategory.WARNING,
				DebugMonitor.TraceCategory.Debug,
				DebugMonitor.TraceCategory.GUI,
			};
		}

		/// <summary>
		/// This method retrieves the values of trace category which are displayed
		/// or not in message window.
		/// </summary>
		internal static bool GetTraceCategoryDisplayed (TraceCategory tc)
		{
			bool displayed = false;
			object objDisplayed = traceCategoryDisplayHT[tc];
			// A category never set reads as false (hidden).
			if (objDisplayed != null) {
				displayed = (bool) objDisplayed;
			}
			return displayed;
		}

		/// <summary>
		/// This method sets the values of trace category which are displayed
		/// or not in message window.
		/// </summary>
		internal static void SetTraceCategoryDisplayed (TraceCategory tc, bool displayed)
		{
			traceCategoryDisplayHT[tc] = displayed;
		}

		/// <summary>
		/// Simple getter
		/// </summary>
		internal static TgProfiler GetProfiler()
		{
			return profiler;
		}

		internal static void SetProfiling (bool brnProfiling)
		{
			profiling = brnProfiling;
		}

		internal static void SetTracing (bool brnTracing)
		{
			tracing = brnTracing;
		}

	}
}
