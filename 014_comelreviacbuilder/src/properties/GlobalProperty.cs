/*
 * Process-wide string settings kept in one static map keyed by the property object. The map holds
 * only values that differ from the default, and getValue falls back to defaultValue. setValue
 * updates the map under a lock on that map, increments a static version counter and notifies this
 * instance's listeners with the effective old and new values. Listeners are kept per instance in a
 * list that exists only while at least one is registered. writeProperties(OutputStream) dumps
 * stored entries as sorted "category;name=value" lines in ISO-8859-1.
 */
using System;
using System.Collections;
using java.util;
using java.io;
using com.elrevia.cbuilder.properties;

namespace com.elrevia.cbuilder.properties
{
	public class GlobalProperty:Property
	{
        /// <summary>
        /// Interned on construction; setValue compares against it to decide whether a value needs
        /// storing.
        /// </summary>
        protected System.String defaultValue;

		/// <summary>
		/// Shared by every instance and used as the lock for reads and writes of stored values.
		/// </summary>
		private static readonly java.util.HashMap globalProperties = new java.util.HashMap();
		private java.util.ArrayList listeners;
		public const System.String PROPERTY_FILE = "user.properties";
		/// <summary>
		/// Incremented once per effective change in setValue, so a caller can compare two readings
		/// to see whether any global value changed.
		/// </summary>
		private static long version = 0;

		public GlobalProperty()
		{
			listeners = null;
		}
		
		public GlobalProperty(System.String category, System.String name):this(category, name, null)
		{
		}

        public GlobalProperty(System.String category, System.String name, System.String defaultValue)
            : base(category, name)
		{
			listeners = null;
			this.defaultValue = defaultValue != null ? System.String.Intern(defaultValue) : null;
		}

		public virtual bool setValue(System.String value)
		{
			// values equal to the default are not stored
			if (value != null && value.Equals(defaultValue)) 
			{
				value = null;
			}
			System.String oldValue;
			lock(globalProperties)
			{
				oldValue = (System.String) globalProperties.get(this);
                // The reference test covers both-null; an unchanged value returns false with no
                // version bump and no notification.
                if (value == oldValue || (value != null && value.Equals(oldValue)))
                {
                    return false;
                }
				if (value == null) 
				{
					globalProperties.remove(this);
				}
				else 
				{
					globalProperties.put(this, value);
				}
				// Listeners are notified while the map lock is held, and firePropertyChange also
				// locks this instance, so listener code runs holding both locks.
				++version;
				firePropertyChange(oldValue, value);
                return true;
			}
		}

		public virtual System.String getValue()
		{
			System.String value;
			lock(globalProperties)
			{
				value = (System.String) globalProperties.get(this);
				return (value != null?value:defaultValue);
			}
		}
		
		public static GlobalProperty[] getCategoryProperties(System.String category)
		{
            System.Collections.ArrayList matched = new System.Collections.ArrayList();
			lock(globalProperties)
			{
				java.util.Iterator enumer = globalProperties.keySet().iterator();
				while (enumer.hasNext())
				{
					GlobalProperty prop = (GlobalProperty) enumer.next();
					// Only properties with a stored non-default value are map keys, so properties
					// still at their default never appear here.
					if (prop.getPropertyCategory().Equals(category))
					{
						matched.Add(prop);
					}
				}
            }
            return (GlobalProperty[])matched.ToArray(typeof(GlobalProperty));
		}

        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public virtual void  addPropertyListener(GlobalPropertyListener listener)
		{
			if (listeners == null)
			{
				listeners = new java.util.ArrayList(2);
			}
			listeners.add(listener);
		}
		
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public virtual void  removePropertyListener(GlobalPropertyListener listener)
		{
			{
				if (listeners != null)
				{
					listeners.remove(listener);
					if (listeners.isEmpty())
					{
						// Dropping the empty list lets firePropertyChange return early when no one
						// listens.
						listeners = null;
					}
				}
			}
		}

        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public virtual void  firePropertyChange(System.String oldValue, System.String newValue)
		{
			{
				if (listeners == null)
				{
					return ;
				}
				// Null means "at default", so listeners receive the effective value, e.g. removing
				// a stored value is reported as a change to defaultValue.
				if (oldValue == null)
				{
					oldValue = defaultValue;
				}
				if (newValue == null)
				{
					newValue = defaultValue;
				}
                // Iterating a clone lets a listener add or remove listeners during notification
                // without disturbing this loop.
                java.util.Iterator enum_Renamed = ((java.util.ArrayList) listeners.clone()).iterator();
				while (enum_Renamed.hasNext())
				{
					GlobalPropertyListener listener = (GlobalPropertyListener) enum_Renamed.next();
					listener.globalPropertyChanged(this, oldValue, newValue);
				}
			}
		}
		
		public static long getVersion()
		{
			return version;
		}
		
		public static void readProperties()
		{
		}
		
		public static void writeProperties()
		{
		}
		
		public static void  writeProperties(java.io.OutputStream output)
		{
            lock (globalProperties)
            {
                java.util.ArrayList list = new java.util.ArrayList((java.util.Collection) globalProperties.keySet());
                // Sorting uses the natural ordering of the Property keys, so the written order is
                // stable.
                java.util.Collections.sort(list);
                try
                {
                    // "8859_1" is the Java name for ISO-8859-1; each line is category, ';', name,
                    // '=', value, e.g. "build;x=1".
                    java.io.BufferedWriter bos = new java.io.BufferedWriter((java.io.Writer) new java.io.OutputStreamWriter(output, "8859_1"));
                    for (int i = 0; i < list.size(); i++)
                    {
                        Property prop = (Property) list.get(i);
                        System.String value = (System.String) globalProperties.get(prop);
                        ((java.io.Writer) bos).write(prop.category);
                        bos.write((int)';');
                        ((java.io.Writer) bos).write(prop.name);
                        bos.write((int)'=');
                        ((java.io.Writer) bos).write(value);
                        bos.newLine();
                    }
                    // Closing the writer also closes the caller's output stream; an IOException is
                    // printed to standard error and any lines already written stay.
                    bos.close();
                }
                catch (java.io.IOException e)
                {
                    ((java.lang.Throwable) e).printStackTrace(java.lang.System.err);
                }
			}
		}
	}
}
