using System;
using System.Collections;

using Elrevia.SCI;

using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Extension.ModelClipboard;
using Elrevia.Together.OpenAPI3.Model.Extension.ModelObjectFilters;
using Elrevia.Together.OpenAPI3.Model.Extension.Performers;

using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Model.Utils.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils.Properties;

using static Elrevia.Together.OpenAPI3.SCI.SciHelperAccess;

namespace Elrevia.Together.ModelPerformers.Basics {
/// <summary>
/// Read-only property that shows one code parameter as the parameters property, with type and name
/// as subproperties.
/// </summary>
internal class ParamsPropertyAdapter : Property {

    private SciParameter m_pSciParameter;

    //--------------------------------------------------------------------
    public ParamsPropertyAdapter(SciParameter parameter) {
        m_pSciParameter = parameter;
    }

    //--------------------------------------------------------------------

    /*********************************************************************/
    // TProperty interface

    /// <summary>
    /// Returns the name of this property.
    /// Careful! The name must match the name of the metamodel
    /// property's declaration, including any special characters.
    /// So a common mistake is to declare the metamodel property
    /// to be 'Folder Name', but the property to be 'FolderName'.
    /// </summary>
    /// <returns></returns>
    public string getName() {
        // The returned name must match the metamodel property's name exactly.
        return PerfConstant.SCI_PARAMETERS;
    }

    /// <summary>
    /// Gets the value of this property. This method expectes that all
    /// property values can be presented as strings.
    /// </summary>
    /// <returns></returns>
    public String getValue() {
        return m_pSciParameter.GetText();
    }

    /// <summary>
    /// Returns whether the value of this property can be modifed or not.
    /// </summary>
    /// <returns></returns>
    public bool isWritable() {
        // Parameters are shown only, so every write path reports false or does nothing.
        return false;
    }

    /// <summary>
    /// Same as canSetValue(String) but without checking for syntax. This method should 
    /// be invoked from setValue.
    /// </summary>
    /// <returns></returns>
    public bool canSetValue(String newValue) {
        return false;
    }

    /// <summary>
    /// Sets the value of the given property. Syntax checking is applied
    /// before setting the new value. If new value will result with a syntax error
    /// the value is not set (<this>, <property>) value is written to log file.
    /// Note that the method do not print any message dialog if the new value is invalid.
    /// An example is the name, which can contain the character \n, whereas the new name
    /// will be invalid. If the new value is an empty string, it is converted to null value.
    /// </summary>
    /// <returns></returns>
    public void setValue(string newValue) {
    }

    /// <summary>
    /// Provides the subproperties of a certain property. If
    /// there are no subproperties than null is returned.
    /// </summary>
    /// <returns></returns>
    public PropertyMap getSubproperties() {
        // A new map is built on each call, so it shows the parameter's current type and name.
        return new PropertyMapImpl(m_pSciParameter);
    }

    /// <summary>
    /// Provides the Element to that this property belongs.
    /// </summary>
    /// <returns></returns>
    public Element getElement() {
        return null;
    }
    //------------------------------------------------------------------------
    class PropertyMapImpl : PropertyMap {
        private Hashtable m_Hash;
    //------------------------------------------------------------------------
        public PropertyMapImpl(SciParameter parameter) {
            m_Hash = new Hashtable();
            // A parameter's type is a SciType, which is always a SciReference.
            Element typeElement = CMUtil.FindModelElement(((SciReference)parameter.Type).ReferencedElement);
            // "-1" stands for a type with no model element.
            String elementID = ( typeElement != null ? typeElement.getUniqueName().getID().ToString() : "-1");
            // Hashtable.Add throws on a duplicate key, so the four property name constants must
            // all differ.
            m_Hash.Add(PerfConstant.SCI_REFTYPE_ID, new PropertyAdapter(PerfConstant.SCI_REFTYPE_ID, elementID, null));
            m_Hash.Add(PerfConstant.SCI_TYPE, new PropertyAdapter(PerfConstant.SCI_TYPE, 
                parameter.Type.GetCanonicalText(), null));
            m_Hash.Add(PerfConstant.SCI_NAME, new PropertyAdapter(PerfConstant.SCI_NAME, parameter.Name, null));

            m_Hash.Add(PerfConstant.SCI_SHORTTYPE, new PropertyAdapter(PerfConstant.SCI_SHORTTYPE,
                parameter.Type.GetText(), null));
        }
    //------------------------------------------------------------------------

    //------------------------------------------------------------------------
        //Return a string for a property.
        public  String getPropertyValue(String propertyName) {
            String result = null;
            Property prop = getProperty(propertyName);
            if (prop != null) {
                result = prop.getValue();
            }
            return result;
        }

        public  Property getProperty(String propertyName) {
            return m_Hash[propertyName] as Property;
        }

        public  bool hasProperty(String propertyName) {
            return m_Hash.ContainsKey(propertyName);
        }

        public  bool hasPropertyValue(String propertyName, String propertyValue) {
            bool result = false;
            String val = getPropertyValue(propertyName);
            if (val != null) {
                result = val.Equals(propertyValue);
            }
            return result;
        }

        //Get properties as MapEnumeration.
        public  PropertyEnumeration properties() {
            System.Collections.ArrayList list = new System.Collections.ArrayList();
            IDictionaryEnumerator iter = m_Hash.GetEnumerator();
            while (iter.MoveNext()) {
                // Hashtable order is not defined, so properties come back in no fixed order.
                list.Add(iter.Value as Property);
            }
            return EnumerationConverter.CreatePropertyEnumeration(list);
        }

        public  PropertyEnumeration properties(String propertyName) {
            ArrayList list = new ArrayList();
            Property prop = getProperty(propertyName);
            if (prop != null) {
                list.Add(prop);
            }
            return EnumerationConverter.CreatePropertyEnumeration(list);
        }

        public  bool canSetPropertyValue(String propertyName, String propertyValue)
        {
            return false;
        }

        public  Property setPropertyValue(String propertyName, String propertyValue)
        {
            return null;
        }

        public  bool canAddProperty(String propertyName, String propertyValue)
        {
            return false;
        }

        public  Property addProperty(String propertyName, String propertyValue)
        {
            return null;
        }

        public bool IsPropertyReadOnly(String propertyName)
        {
            return true;
        }
    } // end of class

}//end of class
}//Now end of namespace.
