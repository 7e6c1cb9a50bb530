using System;
using System.Collections;

using Elrevia.Together.OpenAPI3.Notify;

namespace Elrevia.Together.Core.Plugin
{
	/// <summary>
	/// The INotificationDispatcher service behind NotificationDispatcher.Instance: listeners
	/// subscribe per category, and a notification goes to the listeners of its category and then
	/// to those of EVTCTG_All, each in the order they subscribed.
	/// </summary>
	internal sealed class NotificationDispatcherImpl : INotificationDispatcher
	{
		private Hashtable m_Listeners = new Hashtable();

		public void SubscribeToCategory(EVENT_CATEGORY Category, INotificationListener Listener)
		{
			if (Listener == null)
				throw new ArgumentNullException("Listener");
			ArrayList listeners = m_Listeners[Category] as ArrayList;
			if (listeners == null)
			{
				listeners = new ArrayList();
				m_Listeners[Category] = listeners;
			}
			if (!listeners.Contains(Listener))
				listeners.Add(Listener);
		}

		public void UnsubscribeToCategory(EVENT_CATEGORY Category, INotificationListener Listener)
		{
			ArrayList listeners = m_Listeners[Category] as ArrayList;
			if (listeners != null)
				listeners.Remove(Listener);
		}

		public void UnsubscribeToCategory(EVENT_CATEGORY Category, string Id)
		{
			ArrayList listeners = m_Listeners[Category] as ArrayList;
			if (listeners == null)
				return;
			for (int i = listeners.Count - 1; i >= 0; i--)
			{
				if (((INotificationListener)listeners[i]).Id == Id)
					listeners.RemoveAt(i);
			}
		}

		public void SendNotification(NotificationEventArgs Args)
		{
			ArrayList receivers = new ArrayList();
			ArrayList listeners = m_Listeners[Args.Category] as ArrayList;
			if (listeners != null)
				receivers.AddRange(listeners);
			listeners = m_Listeners[EVENT_CATEGORY.EVTCTG_All] as ArrayList;
			if (listeners != null && Args.Category != EVENT_CATEGORY.EVTCTG_All)
				receivers.AddRange(listeners);
			// A copy is walked, so a listener may unsubscribe while it is notified.
			foreach (INotificationListener listener in receivers)
				listener.Notify(Args);
		}
	}
}
