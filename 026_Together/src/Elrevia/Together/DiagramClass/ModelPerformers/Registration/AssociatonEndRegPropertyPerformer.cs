/*
 * Maps an association end to its registration class from the project profile and from whether the
 * project is a design project. Existing elements and new ones follow the same profile and design
 * rules. Only existing elements can become "eco:AssociationEnd", and only when their unique name
 * carries an eco identity object.
 */
namespace Elrevia.Together.DiagramClass.ModelPerformers.Registration
{
	using Elrevia.Together.ModelBasics.BasicPerformers;
	using Elrevia.Together.OpenAPI3.Model.Elements;
	using Elrevia.Together.OpenAPI3.Model.Utils;
	using Elrevia.Together.EcoBase;
	using Elrevia.Together.InternalAPI.Util;

	/*PROTECTED REGION ID(Elrevia.Together.DiagramClass.ModelPerformers.Registration.AssociatonEndRegPropertyPerformer) ENABLED START*/
	internal class AssociatonEndRegPropertyPerformer : RegistrationClassPropertyPerformer
	{
		#region ctor

		public AssociatonEndRegPropertyPerformer()
		{
		}
		#endregion

		#region Overrides of RegaistrationClassPropertyPerformer
		protected override string GetRegistrationClassForElement(Element element)
		{
			string realClass = null;
			Entity template = ModelSearchHelper.GetEntity(element);
			Entity project = ModelSearchHelper.FindParentByMetaclass(template, "Project", true);
			string language = project.getPropertyValue("$profile");
			// Under "uml20" only design projects get a class. A non-design project yields null
			// rather than falling through to the other branches.
			if ("uml20" == language)
			{
				if (ProjectUtils.IsDesignProject(element))
				{
					realClass = "rc:design:association_end_20";
				}
			}
			else if (ProjectUtils.IsDesignProject(template))
			{
				realClass = "rc:design:association_end";
			}
			else
			{
				object ecoUin = element.getUniqueName().getIdentityObject(EcoConstants.ECO_IDENTITY_OBJECT);
				// Outside design projects, ends with an eco identity are eco ends. All others
				// become plain association ends.
				if (ecoUin != null)
				{
					realClass = "eco:AssociationEnd";
				}
				else
				{
					realClass = "rc:association_end";
				}
			}
			return realClass;
		}
    
		/// <summary>
		/// Every check uses the parent entity. The metaclass and the template are not read.
		/// </summary>
		protected override string GetRegistrationClassForMetaclass(string metaClass, Element template, Entity parent)
		{
			string realClass = null;       
			Entity project = ModelSearchHelper.FindParentByMetaclass(parent, "Project", true);
			string language = project.getPropertyValue("$profile");
			if ("uml20" == language)
			{
				if (ProjectUtils.IsDesignProject(parent))
				{
					realClass = "rc:design:association_end_20";
				}
			}
			else if (ProjectUtils.IsDesignProject(parent)) 
			{
				realClass = "rc:design:association_end";
			}
			else 
			{
				realClass = "rc:association_end";
			}
			return realClass;
		}
		#endregion
	}
	/*PROTECTED REGION END*/
}
