/*
 * Builds the node shapes for UML 2.0 classes and data types and registers the viewmaps that map
 * element type keys to those shapes. DiagramProvider maps each key to a viewmap instance. A
 * MutableNodeViewmap subclass creates a top-level or inner shape for a reference and forwards
 * child additions and removals to the top-level shape's own addDiagramElement and
 * removeDiagramElement. Each shape's constructShape builds its stack of text, name and compartment
 * shapes and then binds element type keys to compartments, so a child of a registered type goes
 * into the matching compartment. ClassShape20 also keeps a separate container that takes "Port20"
 * children out of the compartments.
 */
using System;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Viewmap;
using Elrevia.Together.Diagram.Basics.Diagram.Shapes;
using Elrevia.Together.DrawingSurface;
using Elrevia.Together.DrawingSurface.Shapes.Node;
using Elrevia.Together.DrawingSurface.Shapes;
using Elrevia.Together.DrawingSurface.ShapeLayout;
using Elrevia.Together.OpenAPI3;
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;
using Elrevia.Together.OpenAPI3.Resources;
using Elrevia.Together.OpenAPI3.Model;
using OpenAPIElements = Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.UMLDiagrams1x.Common.Diagram.Shapes;
using Elrevia.Together.UMLDiagrams1x.DiagramClass.Shapes;
using Elrevia.Together.UMLDiagrams20.DiagramCommon.Shapes;
using System.Drawing;

namespace Elrevia.Together.UMLDiagrams20.DiagramClass.Shapes
{

	/// <summary>
	/// Viewmap for classes, and also for association classes through DiagramProvider.
	/// </summary>
	public class ClassViewmap20: MutableNodeViewmap
	{
			public ClassViewmap20() : base()
			{
			}


			/// <summary>
			/// The parent must be a ClassShape20; any other parent type throws an
			/// InvalidCastException at the cast.
			/// </summary>
			public override bool addChildElement(IDiagramElement parent, IDiagramElement child)
			{
			return ((ClassShape20)parent).addDiagramElement(child);
			}


			public override bool removeChildElement(IDiagramElement parent, IDiagramElement child)
			{
			return ((ClassShape20)parent).removeDiagramElement(child);
			}


			/// <summary>
			/// Builds the full compartment shape for a class drawn on its own.
			/// </summary>
			protected override IDiagramElement createTopShape(OpenAPIElements.Reference reference, IDiagramElement parent)
			{

			return new ClassShape20(reference, parent);
			}

			/// <summary>
			/// Builds a compact InnerClassShape for a class shown inside another classifier's
			/// compartment.
			/// </summary>
			protected override IDiagramElement createInnerShape(OpenAPIElements.Reference reference, IDiagramElement parent)
			{
			return new InnerClassShape(reference, parent);
			}

	} //end viewmap





	/// <summary>
	/// Represents a class in the diagram.
	/// </summary>
	public class ClassShape20 : ClassShape
	{
			/// <summary>
			/// Set in constructShape and holds only "Port20" children, apart from the compartment
			/// content.
			/// </summary>
			private LayoutableShapeContainer container;

			public ClassShape20(OpenAPIElements.Reference reference, IDiagramElement parent) : base(reference, parent)
			{
			}

			/// <summary>
			/// The port container is created, added and registered before the default container is
			/// filled, so it exists before any child arrives. The extends and implements boxes are
			/// initialised before the labels and compartments are added.
			/// </summary>
			protected override void constructShape()
			{
			// The true flags are passed to SimpleLayoutableShapeContainer as given; the owner is
			// this shape, and the second argument is null.
			SimpleLayoutableShapeContainer simpleLayoutableShapeContainer = new SimpleLayoutableShapeContainer(this, null, true, true, true, true);
			this.container=simpleLayoutableShapeContainer;
			this.addShapeContainer(this.container);
			// Registers the container as a place that can hold diagram elements, in addition to
			// adding it as a shape container.
			this.registerDiagramElementContainer(this.container);
			this.initExtendsBox();
			this.initImplementsBox();
			DefaultContainer.add(this.StereotypeShape);
			DefaultContainer.add(this.NameLabelShape);
			CompartmentShape compShape1 = new CompartmentShape(this, "Attribute");
			// Compartment captions come from the caller's localized resources, so a missing
			// resource key affects only the caption text.
			compShape1.LabelShape.Text = ResourcesAccess.ResManager.CallerResourceProvider().GetString("ClassShape20.Attributes");

			DefaultContainer.add(compShape1);
			CompartmentShape compShape2 = new CompartmentShape(this, "Operation");
			compShape2.LabelShape.Text = ResourcesAccess.ResManager.CallerResourceProvider().GetString("ClassShape20.Operations");
			DefaultContainer.add(compShape2);
			CompartmentShape compShape3 = new CompartmentShape(this, "Class");
			compShape3.LabelShape.Text = ResourcesAccess.ResManager.CallerResourceProvider().GetString("ClassShape20.Classifiers");
			DefaultContainer.add(compShape3);
			CompartmentShape compShape4 = new CompartmentShape(this, "Interface");
			compShape4.LabelShape.Text = ResourcesAccess.ResManager.CallerResourceProvider().GetString("ClassShape20.Interfaces");
			DefaultContainer.add(compShape4);
			// Each call binds one element type key to a compartment, and several keys can share a
			// compartment. For example, both "rc:design:Operation20" and "rc:design:Constructor20"
			// go into compShape2. The classifier compartment takes nested classes, association
			// classes, enumerations, data types and "SD20_Interaction" elements.
			registerCompartment(compShape1, "rc:design:Attribute20");
			registerCompartment(compShape2, "rc:design:Operation20");
			registerCompartment(compShape2, "rc:design:Constructor20");
			registerCompartment(compShape3, "rc:design:Class20");
			registerCompartment(compShape3, "rc:design:AssociationClass20");
			registerCompartment(compShape3, "Enumeration");
			registerCompartment(compShape3, "DataType");
			registerCompartment(compShape3, "SD20_Interaction");
			registerCompartment(compShape4, "rc:design:Interface20");
			}

			/// <summary>
			/// Ports are positioned relative to this shape's Location; for example, a shape at
			/// (100, 50) offsets a Port20 child by (100, 50). Every other metaclass uses the base
			/// offset.
			/// </summary>
			public override Point getChildOffset(OpenAPIElements.Reference child)
			{
			string metaclass = child.getUniqueName().getMetaclass();
			if ("Port20".Equals(metaclass))
			{
			return this.Location;
			}
			return (base.getChildOffset(child));
			}

			/// <summary>
			/// A Port20 child always goes into the port container and reports success. Other
			/// children go to the base, which places them by the compartments registered in
			/// constructShape.
			/// </summary>
			public override bool addDiagramElement(IDiagramElement diagElem)
			{
			if ("Port20".Equals(diagElem.getMetaclass()))
			{
			container.add(diagElem);
			return (true);
			}
			return (base.addDiagramElement(diagElem));
			}


			/// <summary>
			/// The port container is tried first, and the base is tried whenever that did not
			/// remove the element. A Port20 that is not in the port container can therefore still
			/// be removed from the base compartments.
			/// </summary>
			public override bool removeDiagramElement(IDiagramElement diagElem)
			{
			bool flag = false;
			if ("Port20".Equals(diagElem.getMetaclass()))
			{
				flag = container.remove(diagElem);
			}
			if (!flag)
			{
				flag = base.removeDiagramElement(diagElem);
			}
			return (flag);
			}

	} //end of Shape

	/// <summary>
	/// Viewmap for the unprefixed "DataType" key; it creates DataType20 shapes and forwards child
	/// changes to them.
	/// </summary>
	public class DataTypeViewmap20: MutableNodeViewmap
	{
			public DataTypeViewmap20() : base()
			{

			}


			public override bool addChildElement(IDiagramElement parent, IDiagramElement child)
			{
			// The parent must be a DataType20, or the cast throws.
			return ((DataType20)parent).addDiagramElement(child);
			}


			public override bool removeChildElement(IDiagramElement parent, IDiagramElement child)
			{
			return ((DataType20)parent).removeDiagramElement(child);
			}


			protected override IDiagramElement createTopShape(OpenAPIElements.Reference reference, IDiagramElement parent)
			{
			return new DataType20(reference, parent);
			}


			protected override IDiagramElement createInnerShape(OpenAPIElements.Reference reference, IDiagramElement parent)
			{
			return new InnerClassShape(reference, parent);
			}

	} //end Viewmap


	/// <summary>
	/// A data type is drawn like a class but with a centred mark above its name. It has only
	/// attribute and operation compartments, and unlike ClassShape20 it has no port container.
	/// </summary>
	public class DataType20 : ClassShape
	{
			/// <summary>
			/// Assigned in constructShape, then given its text in the constructor.
			/// </summary>
			private TextShape textShape;

			public DataType20(OpenAPIElements.Reference reference, IDiagramElement parent) : base(reference, parent)
			{
			// The field is assigned only in constructShape, so this line relies on constructShape
			// having already run during base construction. The mark text is the localized
			// "ClassShape20.DataTypeMark" wrapped in << >>.
			textShape.Text = "<<" + ResourcesAccess.ResManager.CallerResourceProvider().GetString("ClassShape20.DataTypeMark") + ">>";
			}

			protected override void constructShape()
			{
			this.initExtendsBox();
			this.initImplementsBox();
			// This local shares its name with the field and is copied into it on the next line;
			// later lines use the field.
			TextShape textShape = new TextShape();
			this.textShape=textShape;
			this.textShape.UsePreferredHeightAsMinimum = true;
			this.textShape.Style = new SpecificMarkStyle();
			this.textShape.Alignment = TextShape.CENTER_ALIGNMENT;
			// Adds the mark, stereotype, name and two compartments in this order.
			this.DefaultContainer.add(this.textShape);
			this.DefaultContainer.add(this.StereotypeShape);
			this.DefaultContainer.add(this.NameLabelShape);
			CompartmentShape compShape1 = new CompartmentShape(this, "Attribute");
			compShape1.LabelShape.Text = ResourcesAccess.ResManager.CallerResourceProvider().GetString("ClassShape20.Attributes");
			this.DefaultContainer.add(compShape1);
			CompartmentShape compShape2 = new CompartmentShape(this, "Operation");
			compShape2.LabelShape.Text = ResourcesAccess.ResManager.CallerResourceProvider().GetString("ClassShape20.Operations");
			this.DefaultContainer.add(compShape2);
			// Nested classifiers and interfaces have no compartment here, because only these three
			// keys are bound.
			this.registerCompartment(compShape1, "rc:design:Attribute20");
			this.registerCompartment(compShape2, "rc:design:Operation20");
			this.registerCompartment(compShape2, "rc:design:Constructor20");
			}

	}//end Shape


	/// <summary>
	///  Registers the class diagram viewmaps and satellite viewmaps for the design element types of the diagram.
	/// </summary>

    internal class DiagramProvider : DiagramExtensionProvider
    {
        /// <summary>
        /// Maps each element type key to a viewmap instance, and some keys to satellite viewmaps. A
        /// key that is missing here cannot be drawn through this provider even if ResourceProvider
        /// registers icons for it.
        /// </summary>
        public DiagramProvider(string group)
            : base(group)
        {
            // The diagram key uses the generic DiagramViewmap.
            this.addViewmap(new object[2]
			{
                 "rc:Design Class Diagram 20", new DiagramViewmap()
            });
            this.addViewmap(new object[2]
			{
			    "rc:design:Class20", new ClassViewmap20()
			});
            this.addViewmap(new object[2]
			{
				"rc:design:Interface20", new InterfaceViewmap20()
			});
            this.addViewmap(new object[2]
			{
				"rc:design:Attribute20", new DesignAttributeViewmap()
			});
            this.addViewmap(new object[2]
			{
				"rc:design:Operation20", new DesignOperationViewmap()
			});

            // Constructors get their own DesignOperationViewmap instance of the same type used for
            // operations.
            this.addViewmap(new object[2]
			{
				"rc:design:Constructor20", new DesignOperationViewmap()
			});
            //Namespace
            this.addViewmap(new object[2]
		{
			"rc:design:Namespace20",new PackageViewmap20()
		});

            //Enumeration
            this.addViewmap(new object[2]
			{
				"Enumeration", new EnumerationViewmap()
			});

            //EnumerationLiteral
            this.addViewmap(new object[2]
			{
				"EnumerationLiteral", new EnumLiteralViewmap()
			});

            // DataType20 shapes are reached only through this unprefixed key.
            this.addViewmap(new object[2]
			{
				"DataType", new DataTypeViewmap20()
			});

            this.addViewmap(new object[2]
			{
				"rc:design:AssociationClassLinkAspect20", new AssociationClassLinkAspectViewmap()
			});
            // Association classes share the class viewmap type and so get ClassShape20 shapes with
            // ports and the four compartments.
            this.addViewmap(new object[2]
			{
				"rc:design:AssociationClass20", new ClassViewmap20()
			});


            // The connector aspect of an association class is drawn with the note link viewmap.
            this.addViewmap(new object[2]
			{
				"rc:design:AssociationClassConnectorAspect20", new NoteLinkViewmap()
			});
            // The association link is keyed by its end type, matching the key used in
            // ResourceProvider.
            this.addViewmap(new object[2]
			{
				  "rc:design:association_end_20", new AssociationEndLinkViewmap()
			});

            this.addViewmap(new object[2]
			{
				"InstantiatesLink20", new DependencyLinkViewmap()
			});
            // The satellite entry takes three elements: the satellite name "$name", the owning
            // element key, and a viewmap built with the same name.
            this.addSatelliteViewmap(new object[3]
			{
				"$name","rc:design:AssociationClassLinkAspect20",new AssociationClassNameSatelliteViewmap("$name")
			});

            // The link viewmaps supply their own satellite descriptors, and this utility registers
            // them under the given key.
            Elrevia.Together.Diagram.Basics.Diagram.Util.ViewmapRegistrationUtil.addSatelliteViewmaps(this, "rc:design:association_end_20", AssociationEndLinkViewmap.getSatelliteViewmapDescriptors());
            Elrevia.Together.Diagram.Basics.Diagram.Util.ViewmapRegistrationUtil.addSatelliteViewmaps(this, "InstantiatesLink20", DependencyLinkViewmap.getSatelliteViewmapDescriptors());
            // Interfaces get a "$name" satellite in the same form as association class link
            // aspects.
            this.addSatelliteViewmap(new object[3]
			{
				"$name", "rc:design:Interface20", new InterfaceNameSatelliteViewmap("$name")
			});
        }

    }
}
