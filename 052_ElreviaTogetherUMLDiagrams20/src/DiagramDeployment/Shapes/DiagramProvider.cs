/*
 * Registers which viewmap draws each element type key in the deployment diagram group passed in.
 * The keys cover the diagram itself, three node kinds that share one node viewmap, artifacts,
 * deployment specifications and three link types. Each of the three link keys then also gets its
 * satellite viewmap descriptors.
 */
namespace Elrevia.Together.UMLDiagrams20.DiagramDeployment.Shapes
{
	#region USINGS
	using Elrevia.Together.Diagram.Basics.Diagram.Util; 
	using Elrevia.Together.OpenAPI3.ModuleManager.Basics;
	using Elrevia.Together.UMLDiagrams1x.Common;
	using Elrevia.Together.UMLDiagrams1x.Common.Diagram.Shapes;
	using Elrevia.Together.UMLDiagrams20.DiagramCommon.Shapes;
	using Elrevia.Together.UMLDiagrams1x.DiagramDeployment.Shapes;
	#endregion

	public class DiagramProvider : DiagramExtensionProvider
	{
		public DiagramProvider(string group)
			: base(group)
		{
			addViewmap("DeploymentDiagram20", new DiagramViewmap());

			addViewmap("Node20", new DeployNodeViewmap());
			addViewmap("Device20", new DeployNodeViewmap());
			addViewmap("ExecutionEnvironment20", new DeployNodeViewmap());

			addViewmap("Artifact20", new ArtifactViewmap());
			addViewmap("DeploymentSpecification20", new DeploymentSpecificationViewmap());
			addViewmap("Deployment20", new DeploymentLinkViewmap());
			addViewmap("CommunicationPath20", new AssociationLinkViewmap20());
			addViewmap("Manifestation20", new ManifestationLinkViewmap());

			// The satellite registrations reuse the link keys given to addViewmap above, so a
			// renamed key has to be changed in both places.
			ViewmapRegistrationUtil.addSatelliteViewmaps(this, "Deployment20", DeploymentLinkViewmap.
				getSatelliteViewmapDescriptors());
			ViewmapRegistrationUtil.addSatelliteViewmaps(this, "CommunicationPath20",
				AssociationLinkViewmap20.getSatelliteViewmapDescriptors());
			ViewmapRegistrationUtil.addSatelliteViewmaps(this, "Manifestation20", ManifestationLinkViewmap.
				getSatelliteViewmapDescriptors());
		}
	}
}
