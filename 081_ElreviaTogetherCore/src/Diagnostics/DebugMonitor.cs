/*
 * Routes diagnostic output through one static hub: the trace methods send text and exceptions to a
 * single debug window, and the profiling methods forward named start and stop calls to one shared
 * TgProfiler. That profiler times each name both in a flat table and in a call tree. Category
 * traces and exceptions pass only when the global tracing flag and that category's switch are both
 * on. The static constructor maps every category to a display name and turns all switches on.
 * Every public method is marked Conditional("DIAGNOSTICS"), so its calls compile away unless the
 * calling code defines that symbol.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.Core.Diagnostics.UI;
using Elrevia.Together.Core.Diagnostics.Profile;

namespace Elrevia.Together.Core.Diagnostics
{

	/// <summary>
	/// Classe principale de supervision des traces et des profils 
	/// d'activité de l'application. Permet de centraliser dans une instance 
	/// unique les traces et profils de toute l'application.
	/// </summary>
	public class DebugMonitor
	{

		#region Enumération
		/// <summary>
		/// Each value needs an entry in the static constructor's name table and in
		/// BuildCategoriesList. Without the name entry, GetCategoryName returns an empty string.
		/// Without the list entry, the switch is never set, so IsTraceActive returns false.
		/// </summary>
		public enum TraceCategory : int
		{
			Unspecified,
			Exception,

			CoreEvents,
			CoreSelection,
			CoreUpdateMgr,
			CoreOther,

			DiagramEditor,
			DiagramLayout,
			DiagramManager,
			DiagramUpdater,
			DiagramOther,

			ModelOther,
			ModelView,

			PlatformDSModel,
			PlatformSCModel,
			PlatformPeformers,
			PlatformOther,

			Patterns,
			Temporary
		}
		#endregion

		#region Attributs Privés

		/// <summary>
		/// Unique instance de la fenêtre de visualisation des informations de profil
		/// </summary>
		private static TgDebugView m_local_objTraceView = null;

		/// <summary>
		/// Correspondance entre les catégories de traces et les noms des catégories
		/// </summary>
		private static Hashtable m_local_hshCategories = new Hashtable();

		/// <summary>
		/// Correspondance entre les catégories de traces et l'état d'activation 
		/// des traces relatifs
		/// </summary>
		private static Hashtable m_local_hshSwitches = new Hashtable();


		/// <summary>
		/// Shared by all callers. Its flat totals and its call tree keep accumulating until
		/// TgProfiler.Reset is called.
		/// </summary>
		private static Profile.TgProfiler m_local_ProfilingTool = new Profile.TgProfiler();

		/// <summary>
		/// Checked before each start or stop. If it changes between a matching pair of calls, the
		/// pair is split and the clock can stay started.
		/// </summary>
		private static bool m_local_bProfilingEnabled = true;

		/// <summary>
		/// Gates only the category Trace and TraceException. TraceModel and RefreshModelView ignore
		/// it.
		/// </summary>
		private static bool m_local_bTracingEnabled = true;

		#endregion

		/// <summary>
		/// Hashtable.Add throws on a duplicate key, so each category must appear exactly once in
		/// this table.
		/// </summary>
		static DebugMonitor()
		{
			// En dur
			m_local_hshCategories.Add(TraceCategory.CoreEvents,			"Core.Events");
			m_local_hshCategories.Add(TraceCategory.CoreOther,			"Core.Other");
			m_local_hshCategories.Add(TraceCategory.CoreSelection,		"Core.Selection");
			m_local_hshCategories.Add(TraceCategory.CoreUpdateMgr,		"Core.UpdateManager");
			m_local_hshCategories.Add(TraceCategory.DiagramEditor,		"Diagram.Editor");
			m_local_hshCategories.Add(TraceCategory.DiagramLayout,		"Diagram.Layout");
			m_local_hshCategories.Add(TraceCategory.DiagramManager,		"Diagram.Manager");
			m_local_hshCategories.Add(TraceCategory.DiagramOther,		"Diagram.Other");
			m_local_hshCategories.Add(TraceCategory.DiagramUpdater,		"Diagram.Updater");
			m_local_hshCategories.Add(TraceCategory.Exception,			"Exception");
			m_local_hshCategories.Add(TraceCategory.ModelOther,			"Model.Other");
			m_local_hshCategories.Add(TraceCategory.ModelView,			"Model.View");
			m_local_hshCategories.Add(TraceCategory.PlatformDSModel,	"Platform.DSModel");
			m_local_hshCategories.Add(TraceCategory.PlatformOther,		"Platform.Other");
			m_local_hshCategories.Add(TraceCategory.PlatformPeformers,	"Platform.Performers");
			m_local_hshCategories.Add(TraceCategory.PlatformSCModel,	"Platform.SCModel");
			m_local_hshCategories.Add(TraceCategory.Patterns,			"Patterns");
			m_local_hshCategories.Add(TraceCategory.Temporary,			"Temporary");
			m_local_hshCategories.Add(TraceCategory.Unspecified,		"Unspecified");

			// Par défaut toutes les catégories sont actives
			ArrayList lstCategories = BuildCategoriesList();
			// Switches are created from BuildCategoriesList, not from the enum itself, so that
			// list decides which categories start active.
			for (int nIndex = 0; nIndex < lstCategories.Count; nIndex++)
			{
				TraceCategory enCategory = (TraceCategory) lstCategories[nIndex];
				SetSwitch(enCategory, true);
			}
			
		}

		#region API de trace
		[Conditional("DIAGNOSTICS")]
		public static void Trace(Object objSender, string sText)
		{
		}

		[Conditional("DIAGNOSTICS")]
		public static void Trace(Object objSender, string sTitle, string sDetails)
		{
		}

		[Conditional("DIAGNOSTICS")]
		public static void Trace(Object objSender, TraceCategory enCategory, string sTitle, string sDetails)
		{
			// Both checks must pass. For example, after SetSwitch(DiagramLayout, false),
			// DiagramLayout traces are dropped even though tracing is globally on.
			if (m_local_bTracingEnabled && IsTraceActive(enCategory))
			{
				GetViewInstance().AddTrace(	objSender,
											GetCategoryName(enCategory),
											sTitle,
											sDetails);
			}
		}

		[Conditional("DIAGNOSTICS")]
		public static void TraceException(Object objSender, Exception objException)
		{
			if (m_local_bTracingEnabled && IsTraceActive(TraceCategory.Exception))
			{
				GetViewInstance().AddException(	objSender,
												objException);
			}
		}

		[Conditional("DIAGNOSTICS")]
		public static void TraceModel(Object objSender, string sCategory, string sEvent)
		{
		}

		[Conditional("DIAGNOSTICS")]
		public static void TraceModel(Object objSender, string sCategory, string sEvent, string sText)
		{
			// No flag or switch is checked here, so every call reaches the view and shows it.
			GetViewInstance().AddTraceModel(objSender, sCategory, sEvent, sText);
		}

		[Conditional("DIAGNOSTICS")]
		public static void RefreshModelView()
		{
			GetViewInstance().FillFromModel(ModelAccess.getInstance());
		}

		[Conditional("DIAGNOSTICS")]
		public static void RefreshModelView(DebugModelTree mtree)
		{
			GetViewInstance().FillFromModel(mtree);
		}

		#endregion

		#region API de profilage
		[Conditional("DIAGNOSTICS")]
		public static void ProfileClockStart(string sName)
		{
			if (m_local_bProfilingEnabled)
				m_local_ProfilingTool.StartClocking(sName);
		}

		/// <summary>
		/// The call tree pops only when sName matches its innermost running clock. Starts and stops
		/// must therefore nest, like A start, B start, B stop, A stop.
		/// </summary>
		[Conditional("DIAGNOSTICS")]
		public static void ProfileClockStop(string sName)
		{
			if (m_local_bProfilingEnabled)
				m_local_ProfilingTool.StopClocking(sName);
		}
		#endregion


		#region Méthodes privées
		/// <summary>
		/// The window is recreated if it was never built or has been closed and disposed. It is
		/// shown on every call, so any trace makes it visible.
		/// </summary>
		private static TgDebugView GetViewInstance()
		{
			if (	m_local_objTraceView == null || 
					m_local_objTraceView.IsDisposed == true)
			{
				m_local_objTraceView = new TgDebugView();
			}

			m_local_objTraceView.Show();

			return m_local_objTraceView;
		}
		#endregion


		#region Méthodes internes


		internal static string GetCategoryName(TraceCategory enCategory)
		{
			string sCategoryName = "";

			// The Hashtable indexer returns null for a missing key, which makes this method return
			// an empty name.
			object objTemp = m_local_hshCategories[enCategory];
			if (objTemp != null)
			{
				sCategoryName = objTemp as string;
			}
			return sCategoryName;

		}

		internal static ArrayList BuildCategoriesList()
		{
			ArrayList lstCategories = new ArrayList();

			lstCategories.Add(TraceCategory.Unspecified);
			lstCategories.Add(TraceCategory.Exception);

			lstCategories.Add(TraceCategory.CoreEvents);
			lstCategories.Add(TraceCategory.CoreSelection);
			lstCategories.Add(TraceCategory.CoreUpdateMgr);
			lstCategories.Add(TraceCategory.CoreOther);

			lstCategories.Add(TraceCategory.DiagramEditor);
			lstCategories.Add(TraceCategory.DiagramLayout);
			lstCategories.Add(TraceCategory.DiagramManager);
			lstCategories.Add(TraceCategory.DiagramUpdater);
			lstCategories.Add(TraceCategory.DiagramOther);

			lstCategories.Add(TraceCategory.ModelOther);
			lstCategories.Add(TraceCategory.ModelView);

			lstCategories.Add(TraceCategory.PlatformDSModel);
			lstCategories.Add(TraceCategory.PlatformSCModel);
			lstCategories.Add(TraceCategory.PlatformPeformers);
			lstCategories.Add(TraceCategory.PlatformOther);

			lstCategories.Add(TraceCategory.Patterns);
			lstCategories.Add(TraceCategory.Temporary);

			return lstCategories;
		}



		internal static bool IsTraceActive(TraceCategory enCategory)
		{
			bool bIsActive = false;
			// A missing entry counts as inactive. A stored entry is a boxed bool and is unboxed
			// here.
			object objTemp = m_local_hshSwitches[enCategory];
			if (objTemp != null)
			{
				bIsActive = (bool) objTemp;
			}
			return bIsActive;
		}


		internal static void SetSwitch(TraceCategory enCategory, bool bValue)
		{
			// Index assignment adds or overwrites, unlike Add, so calling this again for a
			// category just replaces its state.
			m_local_hshSwitches[enCategory] = bValue;
		}

		internal static TgProfiler GetProfilingTool()
		{
			return m_local_ProfilingTool;
		}

		internal static void SetProfilingEnabled(bool bValue)
		{
			m_local_bProfilingEnabled = bValue;
		}


		internal static void SetTracingEnabled(bool bValue)
		{
			m_local_bTracingEnabled = bValue;
		}
		#endregion
	}
}
