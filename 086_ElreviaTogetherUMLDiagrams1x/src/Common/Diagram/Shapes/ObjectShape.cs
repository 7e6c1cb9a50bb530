/*
 * Draws a UML object instance as a rectangle, or as a double rectangle when the element is marked
 * as multiple instances. A grid stacks five rows: an outline node, the stereotype, a bold
 * underlined name, the bracketed state and the braced persistence text. The constructor builds
 * these child shapes and their inplace editors. Each doSpecificUpdate call rereads $state,
 * $persistence, $multiple_instance and $active from the element's property map. It then refreshes
 * the texts, swaps the figure if multiplicity changed, and fixes or cancels the "Active" style
 * state. resolveNameLabelText composes the "name:Classifier" label.
 */
using System.Drawing;
using Elrevia.Together.DrawingSurface;
using Elrevia.Together.DrawingSurface.Shapes;
using Elrevia.Together.DrawingSurface.Shapes.Figure;
using Elrevia.Together.DrawingSurface.Shapes.Node;
using Elrevia.Together.DrawingSurface.ShapeLayout;
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Shapes;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Inspector;
using Elrevia.Together.Diagram.Basics.Diagram.ShapeInplace;
using System.Collections.Specialized;
using System.Collections;
using System.Text;
using IShapeInplace = Elrevia.Together.Diagram.Basics.Diagram.IShapeInplace;
using Insets = Elrevia.Together.OpenAPI3.Diagram.Shape.Insets;

namespace Elrevia.Together.UMLDiagrams1x.Common.Diagram.Shapes
{
  public class ObjectShape : NamedStereoTopShape
  {
    /// <summary>
    /// Empty node in grid row 0 that starts hidden. When this shape is transparent, the active line
    /// width and "Active" state go on this node instead of on the shape's own style.
    /// </summary>
    private NodeShape outline;
    private TextShape stateShape;
    private TextShape persistenceShape;
    /// <summary>
    /// Turns the stored $persistence value into its display text. It is looked up once in the
    /// constructor and reused on every update.
    /// </summary>
    private IPropertyValueConverter perstConverter;
    private IShapeInplace stateInplaceEditor;
    private IShapeInplace persistenceInplaceEditor;
    /// <summary>
    /// Last figure choice applied, so doSpecificUpdate replaces the figure only when
    /// $multiple_instance actually changes.
    /// </summary>
    private bool isMultiInstance = false;
    // An active object's outline is drawn heavier.
    private const float IS_ACTIVE_LINEWIDTH = 2;
        
    public ObjectShape( Reference reference, IDiagramElement parent ) : base( reference, parent, "$editor.object.stereotype", false )
    {
      NameLabelShape.Style = new NameStyle();
      outline = new NodeShape();
      outline.Style = StyleFactory.Instance.createSimpleStyle();
      outline.PreferredSize = new Size( 60, 60 );
      outline.MinimumSize = new Size( 20, 20 );
      outline.Visible = false;
      stateShape = new TextShape();
      stateShape.Style = new ObjectPartStyle();
      stateShape.Alignment = TextShape.CENTER_ALIGNMENT;
      persistenceShape = new TextShape();
      persistenceShape.Style = new ObjectPartStyle();
      persistenceShape.Alignment = TextShape.RIGHT_ALIGNMENT;
      
      // All five children sit in column 0, rows 0 to 4. Only row 0 has vertical weight 1.0 with
      // fill BOTH, so extra height goes to the outline and the text rows keep their natural height
      // below it.
      DefaultContainer.add( outline,          new GridBagConstraints( 0, 0, 1, 1, 1.0, 1.0, GridBagConstraints.NORTHWEST, GridBagConstraints.BOTH      , new Insets( 0, 0, 0, 0 ), 0, 0 ) );
      DefaultContainer.add( StereotypeShape,  new GridBagConstraints( 0, 1, 1, 1, 1.0, 0.0, GridBagConstraints.NORTH,     GridBagConstraints.HORIZONTAL, new Insets( 0, 0, 0, 0 ), 0, 0 ) );
      DefaultContainer.add( NameLabelShape,   new GridBagConstraints( 0, 2, 1, 1, 1.0, 0.0, GridBagConstraints.NORTHWEST, GridBagConstraints.HORIZONTAL, new Insets( 0, 0, 0, 0 ), 0, 0 ) );
      DefaultContainer.add( stateShape,       new GridBagConstraints( 0, 3, 1, 1, 1.0, 0.0, GridBagConstraints.NORTHWEST, GridBagConstraints.HORIZONTAL, new Insets( 0, 0, 0, 0 ), 0, 0 ) );
      DefaultContainer.add( persistenceShape, new GridBagConstraints( 0, 4, 1, 1, 1.0, 0.0, GridBagConstraints.NORTHWEST, GridBagConstraints.HORIZONTAL, new Insets( 0, 0, 0, 0 ), 0, 0 ) );


      NameInplace        = new ObjectShapeInplace( this, NameLabelShape );
      persistenceInplaceEditor = new PropertyShapeInplace( this, persistenceShape, "TextField", "$persistence" );
      stateInplaceEditor = new PropertyShapeInplace( this, stateShape, "TextField", "$state" );
      perstConverter = PropertyManagerAccess.PropertyManager.GetEditor( "$editor.object.persistence" ).Converter;

      // Picks the initial figure from the current property and primes isMultiInstance, so the
      // first update does not swap the figure needlessly.
      changeFigureOnMultiInstance( IsMultiInstance );
    }
    public override IShapeInplace getShapeInplace( Point p )
    {

      IShapeInplace i = base.getShapeInplace( p );

      // Editors found by the base (name, stereotype) take precedence. Persistence is tested before
      // state, so a point hitting both opens the persistence editor.
      if ( i == null ) {
        if ( persistenceShape.containsPoint( p.X, p.Y, 8 ) ) {
          i = persistenceInplaceEditor;
        }
        else if ( stateShape.containsPoint( p.X, p.Y, 8 ) ) {
          i = stateInplaceEditor;
        }
      }

      return i;
    }
    protected override ILayoutableShapeContainer createDefaultContainer()
    {
      return new SimpleLayoutableShapeContainer( this, new GridBagLayout() );
    }
    public override StringCollection getLabelCollection()
    {
      StringCollection coll = base.getLabelCollection();

      // The texts added here are the formatted ones shown on the shape, and may be empty strings.
      coll.Add( stateShape.Text );
      coll.Add( persistenceShape.Text );

      return coll;
    }
    protected override void doSpecificUpdate()
    {

      string buf;
      buf = ((PropertyMap) ElementEntity).getPropertyValue( "$state" );
      // A blank test uses Trim, but the untrimmed value is shown. "ready" becomes "[ready]"; null
      // or "  " becomes "".
      stateShape.Text = ( ((object) buf) != null && buf.Trim().Length != 0 ) ? "[" + buf + "]" : "";

      buf = ((PropertyMap) ElementEntity).getPropertyValue( "$persistence" );
      // The braces wrap the converter's display value, not the raw stored value. Null or blank
      // gives an empty label.
      persistenceShape.Text = ( ((object) buf) != null && buf.Trim().Length != 0 ) ? "{" + perstConverter.ConvertToDisplayValue( buf ) + "}" : "";

      bool newIsMultiInstanceValue;
      newIsMultiInstanceValue = IsMultiInstance;
      if ( isMultiInstance != newIsMultiInstanceValue ) {
        changeFigureOnMultiInstance( newIsMultiInstanceValue );
      }

      buf = ((PropertyMap) ElementEntity).getPropertyValue( "$active" );

      // Case-sensitive match against "True", so "true" or any other text counts as not active.
      bool isActive = bool.TrueString.Equals( buf );

      if (this.Transparent) {
        if ( isActive ) {
          // The line width is assigned only on the active branch; cancelState below does not touch
          // it.
          outline.Style.LineWidth = IS_ACTIVE_LINEWIDTH;
          outline.Style.fixState( "Active" );
        }
        else {
          outline.Style.cancelState( "Active" );
        }
      }
      else
      {
        if ( isActive )
        {
          base.Style.LineWidth = IS_ACTIVE_LINEWIDTH;
          base.Style.fixState( "Active" );
        }
        else
        {
          base.Style.cancelState( "Active" );
        }
      }

      // Raised once, after all parts have been updated.
      changed( EventCategory.SELF );
    }
    private void changeFigureOnMultiInstance( bool multiInvance )
    {
      isMultiInstance = multiInvance;
      if ( multiInvance ) {
        GeomFigure = new TwoRectanglesFigure();
      }
      else {
        GeomFigure = new RectangleFigure();
      }
    }
    protected override string resolveNameLabelText()
    {
      StringBuilder labelText = new StringBuilder();
      string buf;

      // Build first line of text: Alias or name
      string labelTextBuf;
      // A non-blank Alias wins over $name; ObjectShapeInplace writes edits back to the same
      // property by the same rule.
      labelTextBuf = ((PropertyMap) ElementEntity).getPropertyValue( "Alias" );
      if ( ( ((object) labelTextBuf) == null ) || labelTextBuf.Trim().Length == 0 ) {
        buf = ((PropertyMap) ElementEntity).getPropertyValue( "$name" );
      }
      else {
        buf = labelTextBuf;
      }
      labelText.Append( buf );


      // Build second line of text: ":"+instance classifier
      string fqn = ((PropertyMap) ElementEntity).getPropertyValue( "$Instantiates" );
      // With $Instantiates "pkg.sub.Order" and the FQN option off, the label is "o1:Order"; with
      // the option on, it is "o1:pkg.sub.Order". A value with no dot is used unchanged, and a
      // blank value adds no colon.
      if ( ( ((object) fqn) != null ) && fqn.Trim().Length != 0 ) {
        bool showFQN = ViewmapUtil.getPropertyAsBool( Diagram.getOption( "UML.ShowReferencedClassesWithFQN" ) );
        int lastDot = fqn.LastIndexOf( '.' );
        if ( !showFQN && lastDot != -1 ) {
          fqn = fqn.Substring( lastDot + 1 );
        }
        labelText.Append( ":" );
        labelText.Append( fqn );
      }

      return labelText.ToString();
    }

    protected override void setStereotypeLabelText( string propertyValue )
    {

      // hide the outline if propertyValue is not null (even if it is the empty string)
      if ( ( propertyValue != null ) ) {
        bool visibilityMode = true;
        visibilityMode = false;
        outline.Visible = visibilityMode;
      }
      base.setStereotypeLabelText( propertyValue );
    }

    protected virtual bool IsMultiInstance
    {
      get
      {
        // Reread from the property map on every access. The cached field isMultiInstance holds the
        // last value that was applied.
        return ViewmapUtil.getPropertyAsBool( ((PropertyMap) ElementEntity).getPropertyValue( "$multiple_instance" ) );
      }
    }
    

    /// <summary>
    /// Name label style: bold, underlined, transparent, and with no shadow or border. One static
    /// table is shared by all instances.
    /// </summary>
    private class NameStyle : DynamicShapeStyle
    {
    
      private static Hashtable hash;

      static NameStyle ()
      {
        hash = new Hashtable( 6, 1 );
        hash[ ShapeStyleProperties.FontStyleBold ] = true;
        hash[ ShapeStyleProperties.FontStyleUnderline ] = true;
        hash[ ShapeStyleProperties.BackColor ] = Color.Transparent;
        hash[ ShapeStyleProperties.DrawShadow ] = false;
        hash[ ShapeStyleProperties.DrawBorder ] = false;
      }

    
      protected override Hashtable getInitialState()
      {
        return hash;
      }
    }


    /// <summary>
    /// Style for the state and persistence texts: FontSizeDiff of -2, transparent, and with no
    /// shadow or border.
    /// </summary>
    private class ObjectPartStyle : DynamicShapeStyle
    {
    
      private static Hashtable hash;

      static ObjectPartStyle ()
      {
        hash = new Hashtable( 5, 1 );
        hash[ ShapeStyleProperties.BackColor ] = Color.Transparent;
        hash[ ShapeStyleProperties.FontSizeDiff ] = -2f;
        hash[ ShapeStyleProperties.DrawShadow ] = false;
        hash[ ShapeStyleProperties.DrawBorder ] = false;
      }
    
      protected override Hashtable getInitialState()
      {
        return hash;
      }
    }
  }
}
