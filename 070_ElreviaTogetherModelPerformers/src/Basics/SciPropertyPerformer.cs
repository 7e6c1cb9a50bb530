/*
 * Abstract base for property performers backed by code elements. Its own get and set return null
 * and false, so real values come from subclass overrides. It adds properties as doc comment tags
 * on the code element found through CMUtil, refuses additions to read-only code elements, and
 * lists every tag with a given name as a property enumeration. IsReadOnly treats library elements
 * as read-only for the subclasses' ReadOnly property.
 */
using System;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.SCI;
using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.OpenAPI3.Model.Utils.Properties;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils.Enums;

namespace Elrevia.Together.ModelPerformers.Basics
{
    public abstract class SciPropertyPerformer : BasicPropertyPerformer
    {
        public SciPropertyPerformer() : base()
        {
        }

        #region Override methods from BasicPropertyPerformer

        protected override String DoGetValue(Element objElement, String sPropertyName)
        {
            String value = null;
            return value;
        }

        protected override bool DoSetValue(String sPropName, String sPropValue, Element objElement)
        {
            bool bRetVal = false;
            return bRetVal;
        }

        protected override bool DoCanAddProperty(Element element)
        {
            bool bRetVal = false;
            SciElement codeElement = CMUtil.FindCodeElement(element);
            try
            {
                // A missing code element throws here; the exception is swallowed and the addition
                // is refused.
                bRetVal = !codeElement.ReadOnly;
            }
            catch (Exception)
            {
            }
            return bRetVal;
        }

        protected override Property DoAddProperty(Element element, String propertyName, String propertyValue)
        {
            Property property = null;
            SciElement codeElement = CMUtil.FindCodeElement(element);
            if (codeElement != null && SciUtils.AddDocCommentProperty(codeElement, propertyName, propertyValue)) 
            {
                property = new Elrevia.Together.OpenAPI3.Model.Utils.Properties.PropertyAdapter(propertyName, propertyValue, element);
            }
            return property;
        }

        protected override PropertyEnumeration DoProperties(Element objElement, string sPropertyName)
        {
            // A null or empty name falls back to the base listing.
            if (sPropertyName == null || String.Empty.Equals(sPropertyName))
            {
                return base.DoProperties(objElement, sPropertyName);
            }
            System.Collections.ArrayList tList = new System.Collections.ArrayList();
            PropertyEnumeration enumProp = null;
            SciElement codeElement = CMUtil.FindCodeElement(objElement);
            try
            {
                if (codeElement != null)
                {
                    SciTagList tags = codeElement.TagList;
                    if (tags != null)
                    {
                        // Each tag with the requested name becomes one adapter, so duplicate tags
                        // give duplicate properties in the order Tags returns them.
                        foreach (SciTag tag in tags.Tags(sPropertyName))
                        {
                            tList.Add(new PropertyAdapter(sPropertyName, tag.Value, objElement));
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // Because the enumeration is built in finally, a failure while reading tags still
                // returns whatever was collected, possibly nothing.
                enumProp = EnumerationConverter.CreatePropertyEnumeration(tList);
            }
            return enumProp;
        }

        protected bool IsReadOnly(Element objElement)
        {
            return CMUtil.IsLibraryElement(objElement);
        }

	#endregion

    }
}
