namespace com.tormera.modules.impl.nlayout.alg.legacy.geometry
{
    using java.util;
    
    /// <summary>
    /// A sparse row of cells. Storage starts at the column of the first add, and columns to its
    /// left grow a separate array, so any int column can be stored.
    /// </summary>
    public sealed class Row
    {
        
        /// <remarks>The cells with negative indexex (invisible cells).
        /// When cell has invisible margins, then some of elements
        /// out of cell bounds are placed in this array.
        /// </remarks>
        private Vector minus;

        /// <remarks>The cells with positive indexex (visible cell).</remarks>
        private Vector plus;

        /// <remarks>The offset of the first position of the row.</remarks>
        private int minindex;
        
        /// <remarks>Adds element to the given cell position.</remarks>
        public void  add(Element element, int cell)
        {
            if (plus == null)
            {
                plus = new Vector();
                // The first added column becomes the base. Later indexes are taken relative to it.
                minindex = cell;
            }
            
            cell -= minindex;
            if (cell >= 0)
            {
                while (plus.size() <= cell)
                    plus.addElement(null);
                if (plus.elementAt(cell) == null)
                {
                    plus.setElementAt(new Cell(), cell);
                }
                ((Cell) plus.elementAt(cell)).add(element);
            }
            else
            {
                // Left of the base, the offset maps -1 to 0 and -2 to 1. For example, with
                // minindex 5, column 3 is offset -2 and slot 1 of minus.
                cell = - cell - 1;
                if (minus == null)
                    minus = new Vector();
                while (minus.size() <= cell)
                    minus.addElement(null);
                if (minus.elementAt(cell) == null)
                {
                    minus.setElementAt(new Cell(), cell);
                }
                ((Cell) minus.elementAt(cell)).add(element);
            }
        }
        
        /// <remarks>Returns Cell object of the given position.</remarks>
        public Cell getCell(int cell)
        {
            // A column never written returns null instead of an empty cell, so callers must treat
            // null as an empty cell.
            if (plus == null)
                return null;
            cell -= minindex;
            if (cell >= 0)
            {
                if (cell >= plus.size())
                    return null;
                return (Cell) plus.elementAt(cell);
            }
            else
            {
                if (minus == null)
                    return null;
                cell = - cell - 1;
                if (cell >= minus.size())
                    return null;
                return (Cell) minus.elementAt(cell);
            }
        }
        
        public Row()
        {
            plus = null;
            minus = null;
        }
    }
}
