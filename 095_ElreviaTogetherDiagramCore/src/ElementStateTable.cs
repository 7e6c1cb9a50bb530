/*
 * Groups diagram elements by an integer state in a Hashtable of lists.
 */
using System.Collections;
using Elrevia.Together.OpenAPI3.Diagram.Element;


namespace Elrevia.Together.DiagramCore
{
	/// <summary>
	/// Summary description for ElementStateTable.
	/// </summary>
	internal class ElementStateTable
	{
		internal ElementStateTable()
		{
		}
		
		public void addElement( IDiagramElement diagElem, int state )
		{
			IList listTable = myTable[state] as IList;
			if ( listTable == null )
			{
				listTable = new ArrayList();
				myTable.Add( state, listTable );
			}
			// The same element may be added more than once and is kept each time.
			listTable.Add( diagElem );
		}
		public IList getElements( int state )
		{
			// Returns null for a state that has no elements yet.
			return myTable[state] as IList;
		}
		public void clear()
		{
			myTable.Clear();
		}

		private Hashtable myTable = new Hashtable();
	}
}
