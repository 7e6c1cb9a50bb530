using System;
using System.Collections;

using Elrevia.SCI;
using Elrevia.Together.InternalAPI.Diagnostics;
using Elrevia.Together.ModelPerformers.Basics;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils.Properties;

namespace Elrevia.Together.ModelPerformers.Properties
{
    /// <summary>Adapter for the $Parameters property. </summary>
    /// <remarks>
    ///   <p>It has a setValue method that will change the type reference of the SCI parameter.
    /// </p>
    /// <p>
    /// Its OpenAPI-equivalent property name is <code>$Parameters</code>.
    /// </p>
    /// </remarks>
    internal class ParamsPropertyAdapter : Property
    {
        /// <summary>The associated SCI parameter. </summary>
        private SciParameter _Parameter;

        /// <summary>The source element that requested this property. </summary>
        private Element _Element;

        /// <summary>Constructor. </summary>
        /// <param name="parameter">The associated SCI parameter. </param>
        /// <param name="element">The source element that requested this property. </param>
        public ParamsPropertyAdapter(SciParameter parameter, Element element)
        {
            _Parameter = parameter;
            _Element = element;
        }

        #region Property interface implementation

        /// <summary>Getter for the property name. Implements required abstract method. </summary>
        /// <returns>The OpenAPI name for the <code>$Parameters</code> property.</returns>
        public string getName()
        {
            return "$Parameters";
        }

        /// <summary>Getter for the property value. Implements required abstract method. </summary>
        /// <returns>The text of the SCI parameter.</returns>
        public string getValue()
        {
            return _Parameter.GetText();
        }

        /// <summary>The <code>$Parameters</code> property is writable for sure. </summary>
        /// <returns><code>true</code></returns>
        public bool isWritable()
        {
            return true;
        }

        /// <summary>Implements required abstract method. </summary>
        /// <param name="newValue">Proposed value. </param>
        /// <returns>Depending on the SCI type reference.</returns>
        public bool canSetValue(string newValue)
        {
            // Assumes the parameter type is a SciReference; any other type throws an invalid cast.
            return ((SciReference)_Parameter.Type).CanSetReferenceText(newValue);
        }

        /// <summary>Setter for the property value. Implements required abstract method. </summary>
        /// <param name="newValue">New value. </param>
        public void setValue(string newValue)
        {
            // A rejected type text is logged and dropped, so setValue never throws and the old
            // type stays.
            try
            {
                ((SciReference)_Parameter.Type).ReferenceText = newValue;
            }
            catch (Exception e)
            {
                Elrevia.Together.InternalAPI.Diagnostics.GlobalLog.Instance.TraceException("ModelPerformers", this, e);
            }
        }

        /// <summary>Getter for the subproperties. Implements required abstract method. </summary>
        /// <returns>A property map referring to a few CO properties.</returns>
        public PropertyMap getSubproperties()
        {
            // Builds a new snapshot each call, so later changes to the parameter are not reflected
            // in a map already returned.
            return (new PropertyMapImpl(_Parameter));
        }

        /// <summary>Returns the element that requested this property. Implements required abstract method. </summary>
        /// <returns>The requestor element.</returns>
        public Element getElement()
        {
            return _Element;
        }
        #endregion Property interface implementation

        /// <summary>The subproperties of this parameter. </summary>
        private class PropertyMapImpl : PropertyMap
        {
            private Hashtable _map;

            /// <summary>Constructor. </summary>
            /// <param name="parameter">The associated SCI parameter. </param>
            public PropertyMapImpl(SciParameter parameter)
            {
                _map = new Hashtable();

                // Values are captured at construction and never refreshed.
                string typeRefElement = SciUtils.GetTypeReferencedElement(parameter.Type);
                _map.Add("$TypeRefElement", new Elrevia.Together.OpenAPI3.Model.Utils.Properties.PropertyAdapter("$TypeRefElement", typeRefElement, null));
                _map.Add("$typeName", new Elrevia.Together.OpenAPI3.Model.Utils.Properties.PropertyAdapter("$typeName", parameter.Type.GetCanonicalText(), null));
                _map.Add("$name", new Elrevia.Together.OpenAPI3.Model.Utils.Properties.PropertyAdapter("$name", parameter.Name, null));
                _map.Add("$shortType", new Elrevia.Together.OpenAPI3.Model.Utils.Properties.PropertyAdapter("$shortType", parameter.Type.GetText(), null));

                // Each flag is "" when set and null when not, so hasProperty reports whether it is
                // set.
                _map.Add("param_in", new Elrevia.Together.OpenAPI3.Model.Utils.Properties.PropertyAdapter("param_in", parameter.SciProperties[SciProperty.Parameter_In] ? "" : null, null));
                _map.Add("param_out", new Elrevia.Together.OpenAPI3.Model.Utils.Properties.PropertyAdapter("param_out", parameter.SciProperties[SciProperty.Parameter_Out] ? "" : null, null));
                _map.Add("param_ref", new Elrevia.Together.OpenAPI3.Model.Utils.Properties.PropertyAdapter("param_ref", parameter.SciProperties[SciProperty.Parameter_ByRef] ? "" : null, null));
                _map.Add("param_byval", new Elrevia.Together.OpenAPI3.Model.Utils.Properties.PropertyAdapter("param_byval", parameter.SciProperties[SciProperty.Parameter_ByValue] ? "" : null, null));
            }

            #region PropertyMap implementation

            /// <summary>Get the value of a property. Implements required abstract method. </summary>
            /// <param name="propertyName">The name of the property.</param>
            /// <returns>Its value.</returns>
            public string getPropertyValue(string propertyName)
            {
                string value = null;

                // Unknown names give null rather than throwing.
                Property property = getProperty(propertyName);
                if (property != null)
                {
                    value = property.getValue();
                }

                return value;
        }

            /// <summary>Get the <code>Property</code> object corresponding to the given property name.
            ///  Implements required abstract method. </summary>
            /// <param name="propertyName">The name of the property.</param>
            /// <returns>The <code>Property</code> object.</returns>
            public Property getProperty(string propertyName)
            {
                return _map[propertyName] as Property;
            }

            /// <summary>Verify if the requested property is supported. Implements required abstract method. </summary>
            /// <param name="propertyName">The name of the property.</param>
            /// <returns><code>true</code> if this map contains a <code>Property</code> with a value under the given name.</returns>
            public bool hasProperty(string propertyName)
            {
                // A property whose value is null counts as absent, so a cleared flag such as
                // param_out reports false.
                return null != getPropertyValue(propertyName);
            }

            /// <summary>Verify if the requested property has the given value. Implements required abstract method. </summary>
            /// <param name="propertyName">The name of the property.</param>
            /// <param name="propertyValue">The value of the property.</param>
            /// <returns><code>true</code> if and only if the value of the <code>Property</code> object under the given name is
            /// equal with the given <code>propertyValue</code>.</returns>
            public bool hasPropertyValue(string propertyName, string propertyValue)
            {
                bool same = false;
                string existing = getPropertyValue(propertyName);
                if (existing != null)
                {
                    // Ordinal, case-sensitive comparison; a missing property never matches, not
                    // even a null value.
                    same = existing.Equals(propertyValue);
                }
                return same;
            }

            /// <summary>Return all <code>Property</code> objects contained in this map. Implements required abstract method. </summary>
            /// <returns>An enumeration over all <code>Property</code> objects.</returns>
            public PropertyEnumeration properties()
            {
                ArrayList propertyList = new ArrayList();
                IDictionaryEnumerator e = _map.GetEnumerator();
                while (e.MoveNext())
                {
                    propertyList.Add(e.Value as Property);
                }
                return EnumerationConverter.CreatePropertyEnumeration(propertyList);
            }

            /// <summary>Returns all property names defined in this map. Implements required abstract method. </summary>
            /// <returns>A collection of all property names.</returns>
            public ICollection propertyNames()
            {
                // Returns the live key collection of the internal table, not a copy.
                return _map.Keys;
            }

            /// <summary>Returns an enumeration over all <code>Property</code> objects related to the given name.
            ///   Implements required abstract method.</summary>
            /// <param name="propertyName">The property name.</param>
            /// <returns>An enumeration over all <code>Property</code> objects related to the given name.</returns>
            public PropertyEnumeration properties(string propertyName)
            {
                ArrayList propertyList = new ArrayList();
                Property property = getProperty(propertyName);
                if (property != null)
                {
                    propertyList.Add(property);
                }
                return EnumerationConverter.CreatePropertyEnumeration(propertyList);
            }

            /// <summary>Verify if the given property can be set to the specified value. Implements required abstract method. </summary>
            /// <param name="propertyName">The name of the property.</param>
            /// <param name="propertyValue">Desired value.</param>
            /// <returns>By default <code>false</code>.</returns>
            public bool canSetPropertyValue(string propertyName, string propertyValue)
            {
                //property cannot be modified
                return false;
            }

            /// <summary>Set the value of a property. Implements required abstract method. </summary>
            /// <param name="propertyName">The property name.</param>
            /// <param name="propertyValue">The new value.</param>
            /// <returns><code>null</code>.</returns>
            public Property setPropertyValue(string propertyName, string propertyValue)
            {
                // Writes are ignored and report null, matching canSetPropertyValue returning
                // false.
                return null;
            }

            /// <summary>Verify if a property can be added. Implements required abstract method. </summary>
            /// <param name="propertyName">The desired name.</param>
            /// <param name="propertyValue">The desired value.</param>
            /// <returns><code>false</code></returns>
            public bool canAddProperty(string propertyName, string propertyValue)
            {
                //properties cannot be modified
                return false;
            }

            /// <summary>Add a new name-value pair. Implements required abstract method. </summary>
            /// <param name="propertyName">The name of the new property.</param>
            /// <param name="propertyValue">The initial value for the new property.</param>
            /// <returns><code>null</code>.</returns>
            public Property addProperty(string propertyName, string propertyValue)
            {
                return null;
            }

            /// <summary>Verify if a given property is read-only. Implements required abstract method. </summary>
            /// <param name="propertyName">The name of the property.</param>
            /// <returns><code>true</code></returns>
            public bool IsPropertyReadOnly(string propertyName)
            {
                //any of the properties cannot be modified
                return true;
            }
            #endregion PropertyMap implementation
        }
    }
}
