/*
 * Chooses the registration class of an association link from the project profile, the element's
 * language and whether its parent is source code. The constructor hands the source-code and design
 * class names to BaseRegPropertyPerformer, whose metaclass lookup uses them. This override handles
 * existing elements.
 */
namespace Elrevia.Together.DiagramClass.ModelPerformers.Registration
{
	using Elrevia.Together.ModelBasics.BasicPerformers;
	using Elrevia.Together.OpenAPI3.Model.Elements;
	using Elrevia.Together.OpenAPI3.Model.Utils;
	using Elrevia.Together.InternalAPI.Util;

	/*PROTECTED REGION ID(Elrevia.Together.DiagramClass.ModelPerformers.Registration.AssociatonRegPropertyPerformer) ENABLED START*/

	internal class AssociationRegPropertyPerformer : BaseRegPropertyPerformer
	{
		#region ctor
		public AssociationRegPropertyPerformer() : base("rc:sc:AssociationLink", "rc:design:AssociationLink")
		{
		}
		#endregion

		#region Overrides of RegaistrationClassPropertyPerformer
		protected override string GetRegistrationClassForElement(Element element)
		{
			string realClass = null;
			Entity entity = ModelSearchHelper.GetEntity(element);
			Entity project = ModelSearchHelper.FindParentByMetaclass(entity, "Project", true);
			string language = project.getPropertyValue("$profile");
			// Outside the "uml15" profile the result is null. Inside it, the "eco_design" language
			// takes precedence over the "$isSourceCode" check on the parent.
			if ("uml15" == language)
			{
				if ("eco_design" == element.getPropertyValue("$language"))
				{
					realClass = "eco:AssociationLink";
				}
				else if (element.getParent().hasProperty("$isSourceCode"))
				{
					realClass = "rc:sc:AssociationLink";
				}
				else
				{
					realClass = "rc:design:AssociationLink";
				}
			}
			return realClass;
		}
		#endregion
	}
	/*PROTECTED REGION END*/
}
