/*
 * Reads and writes a named design property of a namespace, keeping it on the design-model element
 * of the namespace's default class diagram. Both paths first require the code element to be a
 * namespace. They then find the model entity, its default class diagram, and the design element
 * with that diagram's ID. When the diagram or design element is missing, reads give an empty
 * string and writes change nothing.
 */
using Elrevia.SCI;
using Elrevia.Together.DesignModel.DSModel;
using Elrevia.Together.ModelBasics.DesignPerformers;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils.Properties;
using Elrevia.Together.ModelPerformers.Basics;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Model.Utils.Enums;
using Elrevia.Together.OpenAPI3.SCI;
using System;

namespace Elrevia.Together.ModelPerformers.Properties {
    /// <summary>
    /// Provides a way to get and set Design properties of a namespace, 
    /// obtaining these from the associated Diagram.
    /// </summary>
    public class NamespaceDesignPropertyPerformer : PropertyPerformer
    {
        #region constructor
        public NamespaceDesignPropertyPerformer(String propName)
            : base(propName) {}
        #endregion constructor

        #region methods
        protected override String GetValue(Element element, String propName)
        {
            String name = null;
            SciNamespace sNs = SciUtils.FindCodeElement(element) as SciNamespace;
            if (sNs != null)
                name = GetPropertyValue(element, propName);
            return name;
        }

        /// <summary>
        /// Setting is allowed when there is no template, or when the template carries no SciElement
        /// object property.
        /// </summary>
        protected override Boolean CanSetValue(Element element, String propName, String propValue, Element template)
        {
            // can set properties of an element created through a diagram.
            return template == null  ||  template.getObjectPropertyValue("SciElement") == null;
        }

        protected override Property SetValue(Element element, String propName, String propValue, Element template)
        {
            Boolean result = false;
            SciNamespace sNs = SciUtils.FindCodeElement(element) as SciNamespace;
            // newValue is trimmed for the returned adapter, while the design element receives
            // propValue as given.
            String newValue = propValue == null ? null : propValue.Trim();

            if (sNs != null)
            {
                try
                {
                    // Any exception leaves result false, so the method returns null without
                    // logging.
                    result = SetPropertyValue(element, propName, propValue);
                }
                catch (Exception)
                {
                }
            }
            if (!result)
                return null;
            return new PropertyAdapter(propName, newValue, element);
        }
        #endregion methods

        #region helpers
        private IDSElement GetDSModelElement(Element elem)
        {
            Entity ent = ModelSearchHelper.GetEntity(elem);
            ReferenceCollection outRefCol = ModelSearchHelper.FindDefaultClassDiagram(ent);

            if (outRefCol == null)
                return null;

            // Design elements are looked up by the ID of the diagram's unique name.
            IDSElement theElem = DesignModelAccess.Model.FindById(outRefCol.getUniqueName().getID());
            return theElem;
        }

        private String GetPropertyValue(Element elem, String propName)
        {
            String propValue = "";
            IDSElement pElem = GetDSModelElement(elem);
            if (pElem != null)
            {
                propValue = pElem.getProperty(propName);
            }
            return propValue;
        }

        /// <summary>
        /// Returns true even when no design element is found, so SetValue then returns an adapter.
        /// </summary>
        private Boolean SetPropertyValue(Element elem, String propName, String propVal)
        {
            IDSElement pElem = GetDSModelElement(elem);
            if (pElem != null)
            {
                pElem.setProperty(propName, propVal);
            }
            return true;
        }

        /// <summary>
        /// Returns the first child reference collection whose $defaultDiagram value equals
        /// Boolean.TrueString, or null if there is none.
        /// </summary>
        private Entity getDefaultClassDiagram(Element elem)
        {
            Entity ent = ModelSearchHelper.GetEntity(elem);
            ReferenceCollectionEnumeration rces = ent.childReferenceCollections();
            while (rces.hasMoreElements())
            {
                ReferenceCollection classDiagram = rces.next();
                if (System.Boolean.TrueString
                        == classDiagram.getPropertyValue("$defaultDiagram"))
                {
                    return classDiagram;
                }
            }
            return null;
        }
        #endregion helpers
    }
}
