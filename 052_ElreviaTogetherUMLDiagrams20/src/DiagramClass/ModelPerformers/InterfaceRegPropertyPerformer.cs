/*
 * Returns rc:design:Interface20 for interfaces in design projects, checking the element itself or
 * the parent of a new element, and returns null in every other project.
 */
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.ModelBasics.BasicPerformers;

namespace Elrevia.Together.UMLDiagrams20.DiagramClass.ModelPerformers
{
	internal class InterfaceRegPropertyPerformer : RegistrationClassPropertyPerformer
	{
		protected override string GetRegistrationClassForElement(Element element)
		{
			string ret = null;
			if (ProjectUtils.IsDesignProject(element)) 
			{
				ret = "rc:design:Interface20";
			}
			return ret;
		}

		protected override string GetRegistrationClassForMetaclass(string metaClass, Element template, Elrevia.Together.OpenAPI3.Model.Elements.Entity parent)
		{
			string ret = null;
			if (ProjectUtils.IsDesignProject(parent)) 
			{
				// A new element is judged from its parent, so any child created under a
				// design-project container gets the interface class.
				ret = "rc:design:Interface20";
			}
			return ret;
		}
	}

}
