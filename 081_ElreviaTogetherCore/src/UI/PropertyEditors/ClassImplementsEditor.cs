/*
 * Lets the user edit a comma-separated list of fully qualified class and interface names through a
 * multi-select dialog. Execute reads the property's current text, and GetElements resolves each
 * name to a model element to preselect. The dialog labels candidates through NameProvider and
 * filters them through AcceptFilter. When the user confirms, ConvertToString joins the chosen
 * elements' fully qualified names into one comma-separated string, which becomes the new property
 * value; a null result means the value is left unchanged.
 */
using System;
using System.Windows.Forms;
using System.Text;

using Elrevia.Together.OpenAPI3.Utils;
using Elrevia.Together.OpenAPI3.Resources;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils.Enums;

using Elrevia.Together.Core.Selection;
using Elrevia.Together.Core.Util;

namespace Elrevia.Together.Core.UI.PropertyEditors
{
    /// <summary>
    /// Subclasses keep this whole flow and change only the dialog title and help topic, through the
    /// two-argument constructor.
    /// </summary>
    internal class ClassImplementsEditor : IPropertyEditor
    {
        /// <summary>
        /// Already resolved to display text in the constructor, not kept as a resource key.
        /// </summary>
        private string m_sTitle;
        private string m_sHelpKeyWord;

        /// <summary>
        /// Supplies the title resource key and help topic of the implements dialog.
        /// </summary>
        public ClassImplementsEditor() : this("property.editor.implementsdlg.title", "Help.Topic.ClassImplementsDialog")
        {
        }

        public ClassImplementsEditor(string sTitleKey, string helpKeyWord)
        {
            // The title is looked up once, so every dialog this instance opens shows the text as
            // it was resolved when the editor was built.
            m_sTitle = ResourcesAccess.ResManager.CoreResourceProvider().GetString(sTitleKey);
            m_sHelpKeyWord = helpKeyWord;
        }

        /// <summary>
        /// Returns null when the property has no data or the dialog is not confirmed. Confirming
        /// with nothing selected returns an empty string, which callers get as a value distinct
        /// from null.
        /// </summary>
        public string Execute(int nPropId, IObjectPropertiesGate objPropGate)
        {
            string sRetVal = null;

            IPropertyData oldPropData = objPropGate.getPropertyData(nPropId);
            if (oldPropData != null)
            {
                string sVal = oldPropData.getValue();
                ElementMultiChooser mcForm = new ElementMultiChooser(m_sTitle,
                    GetElements(sVal, objPropGate.getID()), 
                    new AcceptFilter(nPropId, objPropGate), new NameProvider(), m_sHelpKeyWord);
                if (DialogResult.OK == mcForm.ShowDialog())
                {
                    sRetVal = ConvertToString(mcForm.GetSelectedElements());
                }
            }
            return sRetVal;
        }

        protected ElementEnumeration GetElements(string sVal, int elementId)
        {
            System.Collections.ArrayList colElems = new System.Collections.ArrayList();

            // A null, empty or whitespace-only value gives an empty enumeration, so the dialog
            // opens with nothing preselected.
            if (sVal != null && sVal.Trim().Length > 0) 
            {
                // Example: "a.B, c.D" splits into "a.B" and " c.D"; the Trim below removes the
                // leading space before the lookup.
                string[] sUMLNames = sVal.Split(new char[] {','});
                string sUMLName;
                Element element;

                foreach(string sUMLNameLoc in sUMLNames)
                {
                    sUMLName = sUMLNameLoc.Trim();
                    // Each name is resolved relative to the edited element's ID. A name that
                    // resolves to nothing is dropped, so it is not preselected.
                    element = FQNameUtils.FindClassByFQName(sUMLName, elementId);

                    if (element != null)
                    {
                        colElems.Add(element);
                    }
                }
            }

            return EnumerationConverter.CreateElementEnumeration(colElems);
        }

        protected string ConvertToString(ElementEnumeration elements)
        {
            StringBuilder strBldUMLNames = new StringBuilder();

            if (elements != null)
            {
                while (elements.hasMoreElements())
                {
                    Element element = elements.next() as Element;

                    // Each name is followed by a comma, and the last comma is removed afterwards.
                    // Example: elements a.B and c.D give "a.B,c.D", with no spaces, whatever
                    // spacing the old value had.
                    strBldUMLNames.Append(FQNameUtils.GetElementFQN(element));
                    strBldUMLNames.Append(',');
                }

                // Keeps Remove from running on an empty builder when the enumeration had no
                // elements.
                if (strBldUMLNames.Length > 0)
                {
                    strBldUMLNames.Remove(strBldUMLNames.Length - 1, 1);
                }
            }
            return strBldUMLNames.ToString();
        }


        /// <summary>
        /// Gives the dialog the same fully qualified names that ConvertToString writes, so what is
        /// shown matches what gets stored.
        /// </summary>
        protected class NameProvider : INameProvider
        {
            public string GetElementFQName(Element element)
            {
                return FQNameUtils.GetElementFQN(element);
            }
        }


        /// <summary>
        /// Holds the property ID and the gate, so each check is made against the property and
        /// element being edited.
        /// </summary>
        protected class AcceptFilter : IAcceptFilter
        {
            private int m_nPropId;
            private IObjectPropertiesGate m_objPropGate;

            public AcceptFilter(int nPropId, IObjectPropertiesGate objPropGate)
            {
                m_nPropId = nPropId;
                m_objPropGate = objPropGate;
            }

            /// <summary>
            /// Accepts an element only if its metaclass is Interface or Class and the edited
            /// element, found by the gate's ID, reports that it can take this element's fully
            /// qualified name as the value of the property's model name. Returns false for null,
            /// for any other metaclass, and when no header bag or header exists for the gate's
            /// dispatch code and property ID.
            /// </summary>
            public bool CanAccept(Element element)
            {
                bool bRetVal = false;

                if (element != null)
                {
                    string umlMetaclass = element.getUniqueName().getMetaclass();

                    // Check if the element is a class or interface
                    if ("Interface".Equals(umlMetaclass) || "Class".Equals(umlMetaclass))
                    {
                        // Check validity of property value
                        string elementFQN = FQNameUtils.GetElementFQN(element);
                        Element selectedElement = ModelAccess.getInstance().findElement(m_objPropGate.getID());
                        // The header bag maps the property ID to the model-level property name
                        // that canSetPropertyValue expects.
                        PropertyHeaderBag headerBag = PropertyPacker.getInstance().getHeaderBag(m_objPropGate.getDispatchCode());
                        
                        if (headerBag != null)
                        {
                            PropertyHeader header = headerBag.getHeader(m_nPropId);
                            
                            if (header != null)
                            {
                                bRetVal = selectedElement.canSetPropertyValue(header.ModelName, elementFQN);
                            }    
                        }
                    }
                }
                return bRetVal;
            }
        }
    }
}
