/*
 * Declares the containment and link rules of the deployment diagram as metadata objects, which
 * DiagramModule loads in OnPreload. Each constructor names its metaclass through the base call. It
 * then lists what that metaclass may contain (addChild), what it may link to for each link kind
 * (addOutgoing), and which link kinds may connect it to itself (addSelfLink). The Project and both
 * package kinds hold Nodes, Components, Objects and Notes. A Node nests all three element kinds, a
 * Component nests only Components and Objects, and an Object nests nothing.
 */
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;
using Elrevia.Together.ModelBasics.DesignPerformers;

namespace Elrevia.Together.UMLDiagrams1x.DiagramDeployment.ModelPerformers
{
	class ProjectData : MetaData
	{
		public ProjectData() : base("Category_Project", "mf:Project", "mt:Project", "Project", "Project")
		{
			addChild("Node");
			addChild("Component");
			addChild("Object");
			addChild("Note");
		}
	}
	
	class PackageData : NodeMetaData
	{
		public PackageData() : base("mf:Namespace", "mt:Namespace", "Package", "rc:Namespace")
		{
			addChild("Node");
			addChild("Component");
			addChild("Object");
			addChild("Note");
		}
	}
	
	class DesignPackageData : NodeMetaData
	{
		public DesignPackageData() : base("mf:design:Namespace", "mt:design:Namespace", "Package", "rc:design:Namespace")
		{
			addChild("Node");
			addChild("Component");
			addChild("Object");
			addChild("Note");
		}
	}
	
	public class NodeData : NodeMetaData
	{
		public NodeData() : base("Node", "Node")
		{
			addChild("Node");
			addChild("Object");
			addChild("Component");
			addOutgoing("rc:design:AssociationLink", "Node", "Component", "Object");
			addOutgoing("rc:design:DependencyLink", "Node", "Component", "Object");
			// Nodes and Components can attach Notes through a Note Link; ObjectData registers no
			// Note Link.
			addOutgoing("Note Link", "Note");
			addSelfLink("rc:design:AssociationLink");
			addSelfLink("rc:design:DependencyLink");
		}
	}
	
	public class ComponentData : NodeMetaData
	{
		public ComponentData() : base("Component", "Component")
		{
			addOutgoing("rc:design:AssociationLink", "Node", "Component", "Object");
			addOutgoing("rc:design:DependencyLink", "Node", "Component", "Object");
			addOutgoing("Note Link", "Note");
			addSelfLink("rc:design:AssociationLink");
			addSelfLink("rc:design:DependencyLink");
			
			addChild("Component");
			
			addChild("Object");
		}
	}
	
	public class ObjectData : NodeMetaData
	{
		public ObjectData() : base("Object", "Object")
		{
			addOutgoing("rc:design:AssociationLink", "Node", "Component", "Object");
			addOutgoing("rc:design:DependencyLink", "Node", "Component", "Object");
			
			// Objects allow an association to themselves but, unlike Nodes and Components, no self
			// dependency.
			addSelfLink("rc:design:AssociationLink");
		}
	}
	
	/// <summary>
	/// SupportsLinkData and DiagramDeploymentData add no rules beyond their base registration.
	/// </summary>
	public class SupportsLinkData : LinkMetaData
	{
		public SupportsLinkData() : base("Supports Link", "Supports Link")
		{
		}
	}

	public class DiagramDeploymentData : DiagramMetaData
	{
		public DiagramDeploymentData() : base("Deployment Diagram", "Deployment Diagram")
		{
		}
	}
}
