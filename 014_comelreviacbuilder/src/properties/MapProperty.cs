using Cbuilder = com.elrevia.cbuilder;
using Com = com;
using Collections = java.util;
namespace com.elrevia.cbuilder.properties
{
	/// <summary>The base class of properties that share a common
	/// map storage for all their values.
	/// </summary>
	public  class MapProperty : Property
	{
		/// <summary>default value </summary>
		public System.String defaultValue;
		private Collections.ArrayList listeners;
		/// <summary>Constructor of the property that specifies a default value of null </summary>
		public MapProperty(System.String category, System.String name):this(category, name, null)
		{
		}
		/// <summary>Constructor of the property that specifies a default value </summary>
		public MapProperty(System.String category, System.String name, System.String defaultValue):base(category, name)
		{
			this.listeners = null;
			// The default is interned so that all properties built with the same default string
			// share one instance.
			this.defaultValue = defaultValue != null?System.String.Intern(defaultValue):null;
		}
		/// <summary>set the value of the property </summary>
		public virtual bool setValue(Collections.Map map, System.String value)
		{
			// A value equal to the default is stored as absent. The map then only ever holds
			// overrides, and getValue falls back to the default.
			if (value != null && value.Equals(defaultValue))
			{
				value = null;
			}
			System.String oldValue;
			// The read, compare and write all happen under the map's own lock, so two concurrent
			// setters cannot both act on the same old value.
			lock (map)
			{
				oldValue = (System.String) map.get(this);
				// The reference test also covers both values being null. When nothing changes, the
				// entry is left alone and no listener is called.
				if (value == oldValue || (value != null && value.Equals(oldValue)))
				{
					return false;
				}
				//update table entry
				if (value == null)
				{
					map.remove(this);
				}
				else
				{
					map.put(this, value);
				}
				//notify change listeners
				firePropertyChange(map, oldValue, value);
				return true;
			}
		}
		/// <summary>return the value for the property
		/// then default value is returned if we have no value
		/// </summary>
		public virtual System.String getValue(Collections.Map map)
		{
			lock (map)
			{
				System.String value = (System.String) map.get(this);
				return value != null?value:this.defaultValue;
			}
		}
		/// <summary>Add a listener for this property.
		/// </summary>
		/// <param name="listener">the listener to add
		/// </param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual void  addPropertyListener(MapPropertyListener listener)
		{
			if (this.listeners == null)
				this.listeners = new Collections.ArrayList(2);
			this.listeners.add(listener);
		}
		/// <summary>Remove a listener for this property.
		/// </summary>
		/// <param name="listener">the listener to remove
		/// </param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual void  removePropertyListener(MapPropertyListener listener)
		{
			if (this.listeners != null)
			{
				this.listeners.remove(listener);
				if (this.listeners.isEmpty())
					this.listeners = null;
			}
		}
		/// <summary>Notify any listeners that we have changed
		/// </summary>
		/// <param name="map">the map we changed in
		/// </param>
		/// <param name="oldValue">the old value of the property
		/// </param>
		/// <param name="newValue">the new value of the property
		/// </param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual void  firePropertyChange(Collections.Map map, System.String oldValue, System.String newValue)
		{
			if (this.listeners == null)
				//if no listeners, no op
				return ;
			// Listeners always receive effective values: an absent value is reported as the
			// default.
			if (oldValue == null)
				oldValue = this.defaultValue;
			if (newValue == null)
				newValue = this.defaultValue;
			// The loop runs over a copy, so a listener may add or remove listeners while being
			// notified.
			for (Collections.Iterator iter = ((Collections.ArrayList) this.listeners.clone()).iterator(); iter.hasNext(); )
			{
				MapPropertyListener listener = (MapPropertyListener) iter.next();
				listener.mapPropertyChanged(this, map, oldValue, newValue);
			}
		}
	}
}
