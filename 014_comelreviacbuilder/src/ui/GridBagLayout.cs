/*
 * Places a container's controls on a grid from the GridBagConstraints stored for each of them.
 * Every pass measures anew: measure sizes each column and row from the controls ending in it, and
 * weigh takes each one's largest weight. spread then hands out the leftover space, and
 * layoutContainer positions each control within its cells. Controls added without
 * GridBagConstraints are never moved or sized by this layout.
 */
namespace com.elrevia.cbuilder.ui
{
	using System.Collections;
	using System.Windows.Forms;

	/// <summary>
	/// Lays a container's controls out on a grid by their GridBagConstraints: each column is as
	/// wide, and each row as high, as the largest control that ends in it needs; the space left
	/// over goes to the columns and rows by the largest weight in each. A control fills or is
	/// anchored in its cells as its constraints say.
	/// </summary>
	public class GridBagLayout : LayoutManager2
	{
		private Hashtable constraints = new Hashtable();

		/// <summary>
		/// Controls added by name alone get no constraints and are skipped by every pass.
		/// </summary>
		public virtual void addLayoutComponent(string name, Control comp) { }

		public virtual void addLayoutComponent(Control comp, object constraint)
		{
			constraints[comp] = constraint;
		}

		public virtual void removeLayoutComponent(Control comp)
		{
			constraints.Remove(comp);
		}

		public virtual Dimension preferredLayoutSize(Control parent)
		{
			int[] widths, heights;
			measure(parent, out widths, out heights);
			Insets insets = getInsets(parent);
			return new Dimension(sum(widths) + insets.left + insets.right, sum(heights) + insets.top + insets.bottom);
		}

		public virtual Dimension minimumLayoutSize(Control parent) { return preferredLayoutSize(parent); }
		public virtual Dimension maximumLayoutSize(Control target) { return new Dimension(int.MaxValue, int.MaxValue); }
		public virtual float getLayoutAlignmentX(Control target) { return 0.5f; }
		public virtual float getLayoutAlignmentY(Control target) { return 0.5f; }
		/// <summary>
		/// Nothing is cached, so there is nothing to invalidate.
		/// </summary>
		public virtual void invalidateLayout(Control target) { }

		public virtual void layoutContainer(Control parent)
		{
			int[] widths, heights;
			double[] weightsX, weightsY;
			measure(parent, out widths, out heights);
			weigh(parent, widths.Length, heights.Length, out weightsX, out weightsY);
			Insets insets = getInsets(parent);
			// Space left after the preferred sizes goes to the weighted columns and rows. When the
			// parent is smaller, nothing shrinks and the controls run past its edge.
			spread(widths, weightsX, parent.ClientSize.Width - insets.left - insets.right - sum(widths));
			spread(heights, weightsY, parent.ClientSize.Height - insets.top - insets.bottom - sum(heights));
			foreach (Control c in parent.Controls)
			{
				GridBagConstraints g = constraints[c] as GridBagConstraints;
				if (g == null)
					continue;
				// x is the parent's left inset, plus the widths of every column before gridx, plus
				// the control's own left inset.
				int x = insets.left + sum(widths, 0, g.gridx) + g.insets.left;
				int y = insets.top + sum(heights, 0, g.gridy) + g.insets.top;
				int cellWidth = sum(widths, g.gridx, g.gridwidth) - g.insets.left - g.insets.right;
				int cellHeight = sum(heights, g.gridy, g.gridheight) - g.insets.top - g.insets.bottom;
				Dimension size = getPreferredSize(c, g);
				// A HORIZONTAL or BOTH fill takes the full cell width; otherwise the control keeps
				// its preferred width, cut down to the cell's width.
				int width = g.fill == GridBagConstraints.BOTH || g.fill == GridBagConstraints.HORIZONTAL ? cellWidth : System.Math.Min(size.width, cellWidth);
				int height = g.fill == GridBagConstraints.BOTH || g.fill == GridBagConstraints.VERTICAL ? cellHeight : System.Math.Min(size.height, cellHeight);
				// East-side anchors push the control right, and CENTER, NORTH and SOUTH center it
				// horizontally; every other anchor stays left. The vertical test below works the
				// same way.
				if (g.anchor == GridBagConstraints.EAST || g.anchor == GridBagConstraints.NORTHEAST || g.anchor == GridBagConstraints.SOUTHEAST)
					x += cellWidth - width;
				else if (g.anchor == GridBagConstraints.CENTER || g.anchor == GridBagConstraints.NORTH || g.anchor == GridBagConstraints.SOUTH)
					x += (cellWidth - width) / 2;
				if (g.anchor == GridBagConstraints.SOUTH || g.anchor == GridBagConstraints.SOUTHEAST || g.anchor == GridBagConstraints.SOUTHWEST)
					y += cellHeight - height;
				else if (g.anchor == GridBagConstraints.CENTER || g.anchor == GridBagConstraints.EAST || g.anchor == GridBagConstraints.WEST)
					y += (cellHeight - height) / 2;
				// Max keeps sizes from going negative when the insets are larger than the cell.
				c.SetBounds(x, y, System.Math.Max(width, 0), System.Math.Max(height, 0));
			}
		}

		/// <summary>
		/// The size of the control's text in its font.
		/// </summary>
		public static Dimension getTextSize(Control control)
		{
			return new Dimension(TextRenderer.MeasureText(control.Text ?? "", control.Font));
		}

		/// <summary>
		/// The size the control asks for on its own.
		/// </summary>
		public static Dimension getPreferredSize(Control control)
		{
			return new Dimension(control.PreferredSize);
		}

		private static Insets getInsets(Control parent)
		{
			return parent is GridBagLayoutPanel ? ((GridBagLayoutPanel) parent).getInsets()
				: parent is GridBagLayoutGroupBox ? ((GridBagLayoutGroupBox) parent).getInsets() : Insets.NONE;
		}

		private static Dimension getPreferredSize(Control c, GridBagConstraints g)
		{
			// ILayoutClient controls report their own size, and ipadx and ipady are added in
			// either case.
			Dimension size = c is ILayoutClient ? ((ILayoutClient) c).getPreferredSize() : new Dimension(c.PreferredSize);
			return new Dimension(size.width + g.ipadx, size.height + g.ipady);
		}

		private void measure(Control parent, out int[] widths, out int[] heights)
		{
			int columns = 0, rows = 0;
			foreach (Control c in parent.Controls)
			{
				GridBagConstraints g = constraints[c] as GridBagConstraints;
				if (g != null)
				{
					// In this first pass the grid's size is the farthest cell any control reaches,
					// with a width or height below 1 counting as 1.
					columns = System.Math.Max(columns, g.gridx + System.Math.Max(g.gridwidth, 1));
					rows = System.Math.Max(rows, g.gridy + System.Math.Max(g.gridheight, 1));
				}
			}
			widths = new int[columns];
			heights = new int[rows];
			foreach (Control c in parent.Controls)
			{
				GridBagConstraints g = constraints[c] as GridBagConstraints;
				// Hidden controls are skipped only while the parent is shown. WinForms reports
				// every child of a hidden parent as not Visible, and this test keeps such children
				// measurable.
				if (g == null || !c.Visible && parent.Visible)
					continue;
				Dimension size = getPreferredSize(c, g);
				int lastColumn = g.gridx + System.Math.Max(g.gridwidth, 1) - 1;
				int lastRow = g.gridy + System.Math.Max(g.gridheight, 1) - 1;
				// A control's need is charged to its last column, less what the earlier columns of
				// its span already hold, so results depend on the order of parent.Controls. For
				// example, a 100-wide control at gridx 1 spanning 2, with column 1 already 30,
				// makes column 2 at least 70.
				widths[lastColumn] = System.Math.Max(widths[lastColumn], size.width + g.insets.left + g.insets.right - sum(widths, g.gridx, lastColumn - g.gridx));
				heights[lastRow] = System.Math.Max(heights[lastRow], size.height + g.insets.top + g.insets.bottom - sum(heights, g.gridy, lastRow - g.gridy));
			}
		}

		private void weigh(Control parent, int columns, int rows, out double[] weightsX, out double[] weightsY)
		{
			weightsX = new double[columns];
			weightsY = new double[rows];
			foreach (Control c in parent.Controls)
			{
				GridBagConstraints g = constraints[c] as GridBagConstraints;
				if (g == null)
					continue;
				// Weights go by last column and row too, and hidden controls still count here.
				int column = g.gridx + System.Math.Max(g.gridwidth, 1) - 1;
				int row = g.gridy + System.Math.Max(g.gridheight, 1) - 1;
				weightsX[column] = System.Math.Max(weightsX[column], g.weightx);
				weightsY[row] = System.Math.Max(weightsY[row], g.weighty);
			}
		}

		private static void spread(int[] sizes, double[] weights, int extra)
		{
			double total = 0;
			foreach (double w in weights)
				total += w;
			// Nothing is spread when there is no room left or no weight. Shares are truncated, so
			// extra 100 over weights 1, 1, 1 gives 33 each and one pixel goes unused.
			if (extra <= 0 || total <= 0)
				return;
			for (int i = 0; i < sizes.Length; i++)
				sizes[i] += (int) (extra * weights[i] / total);
		}

		private static int sum(int[] values)
		{
			return sum(values, 0, values.Length);
		}

		private static int sum(int[] values, int start, int count)
		{
			int total = 0;
			// Stops at the array's end, so a span past the grid is clipped, and a count of 0 sums
			// to 0.
			for (int i = start; i < start + count && i < values.Length; i++)
				total += values[i];
			return total;
		}
	}
}
