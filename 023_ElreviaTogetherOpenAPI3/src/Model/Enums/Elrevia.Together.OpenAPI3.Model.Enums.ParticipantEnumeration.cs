/*
 * An enumeration whose next() yields Participant objects.
 */
namespace Elrevia.Together.OpenAPI3.Model.Enums
{
    public interface ParticipantEnumeration : Enumeration
    {
        Elrevia.Together.OpenAPI3.Model.Elements.Participant next();
    }
}
