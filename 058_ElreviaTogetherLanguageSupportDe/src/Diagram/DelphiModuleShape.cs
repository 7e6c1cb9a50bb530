/*
 * Builds the diagram node for a Delphi module: a centered mark label, the stereotype and name
 * labels, then eight labeled compartments, all added to DefaultContainer in that sequence. Every
 * caption comes from the caller's resource provider by key, so the displayed text depends on the
 * localized resources. The compartments must exist before registerCompartment is called, which
 * maps fourteen rc: keys onto them, with several keys sharing one compartment. Member sorting
 * inside any compartment uses the base name-visibility comparer.
 */
namespace Elrevia.Together.LanguageSupport.Delphi.Diagram
{
    using System;
    using System.Collections;
    using Elrevia.Together.OpenAPI3.Model.Elements;
    using Elrevia.Together.OpenAPI3.Model.Enums;
    using Elrevia.Together.OpenAPI3.Resources;
    using Elrevia.Together.Diagram.Basics;
    using Elrevia.Together.Diagram.Basics.Diagram;
    using Elrevia.Together.Diagram.Basics.Diagram.Shapes;
    using Elrevia.Together.DrawingSurface;
    using Elrevia.Together.DrawingSurface.Shapes;
    using Elrevia.Together.DrawingSurface.Shapes.Node;
    using Elrevia.Together.UMLDiagrams1x.Common.Diagram.Shapes;


    /// <summary>
    /// All construction happens in the constructor; the only override chooses how compartment
    /// contents are ordered.
    /// </summary>
    internal class DelphiModuleShape : CompartmentContainerTopShape
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DelphiModuleShape"/> class.
        /// </summary>
        /// <param name="reference">Delphi Module reference</param>
        /// <param name="parent">Diagram element</param>
        public DelphiModuleShape(Reference reference, IDiagramElement parent)
            : base(reference, parent)
        {
            // The first shape added to DefaultContainer, so it comes before the stereotype and
            // name labels in the container's sequence.
            TextShape module = new TextShape();
            module.Alignment = TextShape.CENTER_ALIGNMENT;
            module.Style = new SpecificMarkStyle();
            module.Text = ResourcesAccess.ResManager.CallerResourceProvider().GetString("ModuleShape.ModuleMark");
            this.DefaultContainer.add(module);

            //add Stereotype label
            this.DefaultContainer.add((IShape)this.StereotypeShape);

            //add Name label
            this.DefaultContainer.add((IShape)this.NameLabelShape);

            //add compartments
            CompartmentShape attributeCompartment = new CompartmentShape(this, "Attribute");
            // The second CompartmentShape argument is the compartment's own name, and the shown
            // caption is set separately from resources; here the Attribute compartment is
            // captioned with the ModuleShape.Fields string.
            attributeCompartment.LabelShape.Text = ResourcesAccess.ResManager.CallerResourceProvider().GetString("ModuleShape.Fields");
            this.DefaultContainer.add(attributeCompartment);

            // Besides operations, this compartment is also registered below for rc:Constructor and
            // rc:Destructor, so all three land together.
            CompartmentShape operationCompartment = new CompartmentShape(this, "Operation");
            operationCompartment.LabelShape.Text = ResourcesAccess.ResManager.CallerResourceProvider().GetString("ModuleShape.Methods");
            this.DefaultContainer.add(operationCompartment);

            CompartmentShape propertyCompartment = new CompartmentShape(this, "Property");
            propertyCompartment.LabelShape.Text = ResourcesAccess.ResManager.CallerResourceProvider().GetString("ModuleShape.Properties");
            this.DefaultContainer.add(propertyCompartment);

            // This and the four compartments after it start with Visible false and AutoVisible
            // true, while the attribute, operation and property compartments keep whatever
            // defaults CompartmentShape gives them.
            CompartmentShape classCompartment = new CompartmentShape(this, "Class");
            classCompartment.LabelShape.Text = ResourcesAccess.ResManager.CallerResourceProvider().GetString("ModuleShape.Classes");
            classCompartment.Visible = false;
            classCompartment.AutoVisible = true;
            this.DefaultContainer.add(classCompartment);

            CompartmentShape interfaceCompartment = new CompartmentShape(this, "Interface");
            interfaceCompartment.LabelShape.Text = ResourcesAccess.ResManager.CallerResourceProvider().GetString("ModuleShape.Interfaces");
            interfaceCompartment.Visible = false;
            interfaceCompartment.AutoVisible = true;
            this.DefaultContainer.add(interfaceCompartment);

            CompartmentShape enumCompartment = new CompartmentShape(this, "Enum");
            enumCompartment.LabelShape.Text = ResourcesAccess.ResManager.CallerResourceProvider().GetString("ModuleShape.Enumerations");
            enumCompartment.Visible = false;
            enumCompartment.AutoVisible = true;
            this.DefaultContainer.add(enumCompartment);

            CompartmentShape eventCompartment = new CompartmentShape(this, "Event");
            eventCompartment.LabelShape.Text = ResourcesAccess.ResManager.CallerResourceProvider().GetString("ModuleShape.Events");
            eventCompartment.Visible = false;
            eventCompartment.AutoVisible = true;
            this.DefaultContainer.add(eventCompartment);

            CompartmentShape delegateCompartment = new CompartmentShape(this, "Delagate");
            delegateCompartment.LabelShape.Text = ResourcesAccess.ResManager.CallerResourceProvider().GetString("ModuleShape.Delegates");
            delegateCompartment.Visible = false;
            delegateCompartment.AutoVisible = true;
            this.DefaultContainer.add(delegateCompartment);


            //register compartments to RC
            this.registerCompartment(attributeCompartment, "rc:Attribute");
            // Registration can map several keys to one compartment: rc:Operation, rc:Constructor
            // and rc:Destructor all go to the operation compartment, so changing one of these
            // calls moves only that key.
            this.registerCompartment(operationCompartment, "rc:Operation");
            this.registerCompartment(operationCompartment, "rc:Constructor");
            this.registerCompartment(operationCompartment, "rc:Destructor");
            this.registerCompartment(propertyCompartment, "rc:Property");
            this.registerCompartment(eventCompartment, "rc:Event");
            // The class compartment takes five keys, rc:Class, rc:ClassHelper,
            // rc:AssociationClass, rc:ClassOf and rc:Struct, so structs and class helpers show
            // beside classes.
            this.registerCompartment(classCompartment, "rc:Class");
            this.registerCompartment(classCompartment, "rc:ClassHelper");
            this.registerCompartment(classCompartment, "rc:AssociationClass");
            this.registerCompartment(classCompartment, "rc:ClassOf");
            this.registerCompartment(classCompartment, "rc:Struct");
            this.registerCompartment(interfaceCompartment, "rc:Interface");
            this.registerCompartment(delegateCompartment, "rc:Delegate");
            this.registerCompartment(enumCompartment, "rc:Enum");
        }

        /// <summary>
		/// Compares compartment shapes.
		/// </summary>
		/// <param name="shape">compartment shape</param>
		/// <returns>comparer</returns>
        protected override IComparer getCompartmentComparer(CompartmentShape shape)
        {
			// The shape argument is not consulted, so every compartment, whatever its kind, gets
			// the same name-visibility ordering from the base class.
			return base.getNameVisibilityComparer();
        }
    }
}
