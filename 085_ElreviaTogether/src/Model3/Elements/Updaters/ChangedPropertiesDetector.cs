/*
 * Reports whether an element's collected property values differ from its loaded ones; the
 * synchronizer uses it for change detection. Process copies both property enumerations into
 * name-to-value tables, and Detect compares them, stopping at the first difference.
 */
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;

namespace Elrevia.Together.Model3.Elements.Updaters 
{
    //! Utility class used to detect if element changed
    internal class ChangedPropertiesDetector
    {
        private ElementImpl m_objClient = null;
        /// <summary>
        /// Holds the values from loadedProperties, while m_htbLoadedProperties holds the values
        /// from getCollectedProperties.
        /// </summary>
        private System.Collections.Hashtable m_htbPersistProperties = new System.Collections.Hashtable();
        private System.Collections.Hashtable m_htbLoadedProperties = new System.Collections.Hashtable();

        public ChangedPropertiesDetector(Element objClient)
        {
            m_objClient = objClient as ElementImpl;
        }

        public bool Process()
        {
            bool retval = false;
            if (m_objClient != null)
            {
                FillProperties(m_objClient.loadedProperties(), m_htbPersistProperties);
                FillProperties(m_objClient.getCollectedProperties(), m_htbLoadedProperties);
                retval = Detect();
            }
            return retval;
        }

        private void FillProperties(PropertyEnumeration objEnum, System.Collections.Hashtable htbOut)
        {
            while (objEnum.hasMoreElements())
            {
                Property property = objEnum.next();
                // A repeated property name keeps its last value.
                htbOut[property.getName()] = property.getValue();
            }
        }

        /// <summary>
        /// Walks only the collected values, so a property present only on the loaded side is not a
        /// change, and non-string or null collected values are skipped. Example: collected Name=B
        /// against loaded Name=A gives true, and so does collected Doc=x with no loaded Doc.
        /// </summary>
        private bool Detect()
        {
            bool retval = false;
            System.Collections.IDictionaryEnumerator htbEnum = m_htbLoadedProperties.GetEnumerator();
            while (htbEnum.MoveNext())
            {
                string key = htbEnum.Key as string;
                string sNewValue = htbEnum.Value as string;
                if (sNewValue != null)
                {
                    string sPersistValue = m_htbPersistProperties[key] as string;
                    if (sPersistValue != null)
                    {
                        retval = !sNewValue.Equals(sPersistValue);
                    }
                    else //property absent
                    {
                        retval = true;
                    }
                }
                if (retval)
                    break;
            }
            return retval;
        }
    }
}
