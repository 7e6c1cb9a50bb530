/*
 * Draws an activity partition as a transparent swimlane: a bordered name label plus a slider stack
 * that holds the partition's child diagram elements in a row or column. The "$orientation"
 * property picks the stacking direction. On update the children are sorted by position, and each
 * is placed relative to the stack. Painting clips the children to the partition's display box and,
 * when the partition is selected, draws a highlight border with either a pen set from outside or a
 * shared default pen. Slider events mark the shapes beside a slider as user-sized and tag new
 * slider handles for resizing.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;

using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Shapes;
using Elrevia.Together.Diagram.Basics.Diagram.Tools;

using Elrevia.Together.OpenAPI3.Model.Elements;

using Elrevia.Together.DrawingSurface;
using Elrevia.Together.DrawingSurface.Shapes;
using Elrevia.Together.DrawingSurface.Shapes.Node;
using Elrevia.Together.DrawingSurface.Shapes.Figure;
using Elrevia.Together.DrawingSurface.ShapeLayout;
using Elrevia.Together.DrawingSurface.Util;


namespace Elrevia.Together.UMLDiagrams20.DiagramActivity.Shapes
{
  /// <summary>
  /// The shape PartitionShape20
  /// </summary>
  public class PartitionShape20 : LayoutableContainerTopShape
  {

    #region Fields

    private ContainerNodeShape containerShape = null;

    /// <summary>
    /// Shared by every partition and used whenever no highlight pen has been set.
    /// </summary>
    private static Pen normalPen = new Pen(SelectionColor, 2f);

    private System.Drawing.Pen highlightPen = null;

    /// <summary>
    /// Clip region in effect before the children were drawn, restored by clearClip.
    /// </summary>
    private Rectangle clipRect = new Rectangle();

    private bool horizontal = true;

    #endregion Fields

    public PartitionShape20(Reference reference, IDiagramElement parent) : base(reference, parent)
    {
        PropertyMap map = (PropertyMap)reference;
        string p = map.getPropertyValue("$orientation");
        // Only the exact value "horizontal" gives a horizontal partition; a missing or different
        // value gives a vertical one.
        this.horizontal = "horizontal".Equals(p);

        ((TextShape)this.NameLabelShape).IsHorizontal = !this.horizontal;
      this.NameLabelShape.Style.NeedDrawBorder = true;
      this.NameLabelShape.Style.LineWidth = 2;
      this.NameLabelShape.Style.fixState("constr");
      ((TextShape)this.NameLabelShape).UsePreferredHeightAsMinimum = false;
      ((TextShape)this.NameLabelShape).UsePreferredHeightAsMinimum = false;
      ((TextShape)this.NameLabelShape).TextColor = Color.Crimson;
      this.NameLabelShape.WordWrap = false;
      // The slider stack runs along the partition's orientation, while the outer StackLayout below
      // uses the other axis for the label and the stack.
      this.containerShape = new SliderStackContainerShape(this.horizontal, true, true, 0);
      this.containerShape.Transparent = true;
      ((SliderStackContainerShape)this.containerShape).SliderCreated +=
          new SliderCreated(this.onShapeBoxSplitedChanged);
      ((SliderStackContainerShape)this.containerShape).SplitedChanged += 
                new ShapeBoxesChanged(this.onSliderCreated);

      this.DefaultContainer = new SimpleLayoutableShapeContainer(this, 
          new StackLayout(!horizontal));
      this.DefaultContainer.add(this.NameLabelShape);

      // USEEXTRASPACE gives the slider stack all the space the name label leaves over.
      this.DefaultContainer.add(this.containerShape, new StackLayout.Constraints(
        StackLayout.Constraints.USEEXTRASPACE
                  ));

      // Child diagram elements are registered against the slider stack's container, not against
      // this shape's default container.
      this.registerDiagramElementContainer(((SliderStackContainerShape)this.containerShape).DefaultContainer);

      this.LayoutRoot = false;
        this.Movable = true;
      this.Transparent = true;
    }

      public override int Level
      {
          get
          {
              // Example: a base level of 3 is reported as 2.
              return base.Level - 1;
          }
      }

    protected override ShapeStyle createStyle()
    {
        return  new PartitionStyle();
    }

    class PartitionStyle : DynamicShapeStyle
    {
        static Hashtable template;

        static PartitionStyle()
        {
            template = new Hashtable(3, 1f);
            template[ShapeStyleProperties.DrawShadow] = false;
            template[ShapeStyleProperties.LineWidth] = 2;
        }
        protected override Hashtable getInitialState()
        {
            return template;
        }
    }

    protected override void doSpecificUpdate()
    {
      // Children are re-sorted by position before the location change is signalled.
      this.containerShape.DefaultContainer.sort(ShapeYXPositionComparer.Instance);
      this.changed(EventCategory.LOCATION);
    }

    /// <summary>
    /// Left empty, so no wrap update runs for partitions.
    /// </summary>
    protected override void updateWrap()
    {
    }

    public override Point getChildOffset(Reference child)
    {
      // Every child, whatever its reference, is offset by the slider stack's location.
      Point result = this.containerShape.Location;

      return result;
    }

    public override bool addDiagramElement(IDiagramElement diagel)
    {
      // Each added element gets USEEXTRASPACE, and the method always returns true.
      this.containerShape.DefaultContainer.add(diagel, new StackLayout.Constraints(
        StackLayout.Constraints.USEEXTRASPACE));
      return true;
    }

    public override bool removeDiagramElement(IDiagramElement diagel)
    {
      return this.containerShape.DefaultContainer.remove(diagel);
    }

    internal ContainerNodeShape getSliderStackContainerShape()
    {
      return this.containerShape;
    }

    #region methods that thake care of the clipping region

    public override void putPaint(ILayerSet ls, IDrawingGraphics g, int parentLayer)
    {
      base.putPaint(ls, g, parentLayer);
      // Nothing is queued for selection when the paint mode has the NO_SELECTION bit set.
      if ((g.Mode & PaintMode.NO_SELECTION) != 0)
        return;
      if (Selected)
        ls.put(new Paint(this.paintSelection), this.getPaintLayer(parentLayer));
    }

    protected override void putChildren(ILayerSet ls, IDrawingGraphics g, int parentLayer)
    {
      // setClip is queued before the children and clearClip after them, on the same layer, so the
      // children paint only inside DisplayBox and the previous clip returns afterwards.
      ls.put(new Paint(this.setClip), this.getPaintLayer(parentLayer));
      base.putChildren(ls, g, parentLayer);
      ls.put(new Paint(this.clearClip), this.getPaintLayer(parentLayer));
    }

    private void setClip(IDrawingGraphics g)
    {
      this.clipRect = g.GetClip();
      g.IntersectClip(this.DisplayBox);
    }

    private void clearClip(IDrawingGraphics g)
    {
      g.SetClip(this.clipRect);
    }

    protected virtual void paintSelection(IDrawingGraphics g)
    {
      this.GeomFigure.paintHighlightBorder (g, this.getHighlightClip(), this.getHighlightPen());
    }

    private Rectangle getHighlightClip()
    {
      Rectangle rect = this.DisplayBox;
      // Example: a 2-pixel pen gives expand = -3, so the box moves 3 pixels inward on each side
      // and becomes 6 pixels smaller in width and in height.
      int expand = - 1 - (int)this.getHighlightPen().Width;
      return new Rectangle(rect.X - expand, rect.Y - expand, rect.Width + 2 * expand, rect.Height + 2 * expand);
    }

    #endregion

    protected override ICollection getSelfHandles()
    {
      // With an empty list the partition shows no handles of its own.
      return new ArrayList();
    }

    protected override bool RestrictVisibleBounds
    {
      get { return true; }
    }

    /// <summary>
    /// Both shapes beside a moved slider keep the size the user set, instead of an automatic size
    /// (handed to the stack's SplitedChanged; a new slider goes to onShapeBoxSplitedChanged).
    /// </summary>
    private void onSliderCreated(INodeShape start, INodeShape end)
    {
      start.UserSize = true;
      end.UserSize = true;
    }

    private void onShapeBoxSplitedChanged(SliderHandle handle)
    {
        // Attached to SliderCreated, so each new slider handle gets this type.
        handle.Type = "Resize_Element";
    }

    #region Public methods

    internal Pen getHighlightPen()
    {
      // Falls back to the shared normalPen; calling setHighlightPen(null) restores it.
      return this.highlightPen != null ? this.highlightPen : normalPen;
    }

    internal void setHighlightPen(Pen pen)
    {
      this.highlightPen = pen;
    }

    /// <summary>
    /// Toggles UseSpecifiedTextColor on the name label, whose TextColor the constructor sets to
    /// crimson.
    /// </summary>
    internal void setNameColor(bool value)
    {
      ((TextShape)this.NameLabelShape).UseSpecifiedTextColor = value;
    }

    #endregion Public methods

  }
}
