/*
 * A role string paired with the element that plays it.
 */
namespace Elrevia.Together.OpenAPI3.Model.Elements
{
    public interface Participant
    {
        string getRole();
        Element getElement();
    }
}
