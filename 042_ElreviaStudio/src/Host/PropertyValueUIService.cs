/*
 * Gathers property-value UI items from registered handlers and relays change notifications to
 * subscribers. All handlers are combined into one multicast delegate, and each query runs them
 * against a shared list that is cleared first.
 */
using System;
using System.Collections;
using System.ComponentModel.Design;
using System.Drawing.Design;

namespace Elrevia.Studio.Host
{
	public class PropertyValueUIService: IPropertyValueUIService
	{
		private IDesignerHost designerHost;
		private PropertyValueUIHandler handler;
		private EventHandler notifyHandler;
		/// <summary>
		/// Reused on every query and guarded by a lock, so concurrent queries cannot interleave
		/// their clear, fill and copy steps.
		/// </summary>
		private ArrayList itemList = new ArrayList();
		
		public PropertyValueUIService(IDesignerHost designerHost)
		{
			this.designerHost = designerHost;
		}
		
		event EventHandler IPropertyValueUIService.PropertyUIValueItemsChanged
		{
			add
			{
				notifyHandler += value;
			}
			remove
			{
				notifyHandler -= value;
			}
		}
		
		void IPropertyValueUIService.AddPropertyValueUIHandler(PropertyValueUIHandler newHandler)
		{
			handler += newHandler;
		}

		PropertyValueUIItem[] IPropertyValueUIService.GetPropertyUIValueItems(System.ComponentModel.ITypeDescriptorContext context, System.ComponentModel.PropertyDescriptor propDesc) {
			int count;
			// With no handlers, or when the handlers add nothing, the result is null rather than
			// an empty array.
			if (handler == null)
				return null;

			lock (itemList)
		{
			itemList.Clear();

			// Every combined handler runs in the order it was added, and each one appends its
			// items to the list.
			handler(context, propDesc, itemList);

			count = itemList.Count;
			if (count > 0) {
				PropertyValueUIItem[] items = new PropertyValueUIItem[count];
				// Copying into a new array keeps the result intact when the next query clears the
				// shared list.
				itemList.CopyTo(items, 0);
				return items;
			}
		}
			return null;
		}

		void IPropertyValueUIService.NotifyPropertyValueUIItemsChanged()
		{
			if (notifyHandler != null)
				notifyHandler(this, EventArgs.Empty);
		}

		void IPropertyValueUIService.RemovePropertyValueUIHandler(PropertyValueUIHandler newHandler)
		{
			handler -= newHandler;
		}
	}
}
