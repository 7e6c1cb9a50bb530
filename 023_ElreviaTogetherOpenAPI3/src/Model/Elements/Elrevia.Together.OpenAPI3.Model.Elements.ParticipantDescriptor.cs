/*
 * A role string paired with an int id.
 */
namespace Elrevia.Together.OpenAPI3.Model.Elements
{
    public interface ParticipantDescriptor
    {
        int getId();
        string getRole();
    }
}
