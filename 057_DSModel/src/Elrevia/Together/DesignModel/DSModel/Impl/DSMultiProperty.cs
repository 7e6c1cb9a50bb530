/*
 * Holds the string values of one named property for an owning element. The values are kept in one
 * field in one of three shapes: null, a single property object, or an ArrayList once a second
 * distinct value is added. The indexer, HasValue, AsList and IsMultiple all branch on which shape
 * is present. Set and Add register the owner with the model's change tracking, but Remove does
 * not.
 */
using System.Collections;


namespace Elrevia.Together.DesignModel.DSModel.Impl
{
    internal class DSMultiProperty : IDSMultiProperty
    {
        private object data;
        private IDSElement dsElement;
        private readonly string name;

        public DSMultiProperty(string name, string value, IDSElement owner)
        {
            // Interning makes equal names share one string instance; a null name stays null.
            this.name = (name != null) ? string.Intern(name) : null;
            this.dsElement = owner;
            // Every instance starts with exactly one property, and data becomes null only after
            // Remove clears a single value.
            this.data = new DSProperty(value, this);
        }

        public string Name
        {
            get { return name; }
        }

        public string Value
        {
            get
            {
                // Only the first entry is read, so any further values in a list are ignored. When
                // data is null, the indexer returns null.
                IDSProperty firstOne = this[0];

                if (firstOne != null)
                {
                    return firstOne.Value;
                }

                return null;
            }

            set { this.Set(value); }
        }

        public IDSProperty this[int index]
        {
            get
            {
                // An index past the end of the list returns null instead of throwing. When data is
                // a single property, only index 0 returns it.
                if (this.data is IList)
                {
                    if (index >= ((IList) this.data).Count)
                    {
                        return null;
                    }

                    return ((IList) this.data)[index] as IDSProperty;
                }
                else
                {
                    if ((index == 0) && (this.data is IDSProperty))
                    {
                        return this.data as IDSProperty;
                    }
                }

                return null;
            }
        }

        public IDSProperty Set(string value)
        {
            bool fireEvent = false;
            IDSProperty theProperty = null;
            // The existing object is reused only when data is one property with an equal string. A
            // list is always replaced by a new single property, even if it contains the value, and
            // its other entries are discarded.
            if (this.data is IDSProperty)
            {
                if (((IDSProperty) this.data).Value == value)
                {
                    theProperty = (IDSProperty) this.data;
                }
            }

            if (theProperty == null)
            {
                this.data = theProperty = new DSProperty(value, this);
                fireEvent = true;
            }

            if (fireEvent)
            {
                // Changes are registered only when a new property was created. The element's
                // storage is registered as well when it is a different object, so both are marked
                // as changed.
                DSModelImpl impl = (DSModelImpl) DesignModelAccess.Model;
                impl.registerChanged(this.dsElement, this.dsElement.IsReference);

                IDSStorage storage = DSUtils.getStorage(this.dsElement);
                if (!ReferenceEquals(storage, this.dsElement))
                {
                    impl.registerChanged(storage, false);
                }
            }

            return theProperty;
        }

        public IDSProperty Add(string value)
        {
            IDSProperty theProperty = null;
            // A value that is already present is skipped and null is returned. Otherwise data
            // grows from null, to one property, to a list; for example, adding "b" to a single "a"
            // gives the list ["a", "b"].
            if (this.HasValue(value) == false)
            {
                theProperty = new DSProperty(value, this);
                if (this.data is IList)
                {
                    ((IList) this.data).Add(theProperty);
                }
                else if (this.data == null)
                {
                    this.data = theProperty;
                }
                else
                {
                    IList newData = new ArrayList();
                    newData.Add(this.data);
                    newData.Add(theProperty);

                    this.data = newData;
                }


                ((DSModelImpl) DesignModelAccess.Model).registerChanged(dsElement, dsElement.IsReference);
            }

            return theProperty;
        }

        public void Remove(IDSProperty properta)
        {
            // Removing from a list leaves it a list even when one entry or none remains. A single
            // property is cleared whether or not it matches the argument.
            if (this.data is IList)
            {
                ((IList) this.data).Remove(properta);
            }
            else if (this.data is IDSProperty)
            {
                this.data = null;
            }
        }

        public IDSElement DSElement
        {
            get { return this.dsElement; }
        }

        public IList AsList()
        {
            ArrayList dataArrayList = new ArrayList();
            // When data is not a list, the result has one element, and that element is null if
            // data is null.
            if (this.IsMultiple)
            {
                dataArrayList.AddRange((IList) this.data);
            }
            else
            {
                dataArrayList.Add(this.data);
            }

            return dataArrayList;
        }

        public bool HasValue(string value)
        {
            bool valueExists = false;

            if (this.data is IList)
            {
                // Each entry is cast to DSProperty, which is the only type this class adds.
                foreach (DSProperty property in (IList) this.data)
                {
                    if (property.Value == value)
                    {
                        valueExists = true;
                        break;
                    }
                }
            }
            else if (this.data is IDSProperty)
            {
                valueExists = (((IDSProperty) this.data).Value == value);
            }

            return valueExists;
        }

        /// <summary>
        /// This stays true after removals shrink the list to one entry or none.
        /// </summary>
        public bool IsMultiple
        {
            get { return this.data is IList; }
        }
    }
}
