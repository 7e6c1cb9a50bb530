/*
 * Holds only the SD20_Int_MessagesContainer metaclass name and nothing else.
 */
using System;

namespace Elrevia.Together.OpenAPI3.Model.Uml20.Interaction {
	public class SD20_Int_MessagesContainer {
		public const System.String METACLASS = "SD20_Int_MessagesContainer";
	}
}
