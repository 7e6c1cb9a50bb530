using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

namespace Elrevia.Together.UMLDiagrams20.DiagramCompositeStructure.ModelPerformers
{
	/// <summary>
	/// The composite structure 2.0 node and link data (in no file before; written from their
	/// callers: the metaclasses the module's action, property and resource providers name, with
	/// 023's Model/Uml20/Compositestructures classes, as the other 2.0 modules' metadata are written).
	/// </summary>
	internal class MDModelProvider : ModelExtensionProvider
	{
		public MDModelProvider(string group) : base(group)
		{
			addMetaData(new ProjectData());
			addMetaData(new DesignPackageData());
			addMetaData(new DiagramCompositeStructure20Data());
			addMetaData(new Collaboration20Data());
			addMetaData(new CollaborationOccurrence20Data());
			addMetaData(new Part20Data());
			addMetaData(new Port20Data());
			addMetaData(new Connector20Data());
			addMetaData(new CollaborationRoleLink20Data());
			addMetaData(new RoleBindingLink20Data());
		}
	}

	/// <summary>Projects and namespaces hold collaborations and their occurrences (the "in package" actions).</summary>
	internal class ProjectData : MetaData
	{
		public ProjectData()
			: base("Category_Project", "mf:Project", "mt:Project", "Project", "Project")
		{
			addChild("Collaboration20");
			addChild("CollaborationOccurrence20");
			addChild("Note");
		}
	}

	internal class DesignPackageData : NodeMetaData
	{
		public DesignPackageData()
			: base("mf:design:Namespace", "mt:design:Namespace", "Package", "rc:design:Namespace20")
		{
			addChild("Collaboration20");
			addChild("CollaborationOccurrence20");
			addChild("Note");
		}
	}

	internal class DiagramCompositeStructure20Data : DiagramMetaData
	{
		public DiagramCompositeStructure20Data()
			: base("CompositeStructureDiagram20")
		{
		}
	}

	/// <summary>A collaboration holds its parts (roles), occurrences, classes and interfaces and
	/// links its roles.</summary>
	internal class Collaboration20Data : NodeMetaData
	{
		public Collaboration20Data()
			: base("Collaboration20")
		{
			addChild("Part20");
			addChild("CollaborationOccurrence20");
			addChild("rc:design:Class20");
			addChild("rc:design:Interface20");
			addOutgoing("Note Link", "Note");
			addOutgoing("CollaborationRoleLink20", "Part20", "rc:design:Class20", "rc:design:Interface20");
		}
	}

	/// <summary>An occurrence binds the roles of its collaboration.</summary>
	internal class CollaborationOccurrence20Data : NodeMetaData
	{
		public CollaborationOccurrence20Data()
			: base("CollaborationOccurrence20")
		{
			addOutgoing("Note Link", "Note");
			addOutgoing("RoleBindingLink20", "Part20", "Port20", "rc:design:Class20", "rc:design:Interface20");
		}
	}

	/// <summary>A part owns ports (an encapsulated classifier) and connects to parts and ports.</summary>
	internal class Part20Data : NodeMetaData
	{
		public Part20Data()
			: base("Part20")
		{
			addChild("Port20");
			addOutgoing("Note Link", "Note");
			addOutgoing("rc:connector20", "Part20", "Port20");
		}
	}

	/// <summary>On a composite structure a port connects to parts and ports.</summary>
	internal class Port20Data : NodeMetaData
	{
		public Port20Data()
			: base("Port20")
		{
			addOutgoing("rc:connector20", "Part20", "Port20");
		}
	}

	internal class Connector20Data : LinkMetaData
	{
		public Connector20Data() : base("rc:connector20") { }
	}

	internal class CollaborationRoleLink20Data : LinkMetaData
	{
		public CollaborationRoleLink20Data() : base("CollaborationRoleLink20") { }
	}

	internal class RoleBindingLink20Data : LinkMetaData
	{
		public RoleBindingLink20Data() : base("RoleBindingLink20") { }
	}
}
