/*
 * Ordered list of property sheet items that the grid uses as its selected object; Add skips null
 * items, and FindByName returns the first item whose name matches, or null.
 */
using System;
using System.Collections;

namespace Elrevia.Together.InternalAPI.UI.PropertySheet
{
	internal class PropertySheetItems : IPropertySheetItems
	{
		private ArrayList m_arrList;
		
		public PropertySheetItems()
		{
			m_arrList = new ArrayList();
		}

		public int Count
		{
			get { return m_arrList.Count;}
		}

		public IPropertySheetItem this[int nIndex]
		{
			get { return m_arrList[nIndex] as IPropertySheetItem;}
		}

		public void Add(IPropertySheetItem objPropertySheetItem)
		{
			if ( objPropertySheetItem != null )
				m_arrList.Add(objPropertySheetItem);
		}

		public IPropertySheetItem FindByName(string sName)
		{
			IPropertySheetItem objPropertySheet = null;
			for(int i=0;i<Count;i++)
			{
				// Linear scan; with duplicate names, later items are never found.
				if ( sName.Equals(this[i].Name) )
				{
					objPropertySheet = this[i];
					break;
				}
			}
			return objPropertySheet;
		}
	}
}
