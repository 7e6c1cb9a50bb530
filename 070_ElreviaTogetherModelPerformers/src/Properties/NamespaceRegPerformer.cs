/*
 * Picks a registration class name for namespace elements from the owning project's $language and
 * $profile properties. A "design" language gives a design class, whose suffix depends on whether
 * the profile is "uml15". Otherwise, "uml15" gives "rc:Namespace" and any other profile gives
 * null. For an existing element, an identity object stored under EcoConstants.ECO_IDENTITY_OBJECT
 * on its unique name takes precedence in the non-design case and yields "eco:Package".
 */
using Elrevia.Together.EcoBase;
using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;

namespace Elrevia.Together.ModelPerformers.Properties
{
    public class NamespaceRegPerformer : RegistrationClassPropertyPerformer
    {
        /// <summary>
        /// Example: language "design" with profile "uml15" returns "rc:design:Namespace"; the same
        /// language with any other profile returns "rc:design:Namespace20".
        /// </summary>
        protected override string GetRegistrationClassForElement(Element element)
        {
            string regClass = null;

            Entity entity = ModelSearchHelper.GetEntity(element);
            Entity project = ModelSearchHelper.FindParentByMetaclass(entity, "Project", true);
            string language = ((PropertyMap)project).getPropertyValue("$language");
            string profile = ((PropertyMap)project).getPropertyValue("$profile");

            if (language == "design")
            {
                regClass = profile == "uml15" ? "rc:design:Namespace" : "rc:design:Namespace20";
            }
            else
            {
                object initiator = element.getUniqueName().getIdentityObject(EcoConstants.ECO_IDENTITY_OBJECT);
                if (initiator != null)
                {
                    regClass = "eco:Package";
                }
                else
                {
                    regClass = profile == "uml15" ? "rc:Namespace" : null;
                }
            }

            return regClass;
        }

        /// <summary>
        /// Makes the same choice as GetRegistrationClassForElement, but starts from the parent's
        /// project and skips the identity-object check.
        /// </summary>
        protected override string GetRegistrationClassForMetaclass(string metaClass, Element template, Entity parent)
        {
            string regClass = null;

            Entity entity = ModelSearchHelper.GetEntity(parent);
            Entity project = ModelSearchHelper.FindParentByMetaclass(entity, "Project", true);
            string language = ((PropertyMap)project).getPropertyValue("$language");
            string profile = ((PropertyMap)project).getPropertyValue("$profile");

            if (language == "design")
            {
                regClass = profile == "uml15" ? "rc:design:Namespace" : "rc:design:Namespace20";
            }
            else
            {
                regClass = profile == "uml15" ? "rc:Namespace" : null;
            }

            return regClass;
        }
    }
}
