/*
 * Holds AdapterInfoItem entries in an ArrayList and answers queries by position: which positions
 * use a given adapter, and which distinct adapters or DataSets a set of positions refers to.
 * Display names feed both the AdapterNames array and Sort, so that array follows item order.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Data.OracleClient;
using System.Data.SqlClient;
using Elrevia.Studio.ToolsAPI;

namespace Elrevia.Studio.TypeMappings
{
	public class AdapterInfoList
	{
		public ArrayList items;

		public AdapterInfoList()
		{
			items = new ArrayList();
		}

		public int Count
		{
			get { return items.Count; }
		}

		public AdapterInfoItem this[int index]
		{
			get { return items[index] as AdapterInfoItem; }
		}
    
		/// <summary>
		/// Collects, in ascending order, the positions whose Adapter is the very same object
		/// (reference comparison). No match yields an empty array.
		/// </summary>
		public int[] AdpaterEntries( IDataAdapter adapter )
		{
			ArrayList entries = new ArrayList();
			for (int i = 0; i < Count; i++) 
			{
				if ( this[i].Adapter == adapter )
					entries.Add( i );
			}
			return (int[])entries.ToArray( typeof( int ) );
		}
    
		public string[] AdapterNames
		{
			get
			{
        string[]	names = new string[Count];
        for( int i = 0, cnt = Count; i < cnt; i++ )
							names[i] = this[i].DisplayName;

				return names;
			}
		}
    
		public void Add(AdapterInfoItem item)
		{
			items.Add(item);
		}
    
		public void Add(IDataAdapter adapter, DataTable table)
    {
			Add(new AdapterInfoItem(adapter, table));
		}

		/// <summary>
		/// Removes duplicate adapters while keeping the order in which they first appear. With
		/// items 0=A, 1=B, 2=A, the indices {1,2,0} give [B,A]. An index out of range throws.
		/// </summary>
		public IDataAdapter[] GetAdapters(int[] indices)
		{
			ArrayList sresult = new ArrayList();

			foreach (int index in indices)
			{
				IDataAdapter adapter = this[index].Adapter;
				if (!DesignerUtil.CollectionContains(sresult, adapter))
					sresult.Add(adapter);
			}

			return (IDataAdapter[])sresult.ToArray(typeof(IDataAdapter));
		}

		/// <summary>
		/// Applies the same first-seen deduplication to the DataSet that owns each item's table.
		/// </summary>
		public DataSet[] GetSchemas(int[] indices)
		{
			ArrayList sresult = new ArrayList();

			foreach (int i in indices)
			{
				DataSet schema = this[i].Table.DataSet;
				if (!DesignerUtil.CollectionContains(sresult, schema))
					sresult.Add(schema);
			}

			return (DataSet[])sresult.ToArray(typeof(DataSet));
		}

		public void Sort()
		{
			object[] arr = items.ToArray();
			// AdapterNames builds a fresh key array that is sorted in step with arr, so the items
			// end up ordered by DisplayName. Items with equal names may come out in any order.
			Array.Sort(AdapterNames, arr);
			items = new ArrayList(arr);
		}
	}
}
