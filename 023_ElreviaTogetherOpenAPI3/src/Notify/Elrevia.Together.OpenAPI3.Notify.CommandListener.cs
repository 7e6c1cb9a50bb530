/*
 * A command listener that executes a TgCommand, returns an int, and reports a string id and an int
 * kind.
 */
namespace Elrevia.Together.OpenAPI3.Notify
{
    public interface CommandListener
    {
        int Execute(TgCommand objCommand);
        string GetCommandListenerID();
        int GetCommandListenerKind();
    }
}
