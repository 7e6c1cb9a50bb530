namespace Elrevia.Together.DrawingSurface.ShapeLayout
{
  /// <summary>
  /// A grid-bag layout of shapes (in no file; written from its callers, 086's ActorShape and
  /// ObjectShape, which place their shapes in one column, row by row): the rows are stacked from
  /// top to bottom as the shapes were added, and a row with vertical weight takes the extra space.
  /// </summary>
  public class GridBagLayout : StackLayout
  {
    public GridBagLayout()
      : base(true)
    {
    }
  }

  /// <summary>
  /// A shape's place in a GridBagLayout; of the grid's settings the vertical weight is the one a
  /// single column uses.
  /// </summary>
  public class GridBagConstraints : StackLayout.Constraints
  {
    public const int BOTH = 1;
    public const int HORIZONTAL = 2;
    public const int NORTH = 11;
    public const int NORTHWEST = 18;

    public GridBagConstraints(int gridx, int gridy, int gridwidth, int gridheight, double weightx, double weighty,
      int anchor, int fill, Insets insets, int ipadx, int ipady)
      : base(weighty > 0 ? USEEXTRASPACE : 0)
    {
    }
  }
}
