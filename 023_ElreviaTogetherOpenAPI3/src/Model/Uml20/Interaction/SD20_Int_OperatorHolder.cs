/*
 * Names the SD20_Int_OperatorHolder metaclass, records TogetherNode as its generalization and has
 * an empty properties class; SD20_CombinedFragment aggregates it as operatorHolder.
 */
using System;
using Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions;
using Elrevia.Together.OpenAPI3.Model.Uml.Together;

namespace Elrevia.Together.OpenAPI3.Model.Uml20.Interaction {
	public class SD20_Int_OperatorHolder {
		public const System.String METACLASS = "SD20_Int_OperatorHolder";
		
		public class properties  {
		}
		
		public class generalizations  {
			public static readonly System.Type TogetherNode = typeof(Elrevia.Together.OpenAPI3.Model.Uml.Together.TogetherNode);
		}
	}
}
