using System;
using System.Collections;

namespace Elrevia.Together.Core.Diagnostics.Profile
{
	/// <summary>
	/// Description d'un item de profilage.
	/// </summary>
	internal class TgClockingTreeItem
	{
		#region Attributs Privés
		/// <summary>
		/// Parent direct de cet item
		/// </summary>
		private TgClockingTreeItem		m_objParent		=	null;
		/// <summary>
		/// Informations de profilage pour cet item
		/// </summary>
		private TgClocking				m_objClocking	=	null;
		/// <summary>
		/// Liste des enfants de cet item
		/// </summary>
		private Hashtable m_lstChildren = new Hashtable();
		#endregion
		/// <summary>
		/// Construit un item avec le parent spécifié et un nom associé à l'appel de profilage.
		/// </summary>
		/// <param name="objParent">Parent direct de l'item - null si c'est la racine.</param>
		/// <param name="sName">Nom associé à l'appel de profilage.</param>
		public TgClockingTreeItem(TgClockingTreeItem objParent, string sName)
		{
			m_objParent = objParent;
			m_objClocking = new TgClocking(sName);
		}


		#region Proprietés
		/// <summary>
		/// Retourne le parent direct de cet item de profilage.
		/// Il est de type TgClockingTreeItem et non pas TgClockingTree.
		/// On remonte donc juste d'un niveau.
		/// </summary>
		public TgClockingTreeItem Parent
		{
			get
			{
				return m_objParent;
			}
		}

		/// <summary>
		/// Accède aux informations de profilage pour cet item.
		/// </summary>
		public TgClocking Clocking
		{
			get
			{
				return m_objClocking;
			}
		}


		/// <summary>
		/// Retourne le temps relatif de profilage dans le temps total
		/// concernant cet item et son parent direct.
		/// </summary>
		public double ExpendedTimeRatio
		{
			get
			{
				// The root always shows 100 percent.
				double dRatio = 100; // valeur par défaut.
				if (m_objParent != null)
				{
					// Double division by zero does not throw, so a zero parent total gives
					// infinity or NaN rather than reaching the catch.
					try
					{
						// Relative to the direct parent only; for example 0.5 s under a 2 s parent
						// gives 25.
						dRatio = ((m_objClocking.ExpendedTime) / (m_objParent.Clocking.ExpendedTime))*100.0;
					}
					catch (Exception)
					{
						dRatio = 0;
					}
				}
				return dRatio;
			}
		}



		/// <summary>
		/// Retourne la liste des items de profilage enfants de cet item.
		/// </summary>
		public ArrayList Children
		{
			get 
			{
				ArrayList lstTemp	=	new ArrayList();
				IDictionaryEnumerator objEnum = m_lstChildren.GetEnumerator();
				while (objEnum.MoveNext())
				{
					lstTemp.Add(objEnum.Value);
				}
				// Sorted by ratio, largest first; built as a new list on each access, so changes
				// to it do not affect the item.
				lstTemp.Sort(new TgClockingTreeItem.ItemComparer());
				return lstTemp;
			}
		}
		#endregion

		public TgClockingTreeItem GetAddChild(string sName)
		{
			// Children are keyed by name, so names are unique among siblings.
			TgClockingTreeItem objChild = m_lstChildren[sName] as TgClockingTreeItem;
			if (objChild == null)
			{
				objChild = new TgClockingTreeItem(this, sName);
				m_lstChildren[sName] = objChild;
			}
			return objChild;
		}

		/// <summary>
		/// Représentation textuelle de cet item de profilage.
		/// </summary>
		public string AsText
		{
			get 
			{
				// Example: "25.00% [Load, 4, 0.500, 0.125 ]".
				string sText = ExpendedTimeRatio.ToString("F2");
				sText	+= "% [";
				sText	+= m_objClocking.Name;
				sText	+= ", " + m_objClocking.Calls.ToString();
				sText	+= ", " + TgClocking.Format(m_objClocking.ExpendedTime);
				sText	+= ", " + TgClocking.Format(m_objClocking.TimePerCall);
				sText	+= " ]";
				return sText;
			}
		}


		/// <summary>
		/// Description d'une instance de comparateur d'items de profilage
		/// </summary>
		private class ItemComparer : IComparer
		{
			public int Compare(Object x, Object y)
			{
				int nRes = 0;
				TgClockingTreeItem objX = x as TgClockingTreeItem;
				TgClockingTreeItem objY = y as TgClockingTreeItem;
				// Descending order by ratio; equal ratios keep no defined order since
				// ArrayList.Sort is not stable.
				if (objX.ExpendedTimeRatio > objY.ExpendedTimeRatio)
				{
					nRes = -1;
				}
				else if (objX.ExpendedTimeRatio < objY.ExpendedTimeRatio)
				{
					nRes = 1;
				}
				else
				{
					nRes = 0;
				}
				return nRes;
			}
		}
	}
}
