/*
 * After a member's type property is set, re-points the model link for the member's association so
 * that it runs between the edited element and the association's destination. Nothing happens
 * unless the element maps to an SCI member with both an association destination and a model link.
 * A veto from setParticipants is ignored, so the property change itself still stands.
 */
using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.SCI;
using Elrevia.Together.ModelPerformers.Basics;
using Elrevia.SCI;
namespace Elrevia.Together.ModelPerformers.Properties
{
    public class PostMemberTypePropertyPerformer : BasicPostPropertyPerformer
    {
        #region Overridable BasicPropertyPerformer implementation
        protected override void PostSetValue(Element element, string propName, string newValue, string oldValue)
        {
            // The edited element itself becomes the first participant; if it is not an Entity,
            // null is passed.
            Entity newTypeRef = element as Entity;
            SciMember member = SciHelperAccess.SciHelper.FindSciElement(element) as SciMember;
            if (member != null)
            {
                Entity link = SciUtils.GetAssociationLinkDestination(member) as Entity;
                if (link != null)
                {
                    Entity linkRep = SciHelperAccess.SciHelper.FindModelLink(member) as Entity;
                    if (linkRep != null)
                    {
                        try
                        {
                            ((global::Elrevia.Together.OpenAPI3.Model.Elements.Link)linkRep).setParticipants(newTypeRef, link);
                        }
                        catch (Elrevia.Together.OpenAPI3.Model.Elements.VetoException)
                        {
                        }
                    }
                }
            }
        }
        #endregion Overridable BasicPropertyPerformer implementation
    }
}
