/*
 * Holds a flat list of components beside a name-keyed site table it shares with its creator.
 * Construction copies each site's component into the list; Add, Remove and Clear change only the
 * list; the name indexer reads the shared table.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace Elrevia.Studio.Host
{
	// Backs the Container.Components collection.	
	internal class DesignerComponentCollection : ComponentCollection, IDisposable
	{
		internal DesignerComponentCollection
			(IDesignerHost designerHost, System.Collections.Hashtable sites) : base(new IComponent[0]) 
		{ 
			m_designerHost = designerHost;
			m_sitesList = sites;
			if (sites != null) 
			{
				foreach (ISite s in sites.Values) 
				{
					InnerList.Add(s.Component);
				}
			}
		}

		public void Dispose()
		{
			m_designerHost = null;
			m_sitesList = null;
		}

		public override IComponent this[string name] 
		{
			get 
			{
				if (name == null || name.Length == 0) 
					return null;

				// The lookup uses the table's own comparer, and the container builds it
				// case-insensitive, so "button1" finds a site stored as "Button1". A missing name
				// yields null.
				ISite site = (ISite)m_sitesList[name]; 
				return site != null ? site.Component : null;
			}
		}

		/// Called by DesignerContainer to update the collection.
		internal void Add(ISite s) 
		{
			InnerList.Add(s.Component);
		}

		internal void Clear() 
		{
			InnerList.Clear();
		}

		internal void Remove(ISite s) 
		{
			InnerList.Remove(s.Component);
		}

		IDesignerHost m_designerHost;		// our host.
		System.Collections.Hashtable m_sitesList;	// list of sites created during load.
	}

}
