using System;

namespace Elrevia.SCI
{
	/*! @param BlueprintsDestTag
	 * @brief This tag refer to project type.
	 * 
	 * It is used for choosing from
	 * number of blueprint resources this applicable to destination project.
	 *
	 * @note Blueprints tags are property tags but not caption, init_value because
	 * they are not related with any particular element. They are used globally
	 * in scope of single problem.
	 * 
	 * They must be defined as
	 *
	 *  SciLanguageHelper.SetProperty((SciElement)null, "CSharp-BlueprintsDestTag", "CSol");
	 *  where CSharp is language name and CSol is destination project type name.
	 */
	
	/*! @param DestQualifiedName
	 * @brief This tag is used for specifying destination namespace or class of destination "role".
	 * 
	 * @note Blueprints tags are property tags but not caption, init_value because
	 * they are not related with any particular element. They are used globally
	 * in scope of single problem
	 * 
	 * They must be defined as
	 *
	 *  SciLanguageHelper.SetProperty((SciElement)null, "CSharp-DestQualifiedName", "System");
	 *  where CSharp is language name and System is destination namespace.
	 */
	public interface SciBlueprint
	{
		/*! Reference destination is created only if it does not exist yet. */
		SciReference DestinationReference { get; }
		
		/*! @param key
		 * @brief It is used by blueprint resource to retrieve any property_tags
		 * necessary to choose alternative and specialize itself. Returns null
		 * if the property tag was not set. */
		String GetProperty(String key);
	}
}
