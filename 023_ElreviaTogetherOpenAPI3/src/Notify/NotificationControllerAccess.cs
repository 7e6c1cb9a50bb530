namespace Elrevia.Together.OpenAPI3.Notify
{
	using System;

	/// <summary>
	/// This class is an entry point getting the INotificationController2 instance.
	/// </summary>
    public abstract class NotificationControllerAccess
    {

        #region Accesseurs

        /// <summary>
        /// Returns a reference to the Notification Controller.
        /// </summary>
        /// <returns></returns>
        public static INotificationController2 GetInstance()
        {
            return m_notificationController;
        }

        /// <summary>
        /// This can be set only once and throws on a second call, even when the same instance is
        /// passed. Passing null leaves it unset, and a later call will still be accepted.
        /// </summary>
        protected static void SetInstance( INotificationController2 newInstance )
        {
            if (m_notificationController != null)
            {
                throw new System.InvalidOperationException("Notification Controller instance is already set");
            }

            m_notificationController = newInstance;
        }

        #endregion

        /// <summary>
        /// The instance of a notification controller.
        /// </summary>
        static private INotificationController2 m_notificationController=null;
    }
}
