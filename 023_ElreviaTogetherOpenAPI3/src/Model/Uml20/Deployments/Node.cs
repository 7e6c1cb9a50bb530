/*
 * Records the Node20 metaclass: three owned aggregations (nested nodes, deployments and
 * communication paths) and its UMLClass and DeploymentTarget generalizations. Aggregations name
 * their element metaclass by string, so each literal must match that class's METACLASS constant.
 */
using System;
using Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions;
using Elrevia.Together.OpenAPI3.Model.Uml20.Classes;

namespace Elrevia.Together.OpenAPI3.Model.Uml20.Deployments {
	public class Node {
		public const System.String METACLASS = "Node20";
		
		/// <summary>
		/// "Node20" equals this class's own METACLASS, so a node aggregates nodes of its own kind.
		/// </summary>
		private class NESTEDNODEAggregationData : ProviderAggregationData {
			internal NESTEDNODEAggregationData() : 
				base("Node20", "nestedNode") {
			}
		}
		
		private class DEPLOYMENTAggregationData : ProviderAggregationData {
			internal DEPLOYMENTAggregationData() : 
				base("Deployment20", "deployment") {
			}
		}
		
		/// <summary>
		/// "CommunicationPath20" matches CommunicationPath.METACLASS, the class that links two
		/// nodes through its client and supplier ends.
		/// </summary>
		private class COMMUNICATIONPATHAggregationData : ProviderAggregationData {
			internal COMMUNICATIONPATHAggregationData() : 
				base("CommunicationPath20", "communicationPath") {
			}
		}
		
		public class aggregations  {
			public static readonly ProviderAggregationData NESTED_NODE = new Node.NESTEDNODEAggregationData();
			public static readonly ProviderAggregationData DEPLOYMENT = new Node.DEPLOYMENTAggregationData();
			public static readonly ProviderAggregationData COMMUNICATION_PATH = new Node.COMMUNICATIONPATHAggregationData();
		}
		
		public class associations  {
		}
		
		public class generalizations  {
			public static readonly System.Type UMLClass = typeof(Elrevia.Together.OpenAPI3.Model.Uml20.Classes.UMLClass);
			public static readonly System.Type DeploymentTarget = typeof(Elrevia.Together.OpenAPI3.Model.Uml20.Deployments.DeploymentTarget);
		}
	}
}
