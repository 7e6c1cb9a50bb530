using java.util;

namespace com.tormera.modules.impl.nlayout.alg.legacy.geometry
{
/**
 * The facility that partitions the 2-d space into cells of the same size.
 * Multiple graphical objects are ordered into a corresponding (row;column) pair.
 * 
 * The class facilitates the spatial organization of graphical elements thus
 * allowing to efficiently eliminate objects that are too far apart - and do not
 * interact.
 */
public sealed class Lattice
{
    /// <summary>
    /// A single cellSize serves as both width and height. It must be positive, or the column and
    /// row calculations divide by zero.
    /// </summary>
    private int cellSize;           // Cell size
    private Vector negativeRows;    // Rows containing elements w/ negative y
    private Vector rows;            // Rows containing elements w/ positive+zero y
    /// <summary>
    /// This is the row of the first element ever added, not a true minimum. Rows at or above it
    /// index rows; rows below it go to negativeRows, mirrored as -(offset)-1.
    /// </summary>
    private int minNegativeRow;    // Minimal row number for which there are elements

    //
    // public methods
    //
    
    /**
     * Constructs new lattice using the specified cell size.
     *
     * clarification: both the width and height of a cell, meassured
     * in units, are equal to cellSize.
     */
    public Lattice(int cellSize)
    {
        negativeRows = null;
        rows = null;
        this.cellSize = cellSize;
    }

    /**
     * Calculates and returns the zero-based column number for the given point.
     * Eg, for a Lattice constructed with {@link #cellSize cellSize}=1 and x = 2 the
     * column number of 2 will be returned.
     *
     * @return a zero-based number of the column associated with x.
     */
    public int calculateCol(int x)
    {
        // This is floor division. Plain integer division truncates toward zero, which would put
        // x=-1 into column 0. Example with cellSize=10: x=-1 gives column -1, x=-10 gives -1, and
        // x=-11 gives -2.
        return (x < 0) ? -((-x-1)/cellSize)-1 : x/cellSize;
    }

    /**
     * Calculates and returns the zero-based row number for the given point.
     * Eg, for a Lattice constructed with {@link #cellSize cellSize}=1 and y = 2 the
     * row number of 2 will be returned.
     *
     * @return a zero-based number of the row associated with y.
     */
    public int calculateRow(int y)
    {
        return (y < 0) ? -((-y-1)/cellSize)-1 : y/cellSize;
    }

    /**
     * Calculates the x-component of the point inside the cell.
     *
     * only one argument may be negative, meaning the x-component of the 
     * global point, but not both
     */
    public int calculateInnerX(int x)
    {
        // This stays in 0..cellSize-1 for negative x. Example with cellSize=10: x=-1 gives 9 and
        // x=-10 gives 0. Plain % would return a negative remainder.
        return (x < 0) ? cellSize-1-(-x-1)%cellSize : x%cellSize;
    }

    /**
     * Calculates the y-component of the point inside the cell.
     *
     * only one argument may be negative, meaning the y-component of the 
     * global point, but not both
     */
    public int calculateInnerY(int y)
    {
        return (y < 0) ? cellSize-1-(-y-1)%cellSize : y%cellSize;
    }

    /**
     * Returns cell sizeX.
     * @return cell sizeX
     */
    public int getCellWidth()
    {
        return cellSize;
    }

    /**
     * Returns cell sizeY.
     * @return cell sizeY
     */
    public int getCellHeight()
    {
        return cellSize;
    }

    /**
     * Removes all elements from this lattice.
     */
    public void clear()
    {
        negativeRows = null;
        rows = null;
    }

    /**
     * Checks if this lattice is empty, i.e. if this lattice does not 
     * contain any elements.
     *
     * @return true if this lattice does not contain any elements.
     */
    public bool isEmpty()
    {
        // Emptiness only reflects whether anything was ever added since clear(). Removing every
        // element does not make this true again.
        return rows == null;
    }

    /**
     * Adds element to the specified cell positioned at the specified row (cy), column (cx).
     */
    public void add(Element element, int row, int col)
    {
        if (rows == null)
        {
            rows = new Vector();
            minNegativeRow = row;
        }

        // Rows are stored relative to minNegativeRow. Offset 0 is the first row that was added.
        row -= minNegativeRow;
        if (row >= 0)
        {
            // The Vector is padded with nulls so that row is a valid index. Untouched rows stay
            // null until an element lands in them.
            while(rows.size() <= row)
            {
                rows.addElement(null);
            }
            if (rows.elementAt(row) == null)
            {
                rows.setElementAt(new Row(), row);
            }
            ((Row)rows.elementAt(row)).add(element, col);
        }
        else
        {
            // Offsets -1, -2 and so on map to indices 0, 1 and so on in negativeRows.
            row = -row-1;

            if (negativeRows == null)
            {
                negativeRows = new Vector();
            }
            while(negativeRows.size() <= row)
            {
                negativeRows.addElement(null);
            }
            if (negativeRows.elementAt(row) == null)
            {
                negativeRows.setElementAt(new Row(), row);
            }
            ((Row)negativeRows.elementAt(row)).add(element, col);
        }
    }

    /**
     * Removes element from the specified cell.
     *
     * @throws RuntimeException if the element was not added to the specified
     * cell.
     */
    public void remove(Element element, int row, int col)
    {
        Cell cell = getCell(row, col);
        // A missing cell is reported as an error. Whether the element itself is present is left to
        // Cell.remove.
        if (cell == null)
        {
            throw new java.lang.RuntimeException("LATT001");
        }
        cell.remove(element);
    }

    //
    // data access
    //

    /**
     * Returns cell at the specified row and column.
     *
     * Not all cells may be populated yet. In that case method may return null.
     */
    public Cell getCell(int row, int col)
    {
        if (rows == null)
        {
            return null;
        }

        // The same relative mapping as in add is used, so lookups agree with where elements were
        // stored.
        row -= minNegativeRow;
        if (row >= 0)
        {
            if (row >= rows.size())
            {
                return null;
            }
            Row r = (Row)rows.elementAt(row);
            if (r == null)
            {
                return null;
            }
            return r.getCell(col);
        }
        else
        {
            if (negativeRows == null)
            {
                return null;
            }
            row = -row-1;
            if (row >= negativeRows.size())
            {
                return null;
            }
            Row r = (Row)negativeRows.elementAt(row);
            if (r == null)
            {
                return null;
            }
            return r.getCell(col);
        }
    }
}
}
