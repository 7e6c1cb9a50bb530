namespace Elrevia.Studio.Together
{
	using Elrevia.Together.Core;
	using Elrevia.Together.OpenAPI3.Notification;
	using Elrevia.Together.OpenAPI3.ServiceProvider;

	/// <summary>
	/// Provides access to the notification controller.
	/// </summary>
	public class NotificationControllerAccessImpl
	{
	    /// <summary>
	    /// Creates the notification controller.
	    /// </summary>	    
	    internal static void init ()
	    {
		    // The new instance is not stored; any effect comes only from its constructor.
		    new NotificationController();	
	    }
	}
}
