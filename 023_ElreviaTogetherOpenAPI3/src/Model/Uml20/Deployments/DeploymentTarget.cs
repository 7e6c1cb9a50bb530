/*
 * Names the DeploymentTarget metaclass, spelled without a 20 suffix, and records NamedElement as
 * its only generalization.
 */
using System;
using Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions;

namespace Elrevia.Together.OpenAPI3.Model.Uml20.Deployments {
	public class DeploymentTarget {
		public const System.String METACLASS = "DeploymentTarget";
		
		public class generalizations  {
			public static readonly System.Type NamedElement = typeof(Elrevia.Together.OpenAPI3.Model.Uml.Kernel.NamedElement);
		}
	}
}
