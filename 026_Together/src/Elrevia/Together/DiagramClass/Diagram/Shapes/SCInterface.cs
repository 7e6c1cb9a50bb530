using System;
using System.Collections;
using System.Drawing;
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.ActionsShape.Actions;
using Elrevia.Together.Diagram.Basics.Diagram.Shapes;
using Elrevia.Together.Diagram.Basics.Diagram.Viewmap;
using Elrevia.Together.Diagram.Basics.Diagram.ShapeInplace;
using Elrevia.Together.DrawingSurface;
using Elrevia.Together.DrawingSurface.Shapes;
using Elrevia.Together.DrawingSurface.Shapes.Node;
using Elrevia.Together.DrawingSurface.ShapeLayout;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Resources.ResourcesAccess;
using Elrevia.Together.UMLDiagrams1x.Common.Diagram.Shapes;
using Elrevia.Together.UMLDiagrams1x.DiagramClass.Shapes;
using Elrevia.SCI2.ModelIntegration;
using Elrevia.SCI2.ModelIntegration.ModelInt.ParserBridge;

namespace Elrevia.Together.DiagramClass.Diagram.Shapes
{
	public class SCInterfaceViewmap : MutableNodeViewmap
	{
		public SCInterfaceViewmap() { }

		/// <summary>
		/// The parent must be a CompartmentContainerTopShape, otherwise the cast throws.
		/// </summary>
		public override bool addChildElement(IDiagramElement parent, IDiagramElement child)
		{
			return ((CompartmentContainerTopShape)parent).addDiagramElement(child);
		}

		public override bool removeChildElement(IDiagramElement parent, IDiagramElement child)
		{
			return ((CompartmentContainerTopShape)parent).removeDiagramElement(child);
		}

		protected override IDiagramElement createTopShape(Reference reference, IDiagramElement parent)
		{
			return new InterfaceShape(reference, parent);
		}

		protected override IDiagramElement createInnerShape(Reference reference, IDiagramElement parent)
		{
			return new InnerInterfaceShape(reference, parent);
		}
	}

	public class InterfaceShape : Elrevia.Together.UMLDiagrams1x.DiagramClass.Shapes.InterfaceShape
	{
		private TextShape templateShape = new TextShape();
		private IShapeInplace templateShapeInplace;
		private NodeShape blankShape;

		protected MultiTextShape metaAttributeBox;

		public InterfaceShape(Reference reference, IDiagramElement parent)
			: base(reference, parent, false)
		{
		}

		protected override void createRectangularShape()
		{
			// The name label style is replaced before any containers are filled, so the label is
			// added with the interface style.
			NameLabelShape.Style = new IfaceNameLabelStyle();

			// Must run before blankShape is added below, since it creates blankShape.
			createTemplateParameterAndBlankShapes();

			DefaultContainer.add(blankShape);

			metaAttributeBox = new MultiTextShape();
			metaAttributeBox.UsePreferredHeightAsMinimum = true;
			metaAttributeBox.Alignment = TextShape.LEFT_ALIGNMENT;
			metaAttributeBox.UseWholeWidth = true;

			extendsBox = new MultiTextShape();
			extendsBox.UsePreferredHeightAsMinimum = true;
			extendsBox.Alignment = TextShape.RIGHT_ALIGNMENT;
			extendsBox.UseWholeWidth = true;

			interfaceMark = new TextShape();
			interfaceMark.UsePreferredHeightAsMinimum = true;
			interfaceMark.Alignment = TextShape.CENTER_ALIGNMENT;
			interfaceMark.Style = new SpecificMarkStyle();

			interfaceMark.Text = "<<" + ResManager.CallerResourceProvider().GetString("ClassShape.InterfaceMark") + ">>";

			CompartmentShape methodsShape = new CompartmentShape(this, "Operation");
			methodsShape.LabelShape.Text = ResManager.CallerResourceProvider().GetString("ClassShape.Methods");
			CompartmentShape attributesShape = new CompartmentShape(this, "Property");
			attributesShape.LabelShape.Text = ResManager.CallerResourceProvider().GetString("ClassShape.Properties");

			CompartmentShape indexersShape = new CompartmentShape(this, "Indexer");
			indexersShape.LabelShape.Text = ResManager.CallerResourceProvider().GetString("ClassShape.Indexers");
			indexersShape.Visible = false;
			indexersShape.AutoVisible = true;

			CompartmentShape eventsShape = new CompartmentShape(this, "Event");
			eventsShape.LabelShape.Text = ResManager.CallerResourceProvider().GetString("ClassShape.Events");
			eventsShape.Visible = false;
			eventsShape.AutoVisible = true;

			// Compartment order is operations, properties, events, indexers; events and indexers
			// start hidden and show themselves once they have content.
			CompartmentsShape.DefaultContainer.add(methodsShape);
			CompartmentsShape.DefaultContainer.add(attributesShape);
			CompartmentsShape.DefaultContainer.add(eventsShape);
			CompartmentsShape.DefaultContainer.add(indexersShape);

			// The order of these adds sets the vertical order inside the shape, from meta
			// attributes down to the compartments.
			DefaultContainer.add(metaAttributeBox);
			DefaultContainer.add(extendsBox);
			DefaultContainer.add(interfaceMark);
			DefaultContainer.add(StereotypeShape);
			DefaultContainer.add(NameLabelShape);
			DefaultContainer.add(CompartmentsShape);

			// The rc: keys route child elements of each kind into their compartment.
			registerCompartment(methodsShape, "rc:Operation");
			registerCompartment(attributesShape, "rc:Property");
			registerCompartment(eventsShape, "rc:Event");
			registerCompartment(indexersShape, "rc:Indexer");
		}

		/// <summary>
		/// The generic parameter text sits on the perimeter of the shape and the blank shape stands
		/// in for it inside the container.
		/// </summary>
		protected void createTemplateParameterAndBlankShapes()
		{
			blankShape = new BlankShape(templateShape);
			blankShape.Style = StyleFactory.Instance.createInnerNodeStyle();

			ILayoutableShapeContainer blankAndTemplateContainer = new SimpleLayoutableShapeContainer(this, new FixedPerimeterLayout(), true, false);
			addShapeContainer(blankAndTemplateContainer, true);

			templateShape.Style = new TemplateParameterStyle();
			templateShapeInplace = new PropertyShapeInplace(this, templateShape, "TextField", "$generic_parameters_text");

			addExternalShape(templateShape);

			// Perimeter constraints place the template box offset from the shape edge; the
			// negative last value pushes it outward.
			blankAndTemplateContainer.add(templateShape, new PerimeterConstraints(16, 10, 10, -10));
		}

		/// <summary>
		/// The template box is checked only when the base finds no in-place editor, with an 8 pixel
		/// hit tolerance.
		/// </summary>
		public override IShapeInplace getShapeInplace(Point p)
		{
			IShapeInplace inplace = base.getShapeInplace(p);

			if (inplace == null)
			{
				if (templateShape.containsPoint(p.X, p.Y, 8))
				{
					inplace = templateShapeInplace;
				}
			}

			return inplace;
		}

		protected override void doSpecificUpdate()
		{
			base.doSpecificUpdate();

			// template parameter
			string m_templateParameter = ElementEntity.getPropertyValue("$generic_parameters_text");
			// Both fields are null until createRectangularShape has run, so the update is skipped
			// before then.
			if (templateShape != null && blankShape != null)
			{
				templateShape.Text = (m_templateParameter != null ? m_templateParameter : "");
				// A null or empty parameter string hides the blank shape, so no empty template box
				// is drawn.
				blankShape.Visible = (templateShape.Text != "");
			}

			// meta attributes
			bool showMetaAttributes = ViewmapUtil.getPropertyAsBool(Diagram.getOption("UML.ShowMetaAttributes"));
			// For a model that is C# and none of the other listed kinds, meta attributes are
			// hidden whatever the diagram option says; any failure while reading the model keeps
			// the option value.
			try
			{
				SCIPackage model = Utilities.GetSCI2ModelOf((IModelElement)ElementReference);
				if (!model.IsJ2EE && !model.IsJ2SE && !model.IsUML && !model.IsRational && model.IsCS)
				{
					showMetaAttributes = false;
				}
			}
			catch{}
			if (metaAttributeBox != null)
			{
				// An empty string is written when hidden, so old meta attributes are cleared.
				metaAttributeBox.Text = showMetaAttributes ? ((WithInheritanceTopShape)this).getMetaAttributeList() : "";
			}
		}

		/// <summary>
		/// Position sorting applies only when the option is a true bool; a missing option or any
		/// cast failure falls back to the base comparer.
		/// </summary>
		protected override IComparer getCompartmentComparer(CompartmentShape shape)
		{
			try
			{
				object utilSort = Diagram.getOption("Diagram.PositionSort");
				bool positionSort = utilSort != null ? (bool)utilSort : false;
				if (positionSort)
				{
					return DiagramClass.Diagram.Comparers.PositionComparer.Instance;
				}
			}
			catch (Exception) { }

			return base.getCompartmentComparer(shape);
		}

		protected NodeShape BlankShape
		{
			get { return blankShape; }
		}
	}
}
