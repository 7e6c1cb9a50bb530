/*
 * Records the Manifestation20 metaclass as a Dependency with two binary associations. ARTIFACT
 * ties the client end of CoreDependency to an Artifact, and UTILIZED_ELEMENT ties the supplier end
 * to a PackageableElement. Its aggregations class is empty.
 */
using System;
using Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions;
using Elrevia.Together.OpenAPI3.Model.Uml.Kernel;

namespace Elrevia.Together.OpenAPI3.Model.Uml20.Deployments {
	public class Manifestation {
		public const System.String METACLASS = "Manifestation20";
		
		public class aggregations  {
		}
		
		/// <summary>
		/// Each association class keeps its name in a static field, so the name is set before the
		/// base constructor call reads it. The name is passed twice.
		/// </summary>
		private class UTILIZEDELEMENTAssociationData : ProviderBinaryAssociationData {
			internal UTILIZEDELEMENTAssociationData() : 
				base(typeof(PackageableElement), _impl, _impl, false, CoreDependency.associations.SUPPLIER_NAMED_ELEMENT) {
			}
			
			private static readonly System.String _impl = "utilizedElement";
		}
		
		private class ARTIFACTAssociationData : ProviderBinaryAssociationData {
			internal ARTIFACTAssociationData() : 
				base(typeof(Artifact), _impl, _impl, false, CoreDependency.associations.CLIENT_NAMED_ELEMENT) {
			}
			
			private static readonly System.String _impl = "artifact";
		}
		
		public class associations  {
			public static readonly ProviderBinaryAssociationData UTILIZED_ELEMENT = new Manifestation.UTILIZEDELEMENTAssociationData();
			public static readonly ProviderBinaryAssociationData ARTIFACT = new Manifestation.ARTIFACTAssociationData();
		}
		
		public class generalizations  {
			public static readonly System.Type Dependency = typeof(Elrevia.Together.OpenAPI3.Model.Uml20.Classes.Dependency);
		}
	}
}
