/*
 * Subscribes to selection notifications when it is constructed, and Notify ignores every message.
 * unsubscribeCategory removes the subscription by Id, which is the runtime type's full name.
 */
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Notify;
using Elrevia.Together.Core.Resources;
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.Core.Selection {
	internal class SelectionEventsListener : INotificationListener {

		public SelectionEventsListener() {
			// subscribe to selection events category events
			NotificationDispatcher.Instance.SubscribeToCategory(EVENT_CATEGORY.EVTCTG_Selection, this);
		}

		void unsubscribeCategory() {
			NotificationDispatcher.Instance.UnsubscribeToCategory(EVENT_CATEGORY.EVTCTG_Selection, this.Id);
		}

		#region INotificationListener Members

		public void Notify(NotificationEventArgs Args) {
		}


		public string Id {
			get {
				return this.GetType().FullName;
			}
		}

		#endregion
	}
}
