/*
 * Builds the class node of a class diagram as a stack in the default container: a spacer,
 * meta-attribute, extends and implements boxes, a <<...>> mark line, the stereotype, the name and
 * nine compartments. A generic-parameters label sits apart on its own container with a fixed
 * perimeter layout. constructShape assembles these parts and maps element kinds to compartments.
 * doSpecificUpdate refreshes the generic-parameter text, the spacer's visibility and the
 * meta-attribute list from the element and the diagram options. getShapeInplace adds an editor for
 * the generic-parameters label, and getCompartmentComparer switches to position order when the
 * diagram option asks for it.
 */
using System;
using System.Drawing;
using System.Collections;
using Elrevia.Together.OpenAPI3.Commands;
using Elrevia.Together.OpenAPI3.Diagram;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Resources;
using Elrevia.Together.OpenAPI3.Utils;

using Elrevia.Together.Diagram.Basics.Diagram;
using IShapeInplace = Elrevia.Together.Diagram.Basics.Diagram.IShapeInplace;
using Elrevia.Together.Diagram.Basics.Diagram.Shapes;
using Elrevia.Together.Diagram.Basics.Diagram.ShapeInplace;

using Elrevia.Together.DrawingSurface;
using Elrevia.Together.DrawingSurface.Shapes;
using Elrevia.Together.DrawingSurface.Shapes.Node;
using Elrevia.Together.DrawingSurface.ShapeLayout;
using Elrevia.Together.UMLDiagrams1x.Common.Diagram.Shapes;

namespace Elrevia.Together.DiagramClass.Diagram.Shapes {
    public class ClassShape : Elrevia.Together.UMLDiagrams1x.DiagramClass.Shapes.ClassShape 
	{
    /// <summary>
    /// Multi-line meta-attribute box; since initMetaAttributeBox is virtual, an override may leave
    /// this null, and doSpecificUpdate checks for that.
    /// </summary>
    private MultiTextShape metaAttributeBox;
    /// <summary>
    /// Centered mark line; its text is set only by the three-argument constructor when it gets a
    /// non-null resource name.
    /// </summary>
    private TextShape sMarkShape;

	/// <summary>
	/// The localized resource string is wrapped in angle brackets: a resource value X is shown as
	/// &lt;&lt;X&gt;&gt;. With a null markResourceName the mark keeps no text.
	/// </summary>
	public ClassShape(Reference reference, IDiagramElement parent, string markResourceName) : this(reference, parent) {
		if (markResourceName != null) {
			this.sMarkShape.Text = "<<" + ResourcesAccess.ResManager.CallerResourceProvider().GetString(markResourceName) + ">>";
		}
	}

	public ClassShape(Reference reference, IDiagramElement parent) : base(reference, parent) {
	}

	protected override void constructShape() 
  {
      // The spacer is added ahead of every other part of the default container. tParameters
      // already exists here because C# runs field initializers before any constructor code.
      initBlankShape();
		this.initMetaAttributeBox();
		this.initExtendsBox();
		this.initImplementsBox();

		//MARK SHAPE
		this.sMarkShape = new TextShape();
		this.sMarkShape.UsePreferredHeightAsMinimum = true;
		this.sMarkShape.Style = new SpecificMarkStyle();
		this.sMarkShape.Alignment = TextShape.CENTER_ALIGNMENT;
		this.DefaultContainer.add(this.sMarkShape);

    this.DefaultContainer.add(this.StereotypeShape);

		this.DefaultContainer.add(this.NameLabelShape);
      
		// The Attribute, Operation and Property compartments keep their default visibility, while
		// the six added after them start hidden with AutoVisible set.
		CompartmentShape compartmentAttribute = new CompartmentShape(this, "Attribute");
		compartmentAttribute.LabelShape.Text = ResourcesAccess.ResManager.CallerResourceProvider().GetString("ClassShape.Fields");
		this.DefaultContainer.add(compartmentAttribute);

		CompartmentShape compartmentOperation = new CompartmentShape(this, "Operation");
		compartmentOperation.LabelShape.Text = ResourcesAccess.ResManager.CallerResourceProvider().GetString("ClassShape.Methods");
		this.DefaultContainer.add(compartmentOperation);

		CompartmentShape compartmentProperty = new CompartmentShape(this, "Property");
		compartmentProperty.LabelShape.Text = ResourcesAccess.ResManager.CallerResourceProvider().GetString("ClassShape.Properties");
		this.DefaultContainer.add(compartmentProperty);

        CompartmentShape compartmentClass = new CompartmentShape(this, "Class");
        compartmentClass.LabelShape.Text = ResourcesAccess.ResManager.CallerResourceProvider().GetString("ClassShape.Classes");
        compartmentClass.Visible = false;
        compartmentClass.AutoVisible = true;
        this.DefaultContainer.add(compartmentClass);
        
        CompartmentShape compartmentInterface = new CompartmentShape(this, "Interface");
        compartmentInterface.LabelShape.Text = ResourcesAccess.ResManager.CallerResourceProvider().GetString("ClassShape.Interfaces");
        compartmentInterface.Visible = false;
        compartmentInterface.AutoVisible = true;
        this.DefaultContainer.add(compartmentInterface);

        CompartmentShape compartmentEnum = new CompartmentShape(this, "Enum");
        compartmentEnum.LabelShape.Text = ResourcesAccess.ResManager.CallerResourceProvider().GetString("ClassShape.Enumerations");
        compartmentEnum.Visible = false;
        compartmentEnum.AutoVisible = true;
        this.DefaultContainer.add(compartmentEnum);

        CompartmentShape compartmentIndexer = new CompartmentShape(this, "Indexer");
        compartmentIndexer.LabelShape.Text = ResourcesAccess.ResManager.CallerResourceProvider().GetString("ClassShape.Indexers");
        compartmentIndexer.Visible = false;
        compartmentIndexer.AutoVisible = true;
        this.DefaultContainer.add(compartmentIndexer);

        CompartmentShape compartmentEvent = new CompartmentShape(this, "Event");
        compartmentEvent.LabelShape.Text = ResourcesAccess.ResManager.CallerResourceProvider().GetString("ClassShape.Events");
        compartmentEvent.Visible = false;
        compartmentEvent.AutoVisible = true;
        this.DefaultContainer.add(compartmentEvent);
        
        CompartmentShape compartmentDelegate = new CompartmentShape(this, "Delagate");        
        compartmentDelegate.LabelShape.Text = ResourcesAccess.ResManager.CallerResourceProvider().GetString("ClassShape.Delegates");
        compartmentDelegate.Visible = false;
        compartmentDelegate.AutoVisible = true;
        this.DefaultContainer.add(compartmentDelegate);

        // Several element kinds share one compartment: Operation, Operator, Constructor and
        // Destructor all go to the Operation compartment, and Class, AssociationClass and Struct
        // all go to the Class compartment.
        registerCompartment( compartmentAttribute	, "rc:Attribute" );
        registerCompartment( compartmentOperation	, "rc:Operation" );
        registerCompartment( compartmentOperation	, "rc:Operator" );
        registerCompartment( compartmentOperation	, "rc:Constructor" );
        registerCompartment( compartmentOperation	, "rc:Destructor" );
        registerCompartment( compartmentProperty	, "rc:Property" );
        registerCompartment( compartmentClass		, "rc:Class" );
        registerCompartment( compartmentClass		, "rc:AssociationClass" );
        registerCompartment( compartmentClass		, "rc:Struct" );
        registerCompartment( compartmentInterface	, "rc:Interface" );
        registerCompartment( compartmentEnum		, "rc:Enum" );
        registerCompartment( compartmentEvent		, "rc:Event" );
        registerCompartment( compartmentDelegate	, "rc:Delegate" );
        registerCompartment( compartmentIndexer		, "rc:Indexer" );
        initTParamShape();
	}

    /// <summary>
    /// Adds a second container with a fixed perimeter layout and registers tParameters as an
    /// external shape placed with fixed constraints, so the generic-parameters label is laid out
    /// outside the stacked parts. Its editor is a text field bound to the
    /// "$generic_parameters_text" property.
    /// </summary>
    protected void initTParamShape()
    {
      ILayoutableShapeContainer topcell = new SimpleLayoutableShapeContainer(this, new FixedPerimeterLayout(), true, false);
      addShapeContainer(topcell, true);
      
      this.tParameters.Style = new TemplateParameterStyle();
      this.tparameters_editbox = new PropertyShapeInplace(this, tParameters, "TextField", "$generic_parameters_text");

      addExternalShape(tParameters);
      topcell.add(this.tParameters, new PerimeterConstraints(16, 10, 10, -10, null, null));
    }
    /// <summary>
    /// The spacer measures its height from tParameters, so the space it reserves follows the
    /// generic-parameters label; doSpecificUpdate shows or hides it.
    /// </summary>
    protected void initBlankShape() 
    {
        blank_shape = new BlankShape(tParameters);
        blank_shape.Style = StyleFactory.Instance.createInnerNodeStyle();
        this.DefaultContainer.add( blank_shape );
    }
    
	private TextShape tParameters = new TextShape();
    private NodeShape blank_shape;
    private IShapeInplace tparameters_editbox;

    /// <summary>
    /// An editor found by the base class takes precedence. Only when the base finds none, and the
    /// point falls within tParameters (checked with 8 as the third argument), is the
    /// generic-parameters editor returned; otherwise the result is null.
    /// </summary>
    public override IShapeInplace getShapeInplace(Point p) 
    {
        IShapeInplace result = base.getShapeInplace(p);

        if ((result == null) && tParameters.containsPoint(p.X, p.Y, 8))
        {
            result = tparameters_editbox;
        }
        return result;
    }
    /// <summary>
    /// Runs the base update first. A null generic-parameters property becomes an empty string, and
    /// the spacer is visible only when that text is non-empty. Meta-attributes are listed only when
    /// the diagram option UML.ShowMetaAttributes reads as true; otherwise the box is emptied but
    /// stays in place.
    /// </summary>
    protected override void doSpecificUpdate() {
    //  GENERICS
        base.doSpecificUpdate();
        String sGeneric = this.ElementEntity.getPropertyValue( "$generic_parameters_text" );
        this.tParameters.Text = sGeneric != null ? sGeneric : "";
        this.blank_shape.Visible = ("" != tParameters.Text);
        
    //  META-ATTRIBUTES
        bool bShowMetaAttributes = ViewmapUtil.getPropertyAsBool(Diagram.getOption( "UML.ShowMetaAttributes" ));
	    if (null != metaAttributeBox)
	    {
	        metaAttributeBox.Text = bShowMetaAttributes  ? this.getMetaAttributeList() : "";
    	}
	}

  /// <summary>
  /// The same comparer is chosen for every compartment, since the shape argument only reaches the
  /// base call. A missing option means no position sort. Any exception, such as a non-bool option
  /// value failing the cast, is swallowed and the base comparer is used.
  /// </summary>
  protected override IComparer getCompartmentComparer(CompartmentShape shape)
  {
     try
     {
       object ob = Diagram.getOption("Diagram.PositionSort");
       bool bPositionSort = (ob == null) ? false : (bool)ob;
       if (bPositionSort) { return  Elrevia.Together.DiagramClass.Diagram.Comparers.PositionComparer.Instance; } 
     }
     catch(Exception) { }
     return base.getCompartmentComparer(shape);
  }

	/// <summary>
	/// Being virtual, this may be overridden to build a different box or none. The box uses its
	/// preferred height as a minimum and spans the whole width, left aligned.
	/// </summary>
	protected virtual void initMetaAttributeBox()
	{
		this.metaAttributeBox = new MultiTextShape();
		this.metaAttributeBox.UsePreferredHeightAsMinimum = true;
		this.metaAttributeBox.Alignment = TextShape.LEFT_ALIGNMENT;
		this.metaAttributeBox.UseWholeWidth = true;
		this.DefaultContainer.add(this.metaAttributeBox);
	}
  }
}
