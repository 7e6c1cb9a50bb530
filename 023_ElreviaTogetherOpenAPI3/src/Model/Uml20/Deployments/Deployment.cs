/*
 * Records the Deployment20 metaclass: one aggregation of DeploymentSpecification20 elements, two
 * binary associations, and its NamedElement and Dependency generalizations. LOCATION points at a
 * DeploymentTarget and maps to the client end of CoreDependency. DEPLOYED_ARTIFACT points at an
 * Artifact and maps to the supplier end, so the deployment reads as a dependency running from the
 * location to the artifact.
 */
using System;
using Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions;
using Elrevia.Together.OpenAPI3.Model.Uml.Kernel;

namespace Elrevia.Together.OpenAPI3.Model.Uml20.Deployments {
	public class Deployment {
		public const System.String METACLASS = "Deployment20";
		
		/// <summary>
		/// "DeploymentSpecification20" must stay equal to DeploymentSpecification.METACLASS,
		/// because the metaclass is named here by string, not by type.
		/// </summary>
		private class CONFIGURATIONAggregationData : ProviderAggregationData {
			internal CONFIGURATIONAggregationData() : 
				base("DeploymentSpecification20", "configuration") {
			}
		}
		
		public class aggregations  {
			public static readonly ProviderAggregationData CONFIGURATION = new Deployment.CONFIGURATIONAggregationData();
		}
		
		private class LOCATIONAssociationData : ProviderBinaryAssociationData {
			internal LOCATIONAssociationData() : 
				base(typeof(DeploymentTarget), _impl, _impl, false, CoreDependency.associations.CLIENT_NAMED_ELEMENT) {
			}
			
			private static readonly System.String _impl = "location";
		}
		
		private class DEPLOYEDARTIFACTAssociationData : ProviderBinaryAssociationData {
			internal DEPLOYEDARTIFACTAssociationData() : 
				base(typeof(Artifact), _impl, _impl, false, CoreDependency.associations.SUPPLIER_NAMED_ELEMENT) {
			}
			
			private static readonly System.String _impl = "deployedArtifact";
		}
		
		public class associations  {
			public static readonly ProviderBinaryAssociationData LOCATION = new Deployment.LOCATIONAssociationData();
			public static readonly ProviderBinaryAssociationData DEPLOYED_ARTIFACT = new Deployment.DEPLOYEDARTIFACTAssociationData();
		}
		
		public class generalizations  {
			public static readonly System.Type NamedElement = typeof(Elrevia.Together.OpenAPI3.Model.Uml.Kernel.NamedElement);
			public static readonly System.Type Dependency = typeof(Elrevia.Together.OpenAPI3.Model.Uml20.Classes.Dependency);
		}
	}
}
