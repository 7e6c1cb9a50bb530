/*
 * Declares a link finder. isApplicable tests a participant entity, and findLinks searches from a
 * root with flags for direction and for going through children or participants.
 */
namespace Elrevia.Together.OpenAPI3.Model.Utils
{
    public interface LinkSearchProvider
    {
        bool isApplicable(Elrevia.Together.OpenAPI3.Model.Elements.Entity participant);
        Elrevia.Together.OpenAPI3.Model.Enums.EntityEnumeration findLinks(Elrevia.Together.OpenAPI3.Model.Elements.Entity root, Elrevia.Together.OpenAPI3.Model.Elements.Entity participant, bool needOutgoing, bool throughChildren, bool throughParticipants);
    }
}
