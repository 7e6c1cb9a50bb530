/*
 * Collects the diagram elements touched by a change, split into a link group and a node group.
 * Each group keys items by element id and holds a category bitmask for each, so repeated reports
 * of one element merge into one item. Queries combine both groups, links first, and filter by
 * category with a bitwise AND.
 */
using System;
using Elrevia.Together.OpenAPI3.Diagram;
using Elrevia.Together.OpenAPI3.Diagram.Element;
using Elrevia.Together.OpenAPI3.Diagram.Shape;
using System.Collections;

namespace Elrevia.Together.DiagramCore
{
	/// <summary>
	/// Summary description for DiagramEvent.
	/// </summary>
	internal class DiagramEvent : Elrevia.Together.OpenAPI3.Diagram.IDiagramEvent
	{
		internal DiagramEvent( int diagramId)
		{
			myDiagramId = diagramId;

			myLinkGroup = new DiagramEventGroup();
			myNodeGroup = new DiagramEventGroup();
		}

		#region IDiagramEvent Members

		public int DiagramID
		{
			get
			{
				return myDiagramId;
			}
		}

		public IDiagramEventGroup LinkGroup
		{
			get
			{
				return myLinkGroup;
			}
		}

		public IDiagramEventGroup NodeGroup
		{
			get
			{
				return myNodeGroup;
			}
		}

        public IDiagramEventItem[] getEventItems()
        {
            IDiagramEventItem[] links = myLinkGroup.getEventItems();
            ArrayList tempAll = new ArrayList();
            // A group returns null when no item matches, so both groups are null-checked.
            if (links != null)
                tempAll.AddRange(links);
            IDiagramEventItem[] nodes = myNodeGroup.getEventItems();
            if (nodes != null)
                tempAll.AddRange(nodes);

            // Unlike a group, this returns an empty array rather than null when nothing is found.
            IDiagramEventItem[] all = new IDiagramEventItem[tempAll.Count];
            tempAll.CopyTo(all, 0);
            return all;
        }

        public IDiagramEventItem[] getEventItems(int category)
        {
            ArrayList tempFiltered = new ArrayList();
            IDiagramEventItem[] links = myLinkGroup.getEventItems(category);
            if (links != null)
                tempFiltered.AddRange(links);
            IDiagramEventItem[] nodes = myNodeGroup.getEventItems(category);
            if (nodes != null)
                tempFiltered.AddRange(nodes);

            IDiagramEventItem[] filter = new IDiagramEventItem[ tempFiltered.Count ];
            tempFiltered.CopyTo(filter, 0);
            return filter;
        }

		public bool isEmpty()
		{
			return myLinkGroup.isEmpty() && myNodeGroup.isEmpty();
		}

        public bool isEmpty(int category)
        {
            // True only when neither group has an item sharing a bit with category.
            return myLinkGroup.isEmpty(category) && myNodeGroup.isEmpty(category);
        }


        public void addLink(IDiagramElement diagElem, int id, int category)
        {
            myLinkGroup.append(diagElem, id, category);
        }

        public void addNode(IDiagramElement diagElem, int id, int category)
        {
            myNodeGroup.append(diagElem, id, category);
        }

        #endregion

        #region private members

        private int myDiagramId;
		private DiagramEventGroup myLinkGroup;
		private DiagramEventGroup myNodeGroup;

		#endregion
    }

    public class DiagramEventGroup : IDiagramEventGroup
    {
        #region Implementation of IDiagramEventGroup

        internal DiagramEventGroup()
        {
        }

        /// <summary>
        /// Items come out in Hashtable order, which is not the order they were added.
        /// </summary>
        public IDiagramEventItem[] getEventItems()
        {
            IDiagramEventItem[] all = new IDiagramEventItem[myTable.Count];
            myTable.Values.CopyTo(all, 0);
            return all;
        }

        public IDiagramEventItem[] getEventItems(int category)
        {
            ArrayList tempFiltered = new ArrayList();
            IDictionaryEnumerator eventEnum = myTable.GetEnumerator();
            IDiagramEventItem eventItem;
            while (eventEnum.MoveNext())
            {
                eventItem = eventEnum.Value as IDiagramEventItem;
                // Any shared bit counts, e.g. category 3 matches an item of category 2.
                if ((category & eventItem.Category) > 0)
                {
                    tempFiltered.Add(eventItem);
                }
            }
            // Stays null when nothing matches, not an empty array.
            IDiagramEventItem[] filter = null;
            if (tempFiltered.Count > 0)
            {
                filter = new IDiagramEventItem[tempFiltered.Count];
                tempFiltered.CopyTo(filter, 0);
            }
            return filter;
        }

        public bool isEmpty()
        {
            return (myTable.Count == 0);
        }

        public bool isEmpty(int category)
        {
            bool result = true;
            IDictionaryEnumerator eventEnum = myTable.GetEnumerator();
            while (eventEnum.MoveNext())
            {
                IDiagramEventItem eventItem = eventEnum.Value as IDiagramEventItem;
                if ((category & eventItem.Category) > 0)
                {
                    result = false;
                    break;
                }
            }
            return result;
        }

        internal void append(IDiagramElement diagElem, int id, int category)
        {
            // An id already present is merged: its category bits are ORed in, even if the element
            // was deleted since.
            if (myTable.ContainsKey(id))
            {
                DiagramEventItem eventItem = myTable[id] as DiagramEventItem;
                eventItem.Category = eventItem.Category | category;
                if (isCategorySelected(category, 64))
                {
                    // Bit 64 in the new category clears bit 128, e.g. item 128 plus 64 gives 192,
                    // then 64.
                    eventItem.Category = eventItem.Category & ~128;
                }
                return;
            }
            else if (diagElem.ElementReference.isDeleted() == false)
            {
                myTable.Add(id, new DiagramEventItem(diagElem, id, category));
            }
        }

        private bool isCategorySelected(int inCategory, int category)
        {
            return (inCategory & category) > 0;
        }

        #endregion

        private Hashtable myTable = new Hashtable();
    }
}
