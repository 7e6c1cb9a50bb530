namespace com.tormera.modules.impl.nlayout.alg.legacy.service.layout {
/**
 * Interface contains generic options to pass to a layouter.
 *
 * <code>
 * getLayouter( nodes, edges ).doLayout( nodes, edges );
 * </code>
 */
public interface LayoutOptions {

    /**
     * The quality of layouting will be highest.
     */
    public const int AutomaticLayout = 1;

    /**
     * Only required elements will be relaid.
     */
    public const int IncrementalLayout = 2;

    /**
     * The quality of layouting will be highest.
     */
    public const int SemiautomaticLayout = 3;


    /**
     * Link will be represented as single straight-line segment.
     * Pair of nodes accepts only one link between.
     * Any icon will be placed at straight-line segment
     * which can be better seen at diagonal of the stright-line link.
     */
    public const int StraightLinks = 1;

    /**
     * Link will be built from orthogonal segments.
     * Pair of nodes accepts only one link between.
     * Any icon will be palced at the broken line.
     */
    public const int OrthogonalLinks = 2;


    /**
     * The highest speed.
     */
    public const int DraftQuality = 1;

    /**
     * The middle speed.
     */
    public const int MediumQuality = 2;

    /**
     * The low speed.
     */
    public const int HighQuality = 3;

    /**
     * The low speed.
     */
    public const int SuperHighQuality = 4;


    /**
     * Bottom-most node will be placed near the background, like in ERD diagram.
     */
    public const int FromBottomToTop = 1;

    /**
     * Top-most node will be placed near the background.
     */
    public const int FromTopToBottom = 2;

    /**
     * Right-most node will be placed near the background.
     */
    public const int FromRightToLeft = 3;

    /**
     * Left-most node will be placed near the background.
     */
    public const int FromLeftToRight = 4;


    /**
     * Top-most point of the node will be located on a single horisontal axe.
     */
    public const int Top = 1;

    /**
     * Bottom-most point of the node will be located on a single horisontal axe.
     */
    public const int Bottom = 2;

    /**
     * Center of the node will be located on a single horisontal axe.
     */
    public const int Center = 3;

    /**
     * Direction will be cahanged to achive quality of actual layouting.
     * Such as to make the first node the leftmost one.
     */
    public const int Smart = 4;


    /// <summary>
    /// Each setter takes the constants of the matching group above. The groups reuse the values 1
    /// to 4, so a constant from the wrong group still compiles.
    /// </summary>
    void setLayoutQuality( int quality );
    void setVerticalDirection( int direction );
    void setNodeJustification( int just );
    /// <summary>
    /// Offsets are given in layout coordinates.
    /// </summary>
    void setStartOffset( int x, int y );
    void setPrintGrid( int w, int h );
	void setUserFocus( int x, int y );
}

}
