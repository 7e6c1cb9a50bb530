/*
 * Names the Device20 metaclass and records Node as its generalization, adding nothing else of its
 * own.
 */
using System;
using Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions;

namespace Elrevia.Together.OpenAPI3.Model.Uml20.Deployments {
	public class Device {
		public const System.String METACLASS = "Device20";
		
		public class generalizations  {
			public static readonly System.Type Node = typeof(Elrevia.Together.OpenAPI3.Model.Uml20.Deployments.Node);
		}
	}
}
