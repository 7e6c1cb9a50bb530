namespace Elrevia.Together.Diagram.Basics.Diagram
{
    /**
     * Represents options for printing a diagram.
     *
     * @since 11.0
     */
    public interface IPrintOptions
    {
        /// <summary>
        /// Page and field sizes used to lay out a diagram for printing.
        /// </summary>
        int getPageWidth();
        int getPageHeight();
        int getFieldWidth();
        int getFieldHeight();
    }
}
