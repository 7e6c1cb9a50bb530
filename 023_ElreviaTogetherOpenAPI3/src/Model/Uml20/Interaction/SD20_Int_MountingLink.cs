/*
 * Names the SD20_Int_MountingLink metaclass and records BinaryLink as its generalization; mounting
 * regions aggregate these links.
 */
using System;
using Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions;

namespace Elrevia.Together.OpenAPI3.Model.Uml20.Interaction {
	public class SD20_Int_MountingLink {
		public const System.String METACLASS = "SD20_Int_MountingLink";
		
		public class generalizations  {
			public static readonly System.Type BinaryLink = typeof(Elrevia.Together.OpenAPI3.Model.Uml.Together.BinaryLink);
		}
	}
}
