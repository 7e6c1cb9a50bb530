/*
 * Declares a public delegate that takes an Element and returns bool.
 */
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.UMLDiagrams1x.Common.Properties.Editors {
	public delegate bool ValidateElement(Element element);
}
