/*
 * Registers the deployment diagram module with the extension manager in stages, and every provider
 * uses the group name "Module.Diagram.Deployment". OnPreload loads image resources for Nodes and
 * the diagram, plus the metadata classes that say which elements may contain or link to which.
 * OnLoad then attaches model performers, viewmaps, actions and property lists. These are keyed by
 * metaclass strings such as "Node", "Component", "Deployment Diagram" and
 * "rc:design:AssociationLink". OnInstall loads only the actions provider. The metaclass strings
 * here have to match those in the metadata classes and the property provider, because every
 * registration is keyed by them.
 */
using System.Reflection;
using Elrevia.Together.OpenAPI3.ModuleManager;
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;
using Elrevia.Together.OpenAPI3.Extensibility;
using Elrevia.Together.ModelBasics.DesignPerformers;

using Elrevia.Together.UMLDiagrams1x.DiagramDeployment.ModelPerformers;
using Elrevia.Together.UMLDiagrams1x.DiagramDeployment.Properties;
using Elrevia.Together.UMLDiagrams1x.DiagramDeployment.Shapes;

using Elrevia.Together.UMLDiagrams1x.DiagramDeployment.Actions;
using Elrevia.Together.UMLDiagrams1x.Common.ModelPerformers;
using AssociationLinkCreatePerformer = Elrevia.Together.UMLDiagrams1x.DiagramDeployment.ModelPerformers.AssociationLinkCreatePerformer;
using AssociationLinkPropertyPerformer = Elrevia.Together.UMLDiagrams1x.DiagramDeployment.ModelPerformers.AssociationLinkPropertyPerformer;
using Elrevia.Together.UMLDiagrams1x.Common.Diagram.Shapes;

namespace Elrevia.Together.UMLDiagrams1x.DiagramDeployment
{
	public class DiagramModule : TogetherPlugin
	{
		public override void OnPreload()
		{
			// Each image is registered under a variant key (large transparent, small green or
			// small transparent), the metaclass it illustrates, and a resource name that is
			// resolved against this assembly.
			ResourceExtensionProvider res = new ResourceExtensionProvider("Module.Diagram.Deployment", Assembly.GetExecutingAssembly());
			res.addImageResource("TransparentLarge", "Node", "node32");
			res.addImageResource("GreenSmall", "Node", "tb_node16");
			res.addImageResource("TransparentSmall", "Node", "tran_node16");
			res.addImageResource("TransparentLarge", "Deployment Diagram", "deployment_diagram32");
			res.addImageResource("GreenSmall", "Deployment Diagram", "deployment_diagram16");
			res.addImageResource("TransparentSmall", "Deployment Diagram", "tran_deployment_diagram16");
			
			// Metadata is loaded in preload, ahead of the performers that OnLoad registers against
			// the same metaclass names.
			ModelExtensionProvider meta = new ModelExtensionProvider("Module.Diagram.Deployment");

			meta.addMetaData(new Elrevia.Together.UMLDiagrams1x.DiagramDeployment.ModelPerformers.DiagramDeploymentData());
			meta.addMetaData(new Elrevia.Together.UMLDiagrams1x.DiagramDeployment.ModelPerformers.NodeData());
			meta.addMetaData(new Elrevia.Together.UMLDiagrams1x.DiagramDeployment.ModelPerformers.ComponentData());
			meta.addMetaData(new Elrevia.Together.UMLDiagrams1x.DiagramDeployment.ModelPerformers.ObjectData());
			meta.addMetaData(new Elrevia.Together.UMLDiagrams1x.DiagramDeployment.ModelPerformers.SupportsLinkData());
			meta.addMetaData(new Elrevia.Together.UMLDiagrams1x.DiagramDeployment.ModelPerformers.ProjectData());
			meta.addMetaData(new Elrevia.Together.UMLDiagrams1x.DiagramDeployment.ModelPerformers.PackageData());
			meta.addMetaData(new Elrevia.Together.UMLDiagrams1x.DiagramDeployment.ModelPerformers.DesignPackageData());

			ExtensionManagerAccess.Manager.Load(res, meta);
		}

		public override void OnLoad()
		{
			ModelExtensionProvider model = new ModelExtensionProvider("Module.Diagram.Deployment");
			
			// Association creation on a Node uses the deployment subclass, selected by the using
			// alias, which adds the interface-Component aggregation check. The dependency create,
			// link and paste performers come unchanged from the component diagram namespace.
			model.addPerformer("Create", "rc:design:AssociationLink", "Node", new AssociationLinkCreatePerformer());
			model.addPerformer("Create", "rc:design:DependencyLink", "Node", new Elrevia.Together.UMLDiagrams1x.DiagramComponent.ModelPerformers.DependencyLinkCreatePerformer());
			model.addPerformer("Link", "rc:design:DependencyLink", "Node", new Elrevia.Together.UMLDiagrams1x.DiagramComponent.ModelPerformers.DependencyLinkPerformer());
			model.addPerformer("Link", "rc:design:AssociationLink", "Node", new Elrevia.Together.UMLDiagrams1x.DiagramComponent.ModelPerformers.AssociationLinkPerformer());
			model.addPerformer("PasteElement", "rc:design:DependencyLink", "Node", new Elrevia.Together.UMLDiagrams1x.DiagramComponent.ModelPerformers.DependencyLinkPastePerformer());
			model.addPerformer("PasteElement", "rc:design:AssociationLink", "Node", new Elrevia.Together.UMLDiagrams1x.DiagramComponent.ModelPerformers.AssociationLinkPastePerformer());
			// One property performer class serves association links touching both Node and
			// Component. These calls pass null where the $name registrations below pass "$name".
			model.addPerformer("CProperty", null, "rc:design:AssociationLink", "Node", new AssociationLinkPropertyPerformer());
			model.addPerformer("CProperty", null, "rc:design:AssociationLink", "Component", new AssociationLinkPropertyPerformer());
			
			
			// A single NotEmptyElementNamePropertyPerformer instance is shared by the Node and
			// association-link $name registrations.
			PropertyPerformer notEmptyElementNamePropertyPerformer = new Elrevia.Together.UMLDiagrams1x.Common.ModelPerformers.NotEmptyElementNamePropertyPerformer();
			model.addPerformer("CProperty", "$name", "Node", notEmptyElementNamePropertyPerformer);
			model.addPerformer("CProperty", "$name", "rc:design:AssociationLink", notEmptyElementNamePropertyPerformer);
			
			// Nodes are drawn through DeployNodeViewmap, which builds DeployNodeShape, while the
			// diagram itself uses the common DiagramViewmap.
			DiagramExtensionProvider diag = new DiagramExtensionProvider("Module.Diagram.Deployment");
			diag.addViewmap("Deployment Diagram", new DiagramViewmap());
			diag.addViewmap("Node", new DeployNodeViewmap());

			// Model performers, actions, property lists and viewmaps are handed to the manager in
			// one call.
			ExtensionManagerAccess.Manager.Load(model, new DeploymentDiagramActionsExtensionProvider("Module.Diagram.Deployment"), new DeploymentPropertyProvider("Module.Diagram.Deployment"), diag);
		}

		public override void OnInstall()
		{
			// Only the actions provider is loaded at install time; the other providers are loaded
			// in OnPreload and OnLoad.
			ExtensionManagerAccess.Manager.Load(new DeploymentDiagramActionsExtensionProvider("Module.Diagram.Deployment"));
		}
	}
}
