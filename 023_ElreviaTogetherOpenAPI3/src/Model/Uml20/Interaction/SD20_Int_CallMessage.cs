/*
 * Names the SD20_Int_CallMessage metaclass and records SD20_Message as its generalization; its
 * properties class declares no entries.
 */
using System;
using Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions;
using Elrevia.Together.OpenAPI3.Model.Uml.Together;

namespace Elrevia.Together.OpenAPI3.Model.Uml20.Interaction {
	public class SD20_Int_CallMessage {
		public const System.String METACLASS = "SD20_Int_CallMessage";
		
		public class properties  {
		}
		
		public class generalizations  {
			public static readonly System.Type SD20_Message = typeof(Elrevia.Together.OpenAPI3.Model.Uml20.Interaction.SD20_Message);
		}
	}
}
