/*
 * Names the SD20_Interaction_LinkToSpecification metaclass and records BinaryLink as its only
 * generalization, with no ends or properties.
 */
using System;
using Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions;

namespace Elrevia.Together.OpenAPI3.Model.Uml20.Interaction {
	public class SD20_Interaction_LinkToSpecification {
		public const System.String METACLASS = "SD20_Interaction_LinkToSpecification";
		
		public class generalizations  {
			public static readonly System.Type BinaryLink = typeof(Elrevia.Together.OpenAPI3.Model.Uml.Together.BinaryLink);
		}
	}
}
