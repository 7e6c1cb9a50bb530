/*
 * Declares event and command delivery. Events can be sent at once or added to a queue, and
 * commands are sent directly. Listeners subscribe and unsubscribe per int category, with separate
 * lists for events and commands, and each call reports a bool.
 */
namespace Elrevia.Together.OpenAPI3.Notify
{
    public interface INotificationController2
    {
        void SendNotification(TgEvent objEvent);
        void AddNotificationToQueue(TgEvent objEvent);
        void SendCommand(TgCommand objCommand);
        bool SubscribeToNotifications(int nCategory, EventListener pListener);
        bool UnsubscribeToNotifications(int nCategory, EventListener pListener);
        bool SubscribeToCommands(int nCategory, CommandListener pListener);
        bool UnsubscribeToCommands(int nCategory, CommandListener pListener);
    }
}
