/*
 * Listener identified by a string Id that receives notification arguments through Notify.
 */
namespace Elrevia.Together.OpenAPI3.Notify
{
	public interface INotificationListener
	{
		string Id
		{
			get;
		}
		
		void Notify( NotificationEventArgs Args );
	}
}
