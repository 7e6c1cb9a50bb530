/*
 * Names the CommunicationDiagram20 metaclass and records SD20_Int_InteractionDiagramGen as its
 * only generalization, with no members of its own beyond that.
 */
using System;
using Elrevia.Together.OpenAPI3.Model.Uml.Together;
using Elrevia.Together.OpenAPI3.Model.Uml20.Kernel;

namespace Elrevia.Together.OpenAPI3.Model.Uml20.Interaction {
	public class CommunicationDiagram {
		public const System.String METACLASS = "CommunicationDiagram20";
		
		public class generalizations  {
			public static readonly System.Type SD20_Int_InteractionDiagramGen = typeof(Elrevia.Together.OpenAPI3.Model.Uml20.Interaction.SD20_Int_InteractionDiagramGen);
		}
	}
}
