using System;
using com.elrevia.cbuilder.node;
using Com = com;
using Collections = java.util;
namespace com.elrevia.cbuilder.properties
{
	/// <summary>A specialized identification of a property is stored in a particular
	/// node in a project.  Often nodes correspond to a particular tool during a
	/// build such as a C++ compile therefore, these Properties give tools specific
	/// a way to get and set properties that relate to the phase of the build in
	/// which they operate.  e.g.  setting stdio.h as a precompiled header
	/// for a particular file on the compile node of that file.
	/// </summary>
	public  class NodeProperty : Property
	{
		private System.String defaultValue;
		private Collections.ArrayList listeners;
		/// <summary>Constructor of the property that specifies a default value of null </summary>
		public NodeProperty(System.String category, System.String name):this(category, name, null)
		{
		}
		/// <summary>Constructor of the property that specifies a default value </summary>
		public NodeProperty(System.String category, System.String name, System.String defaultValue):base(category, name)
		{
			this.listeners = null;
			this.defaultValue = defaultValue != null?System.String.Intern(defaultValue):null;
		}
		/// <returns> the default value of this property
		/// </returns>
		public virtual System.String getDefaultValue()
		{
			return this.defaultValue;
		}
		/// <summary>set the value of the property on the node </summary>
		public virtual bool setValue(INode node, System.String value)
		{
			return setValue(node, value, true);
		}
		/// <summary>set the value of the property on the node </summary>
		public virtual bool setValue(INode node, System.String value, bool checkPersistence)
		{
			// A value equal to the default is collapsed to null, meaning "not stored on the node".
			if (value != null && value.Equals(getDefaultValue()))
			{
				value = null;
			}
			// Reads with a null default so the comparison sees only what is actually stored, not
			// the default.
			System.String oldValue = node.getProperty(this.category, this.name, (System.String) null);
			// The reference test covers both values being null. An unchanged value is neither
			// written nor notified.
			if (value == oldValue || (value != null && value.Equals(oldValue)))
			{
				return false;
			}
			if (value != null)
			{
				node.setProperty(this.category, this.name, value, (System.String) null);
			}
			else
			{
				// Writing null removes the stored value from the node.
				node.setProperty(this.category, this.name, (System.String) null, (System.String) null);
			}
			//notify change listeners
			firePropertyChange(node, oldValue, value);
			return true;
		}
		/// <summary>return the value for the property on the node, or the
		/// default value if the node has none
		/// </summary>
		public virtual System.String getValue(INode node)
		{
			return getValue(node, false);
		}
		/// <summary>return the value for the property on the node, or the
		/// default value if the node has none
		/// </summary>
		public virtual System.String getValue(INode node, bool checkPersistence)
		{
			// A null node yields null, not the default value.
			return node == null?null:node.getProperty(this.category, this.name, getDefaultValue());
		}
		/// <summary>Registers a {@link NodePropertyListener}. </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual void  addPropertyListener(NodePropertyListener listener)
		{
			if (this.listeners == null)
				this.listeners = new Collections.ArrayList(2);
			this.listeners.add(listener);
		}
		/// <summary>Unregisters a {@link NodePropertyListener}.</summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual void  removePropertyListener(NodePropertyListener listener)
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
		/// <param name="oldValue">the old value of the property</param>
		/// <param name="newValue">the new value of the property</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual void  firePropertyChange(INode node, System.String oldValue, System.String newValue)
		{
			if (this.listeners == null)
				//if no listeners, no op
				return ;
			// Listeners see effective values: an absent value is reported as the default.
			if (oldValue == null)
				oldValue = getDefaultValue();
			if (newValue == null)
				newValue = getDefaultValue();
			// Iterates a copy so that listeners can change the listener list during the callback.
			for (Collections.Iterator iter = ((Collections.ArrayList) this.listeners.clone()).iterator(); iter.hasNext(); )
			{
				NodePropertyListener listener = (NodePropertyListener) iter.next();
				listener.nodePropertyChanged(this, node, oldValue, newValue);
			}
		}
	}

	/// <summary>Identifies a property by its category and name.
	/// </summary>
	/// <version>
	/// 	2.0
	/// </version>
	public  abstract class Property : java.lang.Comparable
	{
		public System.String category;
		public System.String name;
		/// <summary>cached hashCode</summary>
		private int hashCode;
		public Property()
		{
			// -1 marks the hash as not yet computed.
			this.hashCode = -1;
		}
		/// <summary>Constructor which takes a property category and name.</summary>
		/// <param name="category">the property category
		/// </param>
		/// <param name="name">the property name
		/// </param>
		public Property(System.String category, System.String name)
		{
			this.hashCode = -1;
			// Interning is what lets Equals and compareTo compare by reference. String.Intern
			// throws on null, so category and name must be non-null here.
			this.category = System.String.Intern(category);
			this.name = System.String.Intern(name);
		}
		/// <returns> the category of this property
		/// </returns>
		public virtual System.String getPropertyCategory()
		{
			return this.category;
		}
		/// <returns> the name of this property
		/// </returns>
		public virtual System.String getPropertyName()
		{
			return this.name;
		}
		/// <summary>Overridden to make Property usable as a hash table key, based
		/// primarily on the category and name
		/// </summary>
		public override int GetHashCode()
		{
			if (this.hashCode == - 1)
			{
				//xor the two hashcodes together
				int catHashCode = (this.category != null?this.category.GetHashCode():0);
				int nameHashCode = (this.name != null?this.name.GetHashCode():0);
				// The hash combines category and name with xor. For example, equal category and
				// name hashes give 0.
				System.Int32 intermediateRes = (System.Int32) (catHashCode ^ nameHashCode);
				this.hashCode = intermediateRes;
				// A computed -1 is remapped to -2 so it is never mistaken for the "not computed"
				// marker.
				if (this.hashCode == - 1)
					this.hashCode = - 2;
			}
			return this.hashCode;
		}
		/// <summary>Two properties are considered equal if they have
		/// the same category and name
		/// </summary>
		public override bool Equals(System.Object other)
		{
			if (other is Property)
			{
				Property prop = (Property) other;
				// Reference equality is valid only because the constructor interns both strings.
				// This stays consistent with GetHashCode.
				return (((System.Object) this.category == (System.Object) prop.category) && ((System.Object) this.name == (System.Object) prop.name));
			}
			return false;
		}
		/// <summary>Ordering comparison is made on (category,name) pairs of property
		/// names.  This is based on a first sort comparison of category against
		/// other categories, then the property belonging to that category are
		/// compared by name.
		/// </summary>
		/// <param name="other">the other Property to compare against this property instance
		/// </param>
		public virtual int compareTo(System.Object other)
		{
			// Throws InvalidCastException when other is not a Property.
			Property otherProperty = (Property) other;
			// Interned equal categories are detected by reference. Otherwise ordering is by
			// ordinal category, then by ordinal name.
			if ((System.Object) this.category != (System.Object) otherProperty.category)
				return System.String.CompareOrdinal(this.category, otherProperty.category);
			return System.String.CompareOrdinal(this.name, otherProperty.name);
		}
		/// <summary>The string form of this <code>Property</code> is produced by
		/// prefixing the name with the class's name
		/// </summary>
		public override System.String ToString()
		{
			return System.String.Format("{0}({1}.{2})", this.GetType().FullName, this.category, this.name);
		}
	}
}
