/*
 * Registers a fixed set of strings and images with the resource extension base class under a group
 * chosen by the caller. The constructor does all the work: the base constructor receives the group
 * and the assembly holding this code, then the string table and the image table are filled, in
 * that order. The class keeps no state of its own, and every entry is a hard-coded literal, so
 * supporting another element means adding a call to the matching method.
 */
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;
using System.Reflection;

namespace Elrevia.Together.UMLDiagrams1x.Common.Resources{
    /// <summary>
    /// No access modifier is given, so the class is internal and visible only within this assembly.
    /// </summary>
    class CommonResourcesExtensionProvider : ResourceExtensionProvider{
        //==================================================  public  ========
        public CommonResourcesExtensionProvider(string group) : base(group, Assembly.GetExecutingAssembly()) {
            // Both fills run only after the base constructor has finished, so the group and
            // assembly have already been handed to the base class when the first entry is added.
            addStringResources();
            addImageResources();
        }
        //==================================================  private  =======
        void addStringResources() {
            // Every entry passes the same first argument, MetaclassName, then a label, then a
            // qualified constant name such as RegistrationClass.DIAGRAM_SEQUENCE written as a
            // string literal rather than the constant itself.
            addStringResource("MetaclassName", "rc:Sequence Diagram", "RegistrationClass.DIAGRAM_SEQUENCE");
            addStringResource("MetaclassName", "rc:Collaboration Diagram", "RegistrationClass.DIAGRAM_COLLABORATION");
            // Label prefixes are not uniform: the sequence and collaboration diagrams carry rc:,
            // while this label and the other diagram labels mapped to RegistrationClass constants
            // carry none.
            addStringResource("MetaclassName", "Package Diagram", "RegistrationClass.DIAGRAM_CLASSDEFAULT");
            addStringResource("MetaclassName", "Class Diagram", "RegistrationClass.DIAGRAM_CLASS");
            addStringResource("MetaclassName", "Use Case Diagram", "RegistrationClass.DIAGRAM_USECASE");
            addStringResource("MetaclassName", "State Diagram", "RegistrationClass.DIAGRAM_STATECHART");
            addStringResource("MetaclassName", "Activity Diagram", "RegistrationClass.DIAGRAM_ACTIVITY");
            addStringResource("MetaclassName", "Component Diagram", "RegistrationClass.DIAGRAM_COMPONENT");
            addStringResource("MetaclassName", "Deployment Diagram", "RegistrationClass.DIAGRAM_DEPLOYMENT");
            addStringResource("MetaclassName", "Model", "RegistrationClass.MODEL");
            addStringResource("MetaclassName", "Project", "RegistrationClass.PROJECT");
            // From here the labels use mt: and map to MetaType.SC_ constants, one for each kind of
            // code element from namespace through property.
            addStringResource("MetaclassName", "mt:Namespace", "MetaType.SC_NAMESPACE");
            addStringResource("MetaclassName", "mt:Class", "MetaType.SC_CLASS");
            addStringResource("MetaclassName", "mt:Interface", "MetaType.SC_INTERFACE");
            addStringResource("MetaclassName", "mt:Struct", "MetaType.SC_STRUCT");
            addStringResource("MetaclassName", "mt:Enum", "MetaType.SC_ENUM");
            addStringResource("MetaclassName", "mt:EnumValue", "MetaType.SC_ENUM_VALUE");
            addStringResource("MetaclassName", "mt:Event", "MetaType.SC_EVENT");
            addStringResource("MetaclassName", "mt:Indexer", "MetaType.SC_INDEXER");
            addStringResource("MetaclassName", "mt:Delegate", "MetaType.SC_DELEGATE");
            addStringResource("MetaclassName", "mt:Module", "MetaType.SC_MODULE");
            addStringResource("MetaclassName", "mt:Attribute", "MetaType.SC_ATTRIBUTE");
            addStringResource("MetaclassName", "mt:Operation", "MetaType.SC_OPERATION");
            addStringResource("MetaclassName", "mt:Operator", "MetaType.SC_OPERATOR");
            addStringResource("MetaclassName", "mt:Constructor", "MetaType.SC_CONSTRUCTOR");
            addStringResource("MetaclassName", "mt:Destructor", "MetaType.SC_DESTRUCTOR");
            addStringResource("MetaclassName", "mt:Property", "MetaType.SC_PROPERTY");
            // The three mf: labels map to MetaFamily link constants, while the dependency link
            // that follows uses rc:design: and a RegistrationClass constant.
            addStringResource("MetaclassName", "mf:GeneralizationLink", "MetaFamily.LINK_GENERALIZATION");
            addStringResource("MetaclassName", "mf:ImplementationLink", "MetaFamily.LINK_IMPLEMENTATION");
            addStringResource("MetaclassName", "mf:AssociationLink", "MetaFamily.LINK_ASSOCIATION");
            addStringResource("MetaclassName", "rc:design:DependencyLink", "RegistrationClass.LINK_DEPENDENCY");
            // The remaining labels have no prefix and all map to RegistrationClass constants:
            // element kinds first, then link kinds from Note Link onward.
            addStringResource("MetaclassName", "Note", "RegistrationClass.NOTE");
            addStringResource("MetaclassName", "Object", "RegistrationClass.OBJECT");
            addStringResource("MetaclassName", "Actor", "RegistrationClass.ACTOR");
            addStringResource("MetaclassName", "Use Case", "RegistrationClass.USECASE");
            addStringResource("MetaclassName", "Extension Point", "RegistrationClass.EXTENSIONPOINT");
            addStringResource("MetaclassName", "System Boundary", "RegistrationClass.SYSTEMBOUNDARY");
            addStringResource("MetaclassName", "State", "RegistrationClass.STATE");
            addStringResource("MetaclassName", "Start State", "RegistrationClass.START");
            addStringResource("MetaclassName", "End State", "RegistrationClass.END");
            addStringResource("MetaclassName", "History", "RegistrationClass.HISTORY");
            addStringResource("MetaclassName", "Internal Transition", "RegistrationClass.INTERNAL_TRANSITION");
            addStringResource("MetaclassName", "Deferred Event", "RegistrationClass.DEFERRED_EVENT");
            addStringResource("MetaclassName", "Synchronization Bar", "RegistrationClass.FORKJOIN");
            addStringResource("MetaclassName", "Activity", "RegistrationClass.ACTIVITY");
            addStringResource("MetaclassName", "Decision", "RegistrationClass.DECISION");
            addStringResource("MetaclassName", "Signal Receipt", "RegistrationClass.SIGNALRECEIPT");
            addStringResource("MetaclassName", "Signal Sending", "RegistrationClass.SIGNALSEND");
            addStringResource("MetaclassName", "Swimlane", "RegistrationClass.SWIMLANE");
            addStringResource("MetaclassName", "Subsystem", "RegistrationClass.SUBSYSTEM");
            addStringResource("MetaclassName", "Component", "RegistrationClass.COMPONENT");
            addStringResource("MetaclassName", "Node", "RegistrationClass.NODE");
            addStringResource("MetaclassName", "Interaction Container", "RegistrationClass.INTERACTION_CONTAINER");
            addStringResource("MetaclassName", "Interaction Container Link", "RegistrationClass.INTERACTION_CONTAINER_LINK");
            addStringResource("MetaclassName", "Activation", "RegistrationClass.ACTIVATION");
            addStringResource("MetaclassName", "Conditional Block", "RegistrationClass.STATEMENTBLOCK");
            addStringResource("MetaclassName", "Note Link", "RegistrationClass.LINK_NOTE");
            addStringResource("MetaclassName", "Extends Link", "RegistrationClass.LINK_EXTENDS");
            addStringResource("MetaclassName", "Includes Link", "RegistrationClass.LINK_INCLUDES");
            addStringResource("MetaclassName", "Message Link", "RegistrationClass.LINK_MESSAGE");
            addStringResource("MetaclassName", "Return Link", "RegistrationClass.LINK_RETURN");
            addStringResource("MetaclassName", "Collaboration Link", "RegistrationClass.LINK_COLLABORATION");
            addStringResource("MetaclassName", "Transition", "RegistrationClass.LINK_TRANSITION");
            addStringResource("MetaclassName", "Object Flow", "RegistrationClass.LINK_OBJECTFLOW");
            addStringResource("MetaclassName", "Supports Link", "RegistrationClass.LINK_SUPPORTS");
        }
        /// <summary>
        /// Each call passes a variant, a label and an image resource name. In the three-argument
        /// calls, names for TransparentLarge end in 32, and names for GreenSmall and
        /// TransparentSmall end in 16.
        /// </summary>
        void addImageResources() {
            // Note and Object get all three variants, while the link and project entries get only
            // GreenSmall.
            addImageResource("TransparentLarge", "Note", "note32");
            addImageResource("GreenSmall", "Note", "tb_note16");
            addImageResource("TransparentSmall", "Note", "tran_note16");
            addImageResource("TransparentLarge", "Object", "object32");
            addImageResource("GreenSmall", "Object", "tb_object16");
            addImageResource("TransparentSmall", "Object", "tran_object16");
            // These rc:design: link labels are different strings from the mf: labels in
            // addStringResources; of the four, only rc:design:DependencyLink appears in both
            // methods.
            addImageResource("GreenSmall", "rc:design:AssociationLink", "tb_association_link16");
            addImageResource("GreenSmall", "rc:design:DependencyLink", "tb_dependency_link16");
            addImageResource("GreenSmall", "rc:design:GeneralizationLink", "tb_generalization_link16");
            addImageResource("GreenSmall", "rc:design:ImplementationLink", "tb_implementation_link16");
            addImageResource("GreenSmall", "Note Link", "tb_note_link16");
            // Project uses a six-argument overload that passes design, null, uml15 and
            // tb_uml_project15 after the variant and label, and its resource name ends in 15
            // rather than 16.
            addImageResource("GreenSmall", "Project", "design", null, "uml15", "tb_uml_project15");
        }
    }
}
