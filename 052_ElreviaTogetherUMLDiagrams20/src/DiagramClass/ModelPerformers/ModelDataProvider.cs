/*
 * Declares the model structure of UML 2.0 class diagrams: for each kind of container, which
 * registration classes it may hold as children and which link kinds may leave it toward which
 * targets. The project root and design packages accept the same set of children, packages add
 * dependency links, and classes add members, nested classifiers, and structural and inheritance
 * links.
 */
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;
using Elrevia.Together.UMLDiagrams20.DiagramCommon.Utils;

namespace Elrevia.Together.UMLDiagrams20.DiagramClass.ModelPerformers
{
	/// <summary>
	/// This is the project root, and unlike packages it declares no outgoing links.
	/// </summary>
	internal class ProjectData : MetaData 
	{	
		public ProjectData() : base("Category_Project", "mf:Project", "mt:Project", "Project", "Project")
		{
			addChild("rc:design:Namespace20");
			addChild("rc:design:Class20");
			addChild("rc:design:Interface20");
			addChild("Enumeration");
			addChild("DataType");
			addChild("rc:design:AssociationClass20");
			addChild("rc:design:AssociationClassLinkAspect20");
            addChild("InstanceSpecification20");

            addChild("Constraint");
			addChild("Note");
		}
	}

	
	internal class DesignPackageData : NodeMetaData 
	{
		/// <summary>
		/// Besides sharing the project's child list, a package may start Dependency20 links to
		/// classes, interfaces, association classes and other packages.
		/// </summary>
		public DesignPackageData() : base("mf:design:Namespace", "mt:design:Namespace", "Package", "rc:design:Namespace20")
		{
			addChild("rc:design:Namespace20");
			addChild("rc:design:Class20");
			addChild("rc:design:Interface20");
			addChild("Enumeration");
			addChild("DataType");
			addChild("rc:design:AssociationClass20");
			addChild("rc:design:AssociationClassLinkAspect20");
			addChild("InstanceSpecification20");
			
			addChild("Constraint");
			addChild("Note");
			
			addOutgoing("Dependency20", "rc:design:Class20", "rc:design:Interface20", "rc:design:AssociationClass20", "rc:design:Namespace20");
		}
	}

	
	internal class Class20Data : NodeMetaData 
	{
		/// <summary>
		/// The constructor is protected so that subclasses can reuse the child list and links below
		/// under their own meta family, type, metaclass and registration class.
		/// </summary>
		protected Class20Data(string metaFamily, string metaType, string metaclass, string regClass) : base(metaFamily, metaType, metaclass, regClass)
		{
			addChild("rc:design:Attribute20");
			addChild("rc:design:Operation20");
			addChild("rc:design:Constructor20");
			addChild("rc:design:Class20");
			addChild("rc:design:AssociationClass20");
            addChild("rc:design:AssociationClassLinkAspect20");
            addChild("rc:design:Interface20");
            addChild("Enumeration");
            addChild("DataType");
            addChild("Port20");
            addChild("Part20");
            addChild("CollaborationOccurrence20");
            addChild("SD20_Interaction");

            addOutgoing("Note Link", "Note");
            // Generalization20 and Implementation20 have different targets: implementations may
            // point only at rc:design:Interface20.
            addOutgoing("Generalization20", Types20.i);
            addOutgoing("Implementation20", "rc:design:Interface20");
            addOutgoing("KernelAssociation20", Types20.c);
			addOutgoing("Dependency20", "rc:design:Class20", "rc:design:Interface20", "rc:design:AssociationClass20");
			addOutgoing("rc:connector20", "Port20", "Part20", "rc:design:Class20", "rc:design:Interface20", "Component20", "rc:design:AssociationClass20");
			addOutgoing("ProvidedInterface20", "rc:design:Interface20");
			addOutgoing("RequiredInterface20", "rc:design:Class20", "rc:design:Interface20", "rc:design:AssociationClass20");
			// KernelAssociation20 and Dependency20 are also registered as self links, in addition
			// to their outgoing entries.
			addSelfLink("KernelAssociation20");
			addSelfLink("Dependency20");
		}

		public Class20Data() : this("mf:design:Classifier", "mt:design:Class", "Class20", "rc:design:Class20")
		{
		}
	}
}
