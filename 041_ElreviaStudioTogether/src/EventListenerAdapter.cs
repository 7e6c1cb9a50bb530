/*
 * Adapts a TgEventListener delegate to the EventListener interface. It forwards only events whose
 * Message equals its kind, and it reports a fixed ID and kind.
 */
using Elrevia.Studio.Together;
using Elrevia.Together.OpenAPI3.Notify;

namespace Elrevia.Studio.Together
{
  internal class EventListenerAdapter : EventListener
  {
    TgEventListener listener;
    private string ID;
    private int kind;

    public EventListenerAdapter(TgEventListener listener, string ID, int kind)
    {
      this.listener = listener;
      this.ID = ID;
      this.kind = kind;
    }

    #region EventListener Members

    int EventListener.Notify(TgEvent objEvent)
    {
      if (objEvent.Message == kind)
      {
        return this.listener(objEvent);
      }

      // Events of any other kind never reach the delegate and return 1.
      return 1;
    }

    string EventListener.GetEventListenerID()
    {
      return ID;
    }

    int EventListener.GetEventListenerKind()
    {
      return kind;
    }

    #endregion
  }
}
