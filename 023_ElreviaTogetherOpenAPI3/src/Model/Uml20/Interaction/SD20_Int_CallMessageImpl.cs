/*
 * Records SD20_Int_CallMessage as the generalization of this class; unlike its neighbors, it
 * declares no METACLASS constant.
 */
using System;
using Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions;
using Elrevia.Together.OpenAPI3.Model.Uml.Together;

namespace Elrevia.Together.OpenAPI3.Model.Uml20.Interaction {
	public class SD20_Int_CallMessageImpl {
		public class properties  {
		}
		
		public class generalizations  {
			public static readonly System.Type SD20_Int_CallMessage = typeof(Elrevia.Together.OpenAPI3.Model.Uml20.Interaction.SD20_Int_CallMessage);
		}
	}
}
