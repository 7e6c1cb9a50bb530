using System.Drawing;

namespace Elrevia.Together.Diagram.Basics.Diagram
{
	/**
	 * Represents the bounds of an object.
	 *
	 * @see ILayoutItem
	 *
	 * @since 11.0
	 */
    public interface IBoundedFigure
    {
    	/**
    	 * Returns object margin accross layout algorithms.
    	 * The bounds do not include object margin.
    	 *
    	 * @return object margin
    	 * @since 11.0
    	 */
        int getMargin();

		/**
		 * Returns the bounds without object margin.
		 *
		 * @see #getMargin()
		 * @return bounds
		 */
        Rectangle getBounds();

		/**
		 * Sets the bounds without object margin.
		 *
		 * @see #getMargin()
		 * @param bounds
		 */
        void setBounds(Rectangle bounds);

		/**
		 * Clone.
		 *
		 * @return an exact copy of this figure
		 */
	    object clone();
    }
}
