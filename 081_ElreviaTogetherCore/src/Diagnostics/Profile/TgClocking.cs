using System;

namespace Elrevia.Together.Core.Diagnostics.Profile
{
	/// <summary>
	/// Description d'une instance de chrono
	/// </summary>
	internal class TgClocking
	{
		#region Attributs privés
		/// <summary>
		/// Nom du chrono.
		/// </summary>
		private string m_local_sName;
		/// <summary>
		/// Nombre de fois où le chrono a été démarré-arrêté. 
		/// Complément du temps écoulé.
		/// </summary>
		private ulong m_local_nCalls;
		/// <summary>
		/// Durée écoulée au total entre les démarrage-arrêt du chrono.
		/// </summary>
		private double m_local_nExpendedTime;
		/// <summary>
		/// Instant du dernier démarrage du chrono.
		/// </summary>
		private DateTime m_local_objStartTime;
		/// <summary>
		/// Etat du chrono (démarré ou arrêté).
		/// </summary>
		private bool m_local_bIsStarted;
		#endregion

		/// <summary>
		/// Construit le chrono pour un appel de profilage.
		/// </summary>
		/// <param name="sName">Nom du point de profilage auquel cette instance est associée.</param>
		public TgClocking(string sName)
		{
			m_local_sName = sName;
			m_local_nCalls = 0;
			m_local_nExpendedTime = 0;
			m_local_bIsStarted = false;
		}

		/// <summary>
		/// Démarre l'instance de profilage courante.
		/// </summary>
		public void Start()
		{
			// A second Start while running is ignored, keeping the first start time; nested uses
			// of the same name count once.
			if (!m_local_bIsStarted)
			{
				m_local_objStartTime = DateTime.Now;
				m_local_bIsStarted = true;
			}
		}

		/// <summary>
		/// Arrête l'instance de profilage courante.
		/// </summary>
		public void Stop()
		{
			// Stop without a matching Start does nothing and adds no call.
			if (m_local_bIsStarted)
			{
				DateTime objStopTime = DateTime.Now;
				// Measured with the wall clock, so a system clock change during a measurement
				// skews the total.
				TimeSpan objSpan = objStopTime - m_local_objStartTime;
				m_local_nCalls++;
				// Time is stored in seconds; for example 3 calls of 0.2 s give 0.6.
				m_local_nExpendedTime += objSpan.TotalSeconds;
				m_local_bIsStarted = false;
			}
		}


		#region Proprietés
		/// <summary>
		/// Nom du point de profilage
		/// </summary>
		public string Name { get { return m_local_sName; } }

		/// <summary>
		/// Nombre d'appels du point de profilage
		/// </summary>
		public ulong Calls { get { return m_local_nCalls; } }

		/// <summary>
		/// Temps écoulé pour les appels du point de profilage
		/// </summary>
		public double ExpendedTime 
		{
			get 
			{ 
				return m_local_nExpendedTime; 
			} 
			// Settable so the tree can replace the root total with the sum of its children.
			set
			{ 
				m_local_nExpendedTime = value; 
			}
		}

		/// <summary>
		/// Temps moyen par appel du point de profilage
		/// </summary>
		public double TimePerCall
		{
			get 
			{
				double dTemp = 0;
				// Zero calls gives 0 rather than dividing by zero.
				if (m_local_nCalls > 0)
				{
					dTemp = m_local_nExpendedTime / m_local_nCalls;
				}
				return dTemp; 
			}
		}

		/// <summary>
		/// Représentation texte du point de profilage
		/// </summary>
		public string AsText
		{
			get
			{
				string sText = m_local_sName;
				// Fields are comma separated: name, calls, total seconds, seconds per call.
				sText = sText + "," + m_local_nCalls.ToString();
				sText = sText + "," + Format(m_local_nExpendedTime);
				sText = sText + "," + Format(TimePerCall);
				return sText;
			}
		}
		#endregion

		internal static string Format(double dTime)
		{
			// Three decimals, so durations under half a millisecond show as 0.000.
			return dTime.ToString("F3");
		}
	}
}
