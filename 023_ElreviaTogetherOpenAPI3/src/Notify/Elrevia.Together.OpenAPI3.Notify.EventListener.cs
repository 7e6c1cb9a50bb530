/*
 * An event listener that handles a TgEvent, returns an int, and reports a string id and an int
 * kind.
 */
namespace Elrevia.Together.OpenAPI3.Notify
{
    public interface EventListener
    {
        int Notify(TgEvent objEvent);
        string GetEventListenerID();
        int GetEventListenerKind();
    }
}
