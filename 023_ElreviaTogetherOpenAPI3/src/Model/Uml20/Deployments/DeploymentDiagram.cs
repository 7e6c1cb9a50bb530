/*
 * Names the DeploymentDiagram20 metaclass and lists two generalizations, DesignDiagram and
 * UML20Element, as Type values; it defines no properties, aggregations or associations.
 */
using System;
using Elrevia.Together.OpenAPI3.Model.Uml.Together;
using Elrevia.Together.OpenAPI3.Model.Uml20.Kernel;

namespace Elrevia.Together.OpenAPI3.Model.Uml20.Deployments {
	public class DeploymentDiagram {
		public const System.String METACLASS = "DeploymentDiagram20";
		
		public class generalizations  {
			public static readonly System.Type DesignDiagram = typeof(Elrevia.Together.OpenAPI3.Model.Uml.Together.DesignDiagram);
			public static readonly System.Type UML20Element = typeof(Elrevia.Together.OpenAPI3.Model.Uml20.Together.UML20Element);
		}
	}
}
