/*
 * Holds one changed diagram element with its id and a category bitmask.
 */
using Elrevia.Together.OpenAPI3.Diagram;
using Elrevia.Together.OpenAPI3.Diagram.Element;

namespace Elrevia.Together.DiagramCore
{
	/// <summary>
	/// Summary description for DiagramEventItem.
	/// </summary>
	internal class DiagramEventItem : IDiagramEventItem
	{
		internal DiagramEventItem( IDiagramElement diagElem, int elemId, int category )
		{
			myElement = diagElem;
			myElementId = elemId;
			myCategory = category;
		}

		#region IDiagramEventItem Members

		public int ElementId
		{
			get
			{
				return myElementId;
			}
		}

		public IDiagramElement DiagramElement
		{
			get
			{
				return myElement;
			}
		}

		public int Category
		{
			get
			{
				return myCategory;
			}
            // Settable so DiagramEventGroup.append can merge further category bits into an
            // existing item.
            set
            {
                myCategory = value;
            }
		}

		#endregion

		#region private members 

		private int myCategory;
		private int myElementId;
		private IDiagramElement myElement;
		#endregion

	}
}
