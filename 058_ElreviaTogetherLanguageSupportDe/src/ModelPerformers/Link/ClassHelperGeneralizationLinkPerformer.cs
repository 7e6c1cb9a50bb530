/*
 * Restricts generalization links around class helpers once the base participant check passes: a
 * helper may only inherit from a helper or interface, and only a helper may inherit from a helper.
 */
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.ModelPerformers.Link;

using Elrevia.SCI;

namespace Elrevia.Together.LanguageSupport.Delphi.ModelPerformers.Link
{
	public class ClassHelperGeneralizationLinkPerformer : GeneralizationLinkPerformer
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public ClassHelperGeneralizationLinkPerformer(){}
		
        /// <see cref="BasicManageLinkPerformer.CanSetParticipants(Entity, Entity, Entity)" />
		override protected bool CanSetParticipants(Entity link, Entity newSource, Entity newDest)
		{
			bool result = false;
			if (base.CanSetParticipants (link, newSource, newDest))
			{
                // If either end is not set yet, only the base check decides.
                if (newDest != null && newSource != null)
                {
				    string destType = newDest.getMetaInfo ().TheRegistrationClass;
                    string srcType = newSource.getMetaInfo ().TheRegistrationClass;
                    // Example: source rc:Class to destination rc:ClassHelper is refused; source
                    // rc:ClassHelper to rc:Interface is allowed.
                    if (destType == "rc:ClassHelper")
                    {
                        result = srcType == "rc:ClassHelper";
                    }
                    else if (srcType == "rc:ClassHelper")
                    {
                        result = destType == "rc:Interface" || destType == "rc:ClassHelper";
                    }
                    else
                    {
                        // Links that involve no class helper are left to the base result.
                        result = true;
                    }
                }
                else
                {
                    result = true;
                }
			}

        
			return result;
		}
	}
}
