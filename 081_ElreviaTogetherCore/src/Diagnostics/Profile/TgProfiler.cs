using System;
using System.Collections;
using System.Windows.Forms;

namespace Elrevia.Together.Core.Diagnostics.Profile
{
	/// <summary>
	/// Classe de profilage.
	/// </summary>
	public class TgProfiler
	{
		/// <summary>
		/// Liste des informations de profilage par nom
		/// </summary>
		private Hashtable m_lstClockings = new Hashtable();

		/// <summary>
		/// Arbre de profilage
		/// </summary>
		private TgClockingTree m_objClockTree = new TgClockingTree();

		public TgProfiler()
		{
		}

		/// <summary>
		/// Démarrage d'un point de profilage
		/// </summary>
		/// <param name="sName">Nom du point de profilage</param>
		public void StartClocking(string sName)
		{
			// Starting also creates the named entry in the flat list if absent.
			TgClocking objClock = GetAddClocking(sName);
			objClock.Start();
			// The flat list and the tree are updated separately; the flat list totals all calls of
			// a name whatever its nesting.
			m_objClockTree.StartClocking(sName);
		}


		/// <summary>
		/// Arrêt d'un point de profilage
		/// </summary>
		/// <param name="sName">Nom du point de profilage</param>
		public void StopClocking(string sName)
		{
			// Stopping an unknown name still creates an entry with zero calls.
			TgClocking objClock = GetAddClocking(sName);
			objClock.Stop();
			m_objClockTree.StopClocking(sName);
		}

		
		/// <summary>
		/// Efface toutes les informations du profiler remises à 0.
		/// </summary>
		public void Reset()
		{
			// Clears both views together so they stay consistent.
			m_lstClockings.Clear();
			m_objClockTree.Reset();
		}

		/// <summary>
		/// Méthode de reporting des résultats de profilage.
		/// Elle fournit en résultat une chaîne formattée prête 
		/// à être envoyée à la sortie souhaitée.
		/// </summary>
		public string Report(TreeView tvwProfileTree)
		{
			string sReport = "";
			// The header uses the current local date and time.
			sReport = sReport + "Profiling Report " + DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToLongTimeString() + "\r\n";
			ArrayList lstClockings = GetClockings();
			for (int nIndex = 0; nIndex < lstClockings.Count; nIndex++)
			{
				TgClocking objClocking = lstClockings[nIndex] as TgClocking;
				sReport = sReport + objClocking.AsText + "\r\n";
			}

			// Also fills the given tree view, so it must be called on the thread owning that
			// control.
			m_objClockTree.FillTree(tvwProfileTree);
			return sReport;
		}


		#region Accès interne
		public ArrayList GetClockings()
		{
			ArrayList lstClocks = new ArrayList();
			IDictionaryEnumerator objEnum = m_lstClockings.GetEnumerator();
			while (objEnum.MoveNext())
			{
				// Order follows hash table enumeration and is not defined.
				lstClocks.Add(objEnum.Value);
			}
			return lstClocks;
		}
		#endregion


		private TgClocking GetAddClocking(string sName)
		{
			TgClocking objClocking = m_lstClockings[sName] as TgClocking;
			if (objClocking == null)
			{
				objClocking = new TgClocking(sName);
				m_lstClockings[sName] = objClocking;
			}
			return objClocking;
		}
	}
}
