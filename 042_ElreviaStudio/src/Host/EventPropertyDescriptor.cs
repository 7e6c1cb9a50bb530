/*
 * Presents an event as a string property whose value is the name of its handler method. Names are
 * kept per component in a Hashtable, keyed by event name, stored in the site's IDictionaryService
 * under typeof(EventPropertyDescriptor). GetValue only reads that table. SetValue releases the old
 * handler and adds the new one through IOTAEventMethodsService, then writes the table between
 * component-changing and component-changed notifications. Errors are shown through IUIService when
 * it is available and are rethrown otherwise.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Collections;
using System.CodeDom;
using System.Windows.Forms.Design;
using Elrevia.Studio.ToolsAPI;

namespace Elrevia.Studio.Host
{
	internal class EventPropertyDescriptor : PropertyDescriptor
	{
		private EventDescriptor eventDescriptor;
		private System.ComponentModel.TypeConverter typeConverter;

		public EventPropertyDescriptor(EventDescriptor eventDescriptor) : 
			base(eventDescriptor)
		{
			this.eventDescriptor = eventDescriptor;
		}

		public override TypeConverter Converter
		{
			get
			{
				if (typeConverter == null)
				{
					// Created once per descriptor; it offers the methods whose signature matches
					// this event as standard values.
					typeConverter = new EventNameConverter(eventDescriptor);
				}
				return  typeConverter;
			}
		}

		public EventDescriptor EventDescriptor
		{
			get
			{
				return eventDescriptor;
			}
		}

		//
		// Virtual PropertyDescriptor implementation
		//

		public override Type ComponentType
		{
			get
			{
				return eventDescriptor.ComponentType;
			}
		}

		public override bool IsReadOnly
		{
			get
			{
				// Read-only only when the event's attributes include ReadOnlyAttribute.Yes.
				return Attributes[typeof(ReadOnlyAttribute)] == ReadOnlyAttribute.Yes;
			}
		}

		public override Type PropertyType
		{
			get
			{
				// The property type is the event's delegate type, even though the values are
				// method-name strings.
				return eventDescriptor.EventType;
			}
		}

		public override bool CanResetValue(object component)
		{
			return (GetValue(component) != null);
		}

		public override object GetValue(object component)
		{
			if (component is IComponent)
			{
				IComponent IComponent = (IComponent)component;
				ISite site = IComponent.Site;

				if (site != null)
				{
				IDictionaryService edp;
				Hashtable edHashtable;
				string methodName;

				try
				{
					edp = (IDictionaryService)site.GetService(typeof(IDictionaryService));
					if (edp != null)
					{
						// A missing service or table means no handler was ever bound, so null is
						// returned.
						edHashtable = (Hashtable)edp.GetValue(typeof(EventPropertyDescriptor));
						if (edHashtable != null)
						{
							methodName = (string)edHashtable[eventDescriptor.Name];
							return methodName;
						}
					}
					}
					catch (Exception ex)
					{
						// attempt to use UI service for showing the error if it's available...
						IUIService uis = (IUIService)site.GetService(typeof(IUIService));
						if (uis != null)
						{
							uis.ShowError(ex);
						}
						else
						{
							// If not then rethrow
							throw;
						}
				}
			}
			}
				return null;
		}

		public override void ResetValue(object component)
		{
			SetValue(component, null);
		}

		public override void SetValue(object component, object value)
		{
			IComponent IComponent = component as IComponent;
			if (IComponent != null)
			{
			ISite site = IComponent.Site;
				try
				{
				if (this.IsReadOnly)
				{
					throw new Exception(String.Format(GlobalResources.GetString("strReadOnlyProperty"), Name));
				}
				string methodName = (string)value;
				// An empty string counts as null, so clearing the text in the grid unbinds the
				// handler.
				if (methodName != null && methodName.Length == 0)
				{
					methodName = null;
				}

				string oldMethodName = (string)GetValue(component);
				// Equal names skip everything, so reassigning the same handler touches no
				// references and raises no change events.
				if (methodName != oldMethodName)
				{
						IDictionaryService edp = (IDictionaryService)site.GetService(typeof(IDictionaryService));
						if (edp == null)
						{
							// Without the dictionary service there is nowhere to store the name,
							// so the call does nothing.
							return;
						}

						IComponentChangeService cds = 
							(IComponentChangeService) site.GetService(
							typeof(IComponentChangeService));

						if (cds != null)
						{
							// Raised before the table changes so change tracking sees the old
							// value; OnComponentChanged below passes both the old and the new
							// name.
							cds.OnComponentChanging(component, this);
						}

						Hashtable edHashtable = 
							(Hashtable) edp.GetValue(typeof(EventPropertyDescriptor));

						if (edHashtable == null)
						{
							edHashtable = new Hashtable();
							edp.SetValue(typeof(EventPropertyDescriptor), edHashtable);
						}

						IOTAEventMethodsService eventMethodsService = 
							(IOTAEventMethodsService) site.GetService(typeof(IOTAEventMethodsService));

					// Remove the old method (if any) that may be handling this event, and
					// add a new event handler. AddComponentEventMethod might modify the 
					// name of the method, since it must avoid name conflicts with other 
					// methods that might exist in the form.
					if (oldMethodName != null)
					{
						// Releasing the old name drops this component's reference; the service
						// deletes that method only if no references remain and it has no
						// statements.
						eventMethodsService.RemoveComponentEventMethod(component, oldMethodName, this.eventDescriptor);
					}
					if (methodName != null)
					{
						string oldName = methodName;
							// The service may return another name, such as "button1_Click1" when a
							// non-public "button1_Click" exists on the base class. It returns null
							// while loading if no matching method exists, which becomes an
							// exception here.
							methodName = eventMethodsService.AddComponentEventMethod(component, methodName, this.eventDescriptor);
						if (methodName == null)
						{
								throw new Exception(String.Format(GlobalResources.GetString("strFailedToFindEvent"), oldName));
						}
					}
					
						// Store the new value back into the PropertyStore
						// 
						edHashtable[eventDescriptor.Name] = methodName;

						if (cds != null)
						{
							cds.OnComponentChanged(component, this, oldMethodName, methodName);
						}
						OnValueChanged(component, EventArgs.Empty);
				}
				}
				catch (Exception ex)
				{
					// While the designer is loading, errors propagate to the loader instead of
					// being shown in a dialog.
					IDesignerHost designerHost = (IDesignerHost)site.GetService(typeof(IDesignerHost));
					if (designerHost != null && designerHost.Loading)
						throw;

					// attempt to use UI service for showing the error if it's available...
					IUIService uis = (IUIService)site.GetService(typeof(IUIService));
					if (uis != null)
					{
						uis.ShowError(ex);
					}
					else
					{
						// If not then rethrow
						throw;
					}
				}
			}
		}

		public override bool ShouldSerializeValue(object component)
		{
			// Only events bound to a handler are serialized.
			return (GetValue(component) != null);
		}
	}
}
