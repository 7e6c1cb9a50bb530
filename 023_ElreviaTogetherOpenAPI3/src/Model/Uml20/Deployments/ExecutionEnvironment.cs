/*
 * Names the ExecutionEnvironment20 metaclass and records Node as its one generalization, with no
 * properties or links of its own.
 */
using System;
using Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions;

namespace Elrevia.Together.OpenAPI3.Model.Uml20.Deployments {
	public class ExecutionEnvironment {
		public const System.String METACLASS = "ExecutionEnvironment20";
		
		public class generalizations  {
			public static readonly System.Type Node = typeof(Elrevia.Together.OpenAPI3.Model.Uml20.Deployments.Node);
		}
	}
}
