/*
 * Records the DeploymentSpecification20 metaclass with two string properties,
 * "@deploymentLocation" and "@executionLocation", and Artifact as its generalization. Each
 * property has a private data class that fixes its arguments, and the properties class holds one
 * shared instance of each. The constants above also serve as the keys passed to those
 * constructors.
 */
using System;
using Elrevia.Together.OpenAPI3.Model.Metainfo;
using Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions;

namespace Elrevia.Together.OpenAPI3.Model.Uml20.Deployments {
	public class DeploymentSpecification {
		public const System.String METACLASS = "DeploymentSpecification20";
		public const System.String DEPLOYMENT_LOCATION = "@deploymentLocation";
		public const System.String EXECUTION_LOCATION = "@executionLocation";

		/// <summary>
		/// Uses the same argument pattern as the execution location below; only the key differs.
		/// The static _impl is set before this constructor reads it.
		/// </summary>
		private class DEPLOYMENT_LOCATIONPropertyData : PropertyData {
			internal DEPLOYMENT_LOCATIONPropertyData() : 
				base(DeploymentSpecification.DEPLOYMENT_LOCATION, _impl, false, false, "null", false) {
			}
			
			private static readonly PropertyType _impl = PropertyType.STRING_TYPE;
		}
		
		private class EXECUTION_LOCATIONPropertyData : PropertyData {
			internal EXECUTION_LOCATIONPropertyData() : 
				base(DeploymentSpecification.EXECUTION_LOCATION, _impl, false, false, "null", false) {
			}
			
			private static readonly PropertyType _impl = PropertyType.STRING_TYPE;
		}
		
		public class properties  {
			public static readonly PropertyData DEPLOYMENT_LOCATION = new DeploymentSpecification.DEPLOYMENT_LOCATIONPropertyData();
			public static readonly PropertyData EXECUTION_LOCATION = new DeploymentSpecification.EXECUTION_LOCATIONPropertyData();
		}
		
		public class generalizations  {
			public static readonly System.Type Artifact = typeof(Elrevia.Together.OpenAPI3.Model.Uml20.Deployments.Artifact);
		}
	}
}
