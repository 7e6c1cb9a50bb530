/*
 * Records the SD20_Int_InteractionDiagramGen metaclass, with one aggregation of
 * "SequenceDiagram20_LinkToInteraction" elements. Its generalizations are DesignDiagram and
 * UML20Element, the same pair DeploymentDiagram lists. CommunicationDiagram names this class as
 * its generalization. Its properties and associations classes are empty.
 */
using System;
using Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions;
using Elrevia.Together.OpenAPI3.Model.Uml.Together;
using Elrevia.Together.OpenAPI3.Model.Uml20.Kernel;

namespace Elrevia.Together.OpenAPI3.Model.Uml20.Interaction {
	public class SD20_Int_InteractionDiagramGen {
		public const System.String METACLASS = "SD20_Int_InteractionDiagramGen";
		
		public class properties  {
		}
		
		/// <summary>
		/// Built once and stored in aggregations.LINK_TO_INTERACTION; the second argument,
		/// "linkToInteraction", is the aggregation's name.
		/// </summary>
		private class LINKTOINTERACTIONAggregationData : ProviderAggregationData {
			internal LINKTOINTERACTIONAggregationData() : 
				base("SequenceDiagram20_LinkToInteraction", "linkToInteraction") {
			}
		}
		
		public class aggregations  {
			public static readonly ProviderAggregationData LINK_TO_INTERACTION = new SD20_Int_InteractionDiagramGen.LINKTOINTERACTIONAggregationData();
		}
		
		public class associations  {
		}
		
		public class generalizations  {
			public static readonly System.Type DesignDiagram = typeof(Elrevia.Together.OpenAPI3.Model.Uml.Together.DesignDiagram);
			public static readonly System.Type UML20Element = typeof(Elrevia.Together.OpenAPI3.Model.Uml20.Together.UML20Element);
		}
	}
}
