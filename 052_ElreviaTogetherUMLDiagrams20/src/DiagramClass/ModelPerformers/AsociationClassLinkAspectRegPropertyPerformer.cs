/*
 * Chooses the registration class for association-class link aspects from the owning project.
 * Design projects get the 20 variant only when their profile is uml20 and the plain design variant
 * otherwise, while non-design projects get rc:AssociationClassLinkAspect. Both overrides apply
 * this rule, one to an existing element and one to the parent of a new element.
 */
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.ModelBasics.BasicPerformers;

namespace Elrevia.Together.UMLDiagrams20.DiagramClass.ModelPerformers
{
	internal class AsociationClassLinkAspectRegPropertyPerformer : RegistrationClassPropertyPerformer
	{
		protected override string GetRegistrationClassForElement(Element element)
		{
			string ret = null;
			if (ProjectUtils.IsDesignProject(element)) 
			{
				ret = (ProjectUtils.GetProfile(element) == "uml20") ? "rc:design:AssociationClassLinkAspect20" : "rc:design:AssociationClassLinkAspect";
			}
			else 
			{
				ret = "rc:AssociationClassLinkAspect";
			}
			return ret;
		}

		protected override string GetRegistrationClassForMetaclass(string metaClass, Element template, Elrevia.Together.OpenAPI3.Model.Elements.Entity parent)
		{
			string ret = null;
			if (ProjectUtils.IsDesignProject(parent)) 
			{
				ret = (ProjectUtils.GetProfile(parent) == "uml20") ? "rc:design:AssociationClassLinkAspect20" : "rc:design:AssociationClassLinkAspect";
			}
			else
			{
				ret = "rc:AssociationClassLinkAspect";
			}
			return ret;
		}
	}
}
