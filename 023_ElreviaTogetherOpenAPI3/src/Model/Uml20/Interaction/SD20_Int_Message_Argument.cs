/*
 * Names the SD20_Int_Message_Argument metaclass; its properties class is empty, and it lists no
 * generalizations.
 */
using System;
using Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions;

namespace Elrevia.Together.OpenAPI3.Model.Uml20.Interaction {
	public class SD20_Int_Message_Argument {
		public const System.String METACLASS = "SD20_Int_Message_Argument";
		
		public class properties  {
		}
	}
}
