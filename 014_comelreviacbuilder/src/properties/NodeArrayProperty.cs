using com.elrevia.cbuilder.node;
using Cbuilder = com.elrevia.cbuilder;
using Com = com;
using Collections = java.util;
namespace com.elrevia.cbuilder.properties
{
	/// <summary>A specialized idenfication of a property that is stored as
	/// an array of indexed properties in a particular INode.  The locations of the
	/// indexed stored properties are:
	/// "CATEGORY/PROPERTYNAME.1" ... "CATEGORY/PROPERTYNAME.N"
	/// Notice that the getter method APIs are suffixed with an "s" to indicate
	/// an array of identically stored properties
	/// </summary>
	public  class NodeArrayProperty : Property
	{
		private Collections.ArrayList listeners;
		/// <param name="category">the (optionally nested) property category
		/// </param>
		/// <param name="name">the property name (the index is appended)
		/// </param>
		public NodeArrayProperty(System.String category, System.String name):base(category, name + '.')
		{
			this.listeners = null;
		}
		/// <summary>Sets values of an array of identically stored properties. 
		/// If any of the previous storage indexes are greater than the number 
		/// of values, then they are removed.
		/// </summary>
		public virtual bool setValues(INode node, System.String[] values)
		{
			return setValues(node, values, true);
		}
		/// <summary>Sets values of an array of identically stored properties. 
		/// If any of the previous storage indexes are greater than the number 
		/// of values, then they are removed.
		/// </summary>
		public virtual bool setValues(INode node, System.String[] values, bool checkPersistence)
		{
			bool changed = false;
			int index = 0;
			//set new property values for each element of the array
			if (values != null)
			{
				// Slots are 1-based: element i is stored under name + (i + 1).
				for (index = 0; index < values.Length; index++)
				{
					//set the node property using a numeric suffix on the name (index is 1 based)
					NodeProperty property = new NodeProperty(this.category, this.name + (index + 1));
					changed |= property.setValue(node, values[index], checkPersistence);
				}
				// remember greatest index
				index = values.Length;
			}
			//clear any stored values past the end of the array
			while (true)
			{
				// A null default ensures that clearing removes the slot rather than comparing
				// against a default.
				NodeProperty property = new NodeProperty(this.category, this.name + (index + 1), null);
				if (property.setValue(node, null, checkPersistence) == false)
					break;
				changed = true;
				index++;
			}
			//if we changed something
			if (changed)
				firePropertyChange(node, values);
			return changed;
		}
		/// <summary>Gets values of an array of identically stored properties.
		/// Properties are accessed until the first index that does not have a value</summary>
		public virtual System.String[] getValues(INode node)
		{
			return getValues(node, false);
		}
		/// <summary>Gets values of an array of identically stored properties.
		/// Properties are accessed until the first index that does not have a value</summary>
		public virtual System.String[] getValues(INode node, bool checkPersistence)
		{
			Collections.ArrayList values = new Collections.ArrayList();
			// Reads .1, .2 and so on, stopping at the first slot with no value. If .1 has no
			// value, the result is an empty array.
			for (int i = 1; ; i++)
			{
				NodeProperty property = new NodeProperty(this.category, this.name + i);
				System.String s = property.getValue(node, checkPersistence);
				if (s == null)
					break;
				values.add(s);
			}
			return (System.String[]) values.toArray(new System.String[values.size()]);
		}
		/// <summary>Registers a {@link NodeArrayPropertyListener}. </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual void  addPropertyListener(NodeArrayPropertyListener listener)
		{
			if (this.listeners == null)
				this.listeners = new Collections.ArrayList(2);
			this.listeners.add(listener);
		}
		/// <summary>Unregisters a {@link NodeArrayPropertyListener}.</summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual void  removePropertyListener(NodeArrayPropertyListener listener)
		{
			if (this.listeners != null)
			{
				this.listeners.remove(listener);
				if (this.listeners.isEmpty())
					this.listeners = null;
			}
		}
		/// <summary>Notify any listeners that we have changed</summary>
		/// <param name="node">the node with the property</param>
		/// <param name="newValue">the new value of the property</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual void  firePropertyChange(INode node, System.String[] newValue)
		{
			if (this.listeners != null)
			{
				// Iterates a copy so that listeners may register or unregister during
				// notification.
				Collections.ArrayList tmpListeners = (Collections.ArrayList) this.listeners.clone();
				for (Collections.Iterator iter = tmpListeners.iterator(); iter.hasNext(); )
				{
					NodeArrayPropertyListener listener;
					listener = (NodeArrayPropertyListener) iter.next();
					listener.nodeArrayPropertyChanged(this, node, newValue);
				}
			}
		}
	}
}
