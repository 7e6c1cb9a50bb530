/*
 * Shows a diagram element as a tab-figure node. Its name label shows the element's "Alias"
 * property, or its "$name" when no alias is set, and every compartment is ordered by name and
 * visibility. A nested label shape stacks an optional icon, a tab area that takes the extra space,
 * and a stub whose width comes from the tab's height. It then draws a border along the bottom that
 * slants up to the top-right corner, and the slope is the one used to size the stub.
 */
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Figures;
using Elrevia.Together.Diagram.Basics.Diagram.Shapes;
using Elrevia.Together.DrawingSurface;
using Elrevia.Together.DrawingSurface.Shapes;
using Elrevia.Together.DrawingSurface.Shapes.Node;
using Elrevia.Together.OpenAPI3.Model.Elements;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using Elrevia.Together.DrawingSurface.Shapes.Figure;
using Elrevia.Together.DrawingSurface.ShapeLayout;

namespace Elrevia.Together.UMLDiagrams1x.Common.Diagram.Shapes
{
    public class DiagramShape : CompartmentContainerTopShape
	{
		public DiagramShape(Reference reference, IDiagramElement parent) : base(reference, parent)
		{
			GeomFigure = new TabFigure();
			// The stereotype shape is added before the name label, so it comes first in the
			// default container.
			DefaultContainer.add(StereotypeShape);
			DefaultContainer.add(NameLabelShape);
		}

		protected override IComparer getCompartmentComparer(CompartmentShape shape)
		{
			return getNameVisibilityComparer();
		}
		protected override string resolveNameLabelText()
		{
			string packageAlias = ElementEntity.getPropertyValue("Alias");
			// An empty alias counts as missing, so "" falls back to "$name" just like null does.
			if (packageAlias == null || packageAlias.Length == 0)
			{
				packageAlias = ElementEntity.getPropertyValue("$name");
			}
			return packageAlias;
		}

		private class DiagramLabelShape : ContainerNodeShape
		{
			private readonly ContainerNodeShape tabShape;
			private readonly StubShape widener;

			public DiagramLabelShape(IShape parent, Bitmap icon)
			{
				DefaultContainer = new SimpleLayoutableShapeContainer(this, new StackLayout(false, 3));

				Style = StyleFactory.Instance.createInnerNodeStyle();

				if (icon != null)
				{
					ImageShape iconShape = new ImageShape(icon);
					iconShape.Style = StyleFactory.Instance.createSimpleStyle();
					DefaultContainer.add(iconShape);
				}

				tabShape = new ContainerNodeShape();
				tabShape.Style = StyleFactory.Instance.createSimpleStyle();
				// Only the tab area is added with USEEXTRASPACE, so it takes whatever space the
				// stack has beyond the icon and the stub.
				DefaultContainer.add(tabShape, StackLayout.Constraints.USEEXTRASPACE);

				widener = new StubShape(new StubShape.CalcSizeRoutine(calcWidenerSize));

				DefaultContainer.add(widener);
			}

			private Size calcWidenerSize()
			{
				// The width is the tab height divided by tan 60°, truncated, plus one. A
				// 20-pixel-high tab gives 20 / 1.732 = 11.5, which truncates to 11, plus 1 makes
				// 12 pixels wide, with a height of 1.
				int width = (int)(tabShape.getPreferredSize(Size.Empty).Height / System.Math.Tan(System.Math.PI / 3)) + 1;
				return new Size(width, 1);
			}

			protected override void paintBackground(IDrawingGraphics g)
			{
				base.paintBackground(g);
				if (!Transparent)
				{
					Pen borderPen = new Pen(Style.ForegroundColor);
					// A Custom dash style uses the style's explicit pattern; any other dash style
					// is applied directly.
					if (Style.LineStyle == DashStyle.Custom)
					{
						borderPen.DashPattern = Style.LinePattern;
					}
					else
					{
						borderPen.DashStyle = Style.LineStyle;
					}

					// dx is the horizontal run of a 60° slope over the full height, the same ratio
					// the stub width uses.
					float dx = ((float)Size.Height / (float)System.Math.Tan(System.Math.PI / 3.0f));

					// The three points draw the bottom edge from the left corner to dx short of
					// the right, then the slanted edge up to the top-right corner; the left and
					// top edges are not drawn here.
					Point[] coords = new Point[3];
					coords[0] = new Point(DisplayBox.Left, DisplayBox.Bottom);
					coords[1] = new Point(DisplayBox.Right - (int)dx, DisplayBox.Bottom);
					coords[2] = new Point(DisplayBox.Right, DisplayBox.Top);
					g.DrawLines(borderPen, coords);

				}
			}

			public void addShape(IShape shape, object constraints)
			{
				tabShape.DefaultContainer.add(shape, constraints);
				// Each added shape takes this label's style as its default, so the inner content
				// matches the label.
				shape.Style.setDefaultStyle(Style, true);
			}

			public void addShape(IShape shape)
			{
				tabShape.DefaultContainer.add(shape);
				shape.Style.setDefaultStyle(Style, true);
			}

			private class StubShape : NodeShape
			{
				/// <summary>
				/// This callback supplies the stub's size, since the stub has no size of its own.
				/// </summary>
				private readonly StubShape.CalcSizeRoutine target;

				public StubShape(StubShape.CalcSizeRoutine calcSizeRoutine)
				{
					this.target = calcSizeRoutine;
					Style = new StubStyle();
				}

				protected override Size getOptimizedPreferredSize(Size size)
				{
					return target();
				}

				public class StubStyle : DynamicShapeStyle
				{
					/// <summary>
					/// One table is shared by every StubStyle instance; it turns off shadow and
					/// border so the stub draws neither.
					/// </summary>
					private static readonly System.Collections.Hashtable overRideState;

					static StubStyle()
					{
						overRideState = new System.Collections.Hashtable(3, 1);
						overRideState[ShapeStyleProperties.DrawShadow] = false;
						overRideState[ShapeStyleProperties.DrawBorder] = false;
					}

					protected override System.Collections.Hashtable getInitialState()
					{
						return overRideState;
					}
				}

				public delegate Size CalcSizeRoutine();
			}
		}
	}
}
