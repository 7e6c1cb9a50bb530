/*
 * Holds only the SD20_Int_ClippedInvocationBranch metaclass name, with no properties, links or
 * generalizations.
 */
using System;
using Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions;

namespace Elrevia.Together.OpenAPI3.Model.Uml20.Interaction {
	public class SD20_Int_ClippedInvocationBranch {
		public const System.String METACLASS = "SD20_Int_ClippedInvocationBranch";
	}
}
