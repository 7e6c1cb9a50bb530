using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;

using Elrevia.Together.DrawingSurface.Shapes.Node;
using Elrevia.Together.DrawingSurface.Util;

// A figure is the representation of a shape.  Each figure has shapes, only one shape,
// but one shape can have several figures.
// The INodeShape class is the subject view class, and has attribures that define the shape state.
// This class defines the figures state, and listens to changes in the shape state in order to update itself.
namespace Elrevia.Together.DrawingSurface.Shapes.Figure
{		
  /// <summary>
  /// A figure draws one owner shape in layers and caches its outline path and drawing resources.
  /// The owner's change events mark those caches stale.
  /// </summary>
  public abstract class AbstractFigure : ILayoutFigure 
  {
    protected const float linesRelativeWidth = 0.001f;

    protected abstract AbstractFigure cloneFigure() ;
    
    /// <summary>
    /// Default constructor for the abstract figure
    /// </summary>
    protected AbstractFigure()
    {
    }
    
    public virtual void dispose() 
    {
      // Disposes clones made by clone(), then detaches from the owner, so that later shape changes
      // stop reaching this figure.
      if (fChildren != null) 
      {
        foreach (AbstractFigure fig in Children) 
        {
          fig.dispose();
        }
        fChildren = null;
      }
      if (owner != null) 
      {
        owner.ShapeChanged -= new ShapeChangeHandler(changeHandler);
        owner = null;
      };
    }
    
    void changeHandler(ShapeEventType shapeEventType, IShape source, int type) 
    {
      if (shapeEventType == ShapeEventType.CHANGED)
      {
        // A background or border change only marks the path stale, and a light-border change only
        // marks the pens and brushes stale. Both are rebuilt on the next paint or path request.
        if ((type & (ShapeLayer.SHAPE_LAYER_BACKGROUND | ShapeLayer.SHAPE_LAYER_BORDER)) > 0 )
          bNewPath = true;
        if ((type & ShapeLayer.SHAPE_LAYER_LIGHT_BORDER) > 0 )
          bNewDispBox = true;
      }
    }
    
    protected INodeShape getOwner() 
    {
      return owner;
    }
    
    /// <summary>
    /// Setting Owner subscribes to change events. Assigning it twice subscribes twice, and
    /// dispose() removes only one of those subscriptions.
    /// </summary>
    internal INodeShape Owner
    {
      set
      {
        owner = value;
        owner.ShapeChanged += new ShapeChangeHandler(changeHandler);
      }
    }
    
    //ILayoutFigure
    /// <summary>
    /// Returns the path representing the figure.
    /// </summary>
    public GraphicsPath getGraphicsPath()
    {
      if (bNewPath)
      {
        fillPath(null, Bounds) ;
      }
      return graphicsPath;
    }
    
    /// This method paints the layer of the figure given the layer constants specified in ShapeLayer class.
    /// @see ShapeLayer
    /// @see IDrawingGraphics
    internal void paint(IDrawingGraphics g, int layer) 
    {
      // Drops cached pens and brushes so they are recreated from the current style the next time
      // they are used.
      if (bNewDispBox)
      {
        bNewDispBox = false;
        this.releaseResources();
      }
      // The path is rebuilt before any layer is drawn, because every paint method below reads
      // graphicsPath.
      if (bNewPath)
      {
        fillPath(g, Bounds);
      }
      
      switch (layer)
      {
        case ShapeLayer.SHAPE_LAYER_SHADOW: 
          // Read on each shadow pass. ShadowBrush then returns a shared gray brush instead of the
          // style's shadow color.
          bshadowAs3Pen = ((g.Mode & DrawingSurfaceMode.SHADOW_AS_3_PEN ) > 0);
          paintShadow(g);
          break;
        case ShapeLayer.SHAPE_LAYER_BACKGROUND: 
          paintBackground(g);
          break;
        case ShapeLayer.SHAPE_LAYER_BORDER: 
          paintBorder(g);
          break;
        case ShapeLayer.SHAPE_LAYER_LIGHT_BORDER: 
          paintLightBorder(g);
          break;
        default :
          return;
      }
      return;
    }
    
    private Rectangle getVisibleRect(Rectangle rect) 
    {
      return rect;
    }
    
    protected Rectangle Bounds 
    {
      get 
      {
        return getVisibleRect(owner.DisplayBox);
      }
    }
    
    protected ShapeStyle Style 
    {
      get 
      {
        return owner.Style;
      }
    }
		
    /// <summary>
    /// Indicates that the colors of this figure have changed. You should call this function 
    /// if you change the background color or border color.
    /// </summary>
    private void releaseResources() 
    {
      shadowBrush = null;
      brBack = null;
      penBorder = null;
    }
    /// <summary>
    /// The PathContainer is cleared and refilled by the subclass, then turned into the cached
    /// GraphicsPath. bNewPath is not reset here, so the path is rebuilt on every request.
    /// </summary>
    private void fillPath(IDrawingGraphics g, Rectangle bounds)
    {
      Rectangle drawbounds = getVisibleRect(bounds);
      dispBoxPath.clear();
      fillPath(drawbounds, dispBoxPath, g);
      graphicsPath = dispBoxPath.toGraphicsPath();
    }
    
    /// This method accesses or creates the pens used to render the borders of a figure.
    public Pen BorderPen
    {
      get
      {
        if (penBorder == null)
        {
          penBorder = DrawingObjectPool.Instance.getPen(Style.ForegroundColor, Style.LineWidth, Style.LineStyle, Style.LinePattern);
        }
        return penBorder;
      }
    }
		
    /// This method accesses or creates the brush used to render the backgournd of a figure.
    public Brush BackgroundBrush
    {
      get
      {
        if (brBack == null)
        {
          brBack = new SolidBrush(Style.BackgroundColor);
        }
        return brBack;
      }
    }
		
    /// This method accesses or creates the brush used to render the shadow of a figure.
    public Brush ShadowBrush
    {
      get 
      {
        if (bshadowAs3Pen)
        {
          return ofGray;
        }
        if (shadowBrush == null)
        {
          shadowBrush = new SolidBrush(Style.ShadowColor);
        }
        return shadowBrush;
      }
    }
		
    public virtual Insets correctInsets(Insets oldInsets, Size size, bool outContainer) 
    {
      return oldInsets;
    }
		
    public virtual Point getConnectionPoint(Point fromPoint, Rectangle displayBox) 
    {
      return Geom.AngleToPoint(displayBox, Geom.PointToAngle(displayBox, fromPoint));
    }
		
    public virtual void paintHighlightBorder(IDrawingGraphics g, Rectangle bounds, Pen hlPen) 
    {
      g.DrawRectangle(hlPen, bounds);
    }
		
    public virtual void paintShadow(IDrawingGraphics g)
    {
      Matrix translation = new Matrix();
      // The shadow distance is divided by the zoom, so the shadow offset stays the same on screen
      // at any zoom level.
      translation.Translate((float)(this.Style.ShadowDistance / g.Zoom),
        (float)(this.Style.ShadowDistance / g.Zoom));
      // The transform is applied to a clone, so the cached path used by the background and border
      // is not moved.
      GraphicsPath path = (GraphicsPath)graphicsPath.Clone();
      path.Transform(translation);
      g.FillPath(ShadowBrush, path);
    }
		
    public virtual void paintBackground(IDrawingGraphics g)
    {
      g.FillPath(BackgroundBrush, graphicsPath);
    }
		
    public virtual void paintBackground(IDrawingGraphics g, Brush brush)
    {
      g.FillPath(brush, graphicsPath);
    }
		
    public virtual void paintBorder(IDrawingGraphics g)
    {
      g.DrawPath(BorderPen, graphicsPath);
    }
    
    public virtual void paintBorder(IDrawingGraphics g, Pen pen)
    {
      g.DrawPath(pen, graphicsPath);
    }
        
    public virtual void paintLightBorder(IDrawingGraphics g)
    {
      // A 30-alpha dashed black pen, so the light border stays faint.
      Pen drawingPen = new Pen(Color.FromArgb(30, Color.Black));
      drawingPen.DashStyle = DashStyle.Dash;
      paintBorder(g, drawingPen);
    }
		
    /// <summary>
    /// The default outline is a rectangle whose right edge has a 5-unit notch near the top, running
    /// from the top edge down to 15 units below it.
    /// </summary>
    protected virtual void fillPath(Rectangle bounds, PathContainer pathContainer, IDrawingGraphics g)
    {
      pathContainer.addPoint(bounds.Left,  bounds.Top);
      pathContainer.addPoint(bounds.Right - 5,  bounds.Top);
      pathContainer.addPoint(bounds.Right,  bounds.Top + 5);	
      pathContainer.addPoint(bounds.Right - 5,  bounds.Top + 10);
      pathContainer.addPoint(bounds.Right,  bounds.Top + 15);
      pathContainer.addPoint(bounds.Right,  bounds.Bottom);
      pathContainer.addPoint(bounds.Left,  bounds.Bottom);
    }
		
    public virtual bool isRectangular() 
    {
      return false;
    }
    
    public IPathContainer getPathContainer(Rectangle bounds) 
    {
      if (bNewPath)
      {
        fillPath(null, bounds) ;
      }
      return dispBoxPath;
    }
    
    /// <summary>
    /// The clone copies the current path points and shares the owner without subscribing to its
    /// events. It is tracked as a child so dispose() reaches it.
    /// </summary>
    public object clone() 
    {
      AbstractFigure newFigure = cloneFigure();
      if (bNewPath)
      {
        fillPath(null, Bounds) ;
      }
      
      newFigure.dispBoxPath = (PathContainer)dispBoxPath.clone();
      newFigure.owner = owner;
      newFigure.bNewDispBox = false;
      Children.Add(newFigure);
      return newFigure;
    }

    private ArrayList Children
    {
      get
      {
        if (fChildren == null) 
        {
          fChildren = new ArrayList();
        }
        return fChildren;
      }
    }

    private Rectangle dispBox = Rectangle.Empty;
		
    private PathContainer dispBoxPath = new PathContainer();
    private GraphicsPath graphicsPath;
    // The pens and brushes must be recreated.
    private bool bNewDispBox = true;
    // The background/border layers have been changed.
    private bool bNewPath = true;
    private static Brush ofGray = new SolidBrush(Color.Gray);

    private INodeShape owner;
    private Pen penBorder;
    private Brush brBack;
    private Brush shadowBrush;
    private bool bshadowAs3Pen = false;
    private ArrayList fChildren;
  }
}
