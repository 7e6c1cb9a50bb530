/*
 * Supplies the drop-down of handler names for one event in a property grid. It gets these from the
 * IEventBindingService found through the context, and falls back to an empty list when there is no
 * context or service.
 */
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Collections;

namespace Elrevia.Studio.Host
{
	public class EventNameConverter : StringConverter
	{
		private EventDescriptor eventDescriptor;

		public EventNameConverter(EventDescriptor eventDescriptor)
		{
			this.eventDescriptor = eventDescriptor;
		}

		public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			return true;
		}

		public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			if (context != null)
			{
				IEventBindingService eps = (IEventBindingService)context.GetService(typeof(IEventBindingService));
				if (eps != null)
				{
					ICollection cmc = eps.GetCompatibleMethods(eventDescriptor);
					return new StandardValuesCollection(cmc);
				}
			}

			return new StandardValuesCollection(new string[0]);
		}

		public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
		{
			// Not exclusive, so a name that is not in the list can be typed to create a new
			// handler.
			return false;
		}
	}
}
