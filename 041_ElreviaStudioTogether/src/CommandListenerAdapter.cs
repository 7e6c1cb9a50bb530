/*
 * Adapts a TgCommandListener delegate to the CommandListener interface. It forwards only commands
 * whose Message equals its kind, and it reports a fixed ID and kind.
 */
using Elrevia.Studio.Together;
using Elrevia.Together.OpenAPI3.Notify;

namespace Elrevia.Studio.Together
{
  internal class CommandListenerAdapter : CommandListener
  {
    TgCommandListener listener;
    private string ID;
    private int kind;

    public CommandListenerAdapter(TgCommandListener listener, string ID, int kind)
    {
      this.listener = listener;
      this.ID = ID;
      this.kind = kind;
    }

    #region CommandListener Members

    int CommandListener.Execute(TgCommand objCommand)
    {
      if (objCommand.Message == kind)
      {
        return this.listener(objCommand);
      }

      // Commands of any other kind never reach the delegate and return 1.
      return 1;
    }

    string CommandListener.GetCommandListenerID()
    {
      return ID;
    }

    int CommandListener.GetCommandListenerKind()
    {
      return kind;
    }

    #endregion
  }
}
