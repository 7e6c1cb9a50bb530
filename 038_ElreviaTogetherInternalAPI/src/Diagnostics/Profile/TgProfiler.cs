namespace Elrevia.Together.InternalAPI.Diagnostics.Profile
{
	using System;
	using System.Collections;
	using System.Windows.Forms;

	/// <summary>
	/// This class provides the integration point for Together's profiling system.
	/// </summary>
	/// <example>
	/// [C#]
	/// <code>
	///
	///		TgProfiler clocking = new TgProfiler();
	///
	///		clocking.StartClocking("PerformOperation"); //start profiling the following procedure..
	///		PerformOperation;  //the profiled procedure..
	///		clocking.StopClocking("PerformOperation");  //stop profiling the procedure..
	///
	///		//Display the profiling information regarding the time occupied starting about "PerformOperation"..
	///		//in the form of a text report..
	///		Console.WriteLine(clocking.Report());
	///
	///	</code>
	///	</example>
	/// <example>
	/// [VB.NET]
	/// <code>
	///
	///		Dim clocking As TgProfiler    //define a profiler object..
	///		clocking = New TgProfiler()
	///
	///		clocking.StartClocking("PerformOperation") ();  //start profiling the following procedure..
	///		PerformOperation;  //the profiled procedure..
	///		clocking.StopClocking("PerformOperation") ();  //stop profiling the procedure..
	///
	///		//Display the profiling information regarding the time occupied starting about "PerformOperation"..
	///		//in the form of a text report..
	///		Console.WriteLine(clocking.Report())
	///
	///	</code>
	///	</example>
	public class TgProfiler
	{
		/// <summary>
		/// A flat table keyed by name only. It totals every clocking of a name, wherever it is
		/// nested in the tree.
		/// </summary>
		private Hashtable m_htClockings = new Hashtable ();

		private TgClockingTree m_tTreeClocking = new TgClockingTree ();

		/// <summary>
		/// Start profiling a procedure.
		/// </summary>
		/// <param name="sName">the procedure name name)</param>
		public void StartClocking (string sName)
		{
			// Feeds both the flat table and the tree, so one call records in both views.
			GetClocking (sName).Start ();
			m_tTreeClocking.StartClocking (sName);
		}

		/// <summary>
		/// Stop profiling a procedure.
		/// </summary>
		/// <param name="sName">the procedure name name)</param>
		public void StopClocking (string sName)
		{
			GetClocking (sName).Stop ();
			// The flat stop always applies, but the tree stop is ignored when names are
			// unbalanced, so the two views can disagree.
			m_tTreeClocking.StopClocking (sName);
		}

		/// <summary>
		/// Delete all existing clockings.
		/// </summary>
		public void Reset ()
		{
			m_htClockings.Clear ();
			m_tTreeClocking.Reset ();
		}

		/// <summary>
		/// Return a string which can be used to display as report.
		/// </summary>
		/// <remarks>
		///   Each line is a procedure, with the following (comma separated) informations:
		///   Name, Number of calls, Expended Time (seconds), Average time per call (seconds) <p />
		///
		///   The time unit is seconds.</remarks>
		/// <returns>A text report of the clocking.</returns>
		public string Report (TreeView tvwProfileTree)
		{
			string sReport = "";
			// Lines are separated by "\r\n". The order of the lines follows hashtable enumeration,
			// not time or name.
			sReport += "Profiling Report " + DateTime.Now.ToShortDateString () + " " + DateTime.Now.ToLongTimeString () + "\r\n";
			ArrayList alClockings = GetClockings ();
			for (int i = 0; i < alClockings.Count; i++) {
				TgClocking objClocking = alClockings[i] as TgClocking;
				sReport += objClocking.AsText + "\r\n";
			}

			// Side effect: also rebuilds the given tree view, which must therefore not be null.
			m_tTreeClocking.FillTree (tvwProfileTree);

			return sReport;
		}

		/// <summary>
		/// Return an ArrayList with all the clockings stored.
		/// </summary>
		/// <returns>An list of TgClocking objects.</returns>
		public ArrayList GetClockings ()
		{
			ArrayList alClockings = new ArrayList ();
			IDictionaryEnumerator de = m_htClockings.GetEnumerator ();
			while (de.MoveNext ()) {
				alClockings.Add (de.Value);
			}
			// Returns the live clocking objects, not copies.
			return alClockings;
		}

		/// <summary>
		/// Return a clocking with that name. If it doesn't already exist, creates one with
		/// that name. This will allow to wrap any allocation
		/// with just a Clocking.StartClocking("GoingToAlloc")
		/// and a
		/// Clocking.StopClocking("GoingToAlloc") around just the
		/// allocation line(!). Without having to recreate constructs
		/// to compensate for non-existance of deallocation on alloc failure.
		/// </summary>
		/// <param name="name">clocking name</param>
		/// <returns></returns>
		private TgClocking GetClocking (string name)
		{
			TgClocking ret = m_htClockings[name] as TgClocking;
			if (ret == null) {
				ret = new TgClocking (name);
				m_htClockings[name] = ret;
			}
			return ret;
		}
	}
}
