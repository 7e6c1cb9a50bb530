/*
 * Registers enumeration literals under the EnumerationLiteral class in design projects, judging
 * the element itself or, for a new literal, its parent; anything outside a design project gets
 * null.
 */
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.ModelBasics.BasicPerformers;

namespace Elrevia.Together.UMLDiagrams20.DiagramClass.ModelPerformers
{
	internal class EnumerationLiteralRegPropertyPerformer : RegistrationClassPropertyPerformer
	{
		protected override string GetRegistrationClassForElement(Element element)
		{
			string ret = null;
			if (ProjectUtils.IsDesignProject(element)) 
			{
				ret = "EnumerationLiteral";
			}
			return ret;
		}

		protected override string GetRegistrationClassForMetaclass(string metaClass, Element template, Elrevia.Together.OpenAPI3.Model.Elements.Entity parent)
		{
			string ret = null;
			if (ProjectUtils.IsDesignProject(parent)) 
			{
				ret = "EnumerationLiteral";
			}
			return ret;
		}
	}

}
