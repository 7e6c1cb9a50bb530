/*
 * Picks the association-class registration class from the project's kind and profile, judging
 * either the existing element or the parent of a new one.
 */
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.ModelBasics.BasicPerformers;

namespace Elrevia.Together.UMLDiagrams20.DiagramClass.ModelPerformers
{
	internal class AsociationClassRegPropertyPerformer : RegistrationClassPropertyPerformer
	{
		protected override string GetRegistrationClassForElement(Element element)
		{
			string ret = null;
			if (ProjectUtils.IsDesignProject(element)) 
			{
				// Example: a design project with profile uml20 gives rc:design:AssociationClass20,
				// while a design project with any other profile gives rc:design:AssociationClass.
				ret = (ProjectUtils.GetProfile(element) == "uml20") ? "rc:design:AssociationClass20" : "rc:design:AssociationClass";
			}
			else 
			{
				ret = "rc:AssociationClass";
			}
			return ret;
		}

		protected override string GetRegistrationClassForMetaclass(string metaClass, Element template, Elrevia.Together.OpenAPI3.Model.Elements.Entity parent)
		{
			string ret = null;
			if (ProjectUtils.IsDesignProject(parent)) 
			{
				ret = (ProjectUtils.GetProfile(parent) == "uml20") ? "rc:design:AssociationClass20" : "rc:design:AssociationClass";
			}
			else
			{
				ret = "rc:AssociationClass";
			}
			return ret;
		}
	}
}
