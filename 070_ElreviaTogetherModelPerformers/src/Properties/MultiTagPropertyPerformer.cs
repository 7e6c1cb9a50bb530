/*
 * Exposes the doc-comment tags of a code element as properties with free names. Reads look a tag
 * up ignoring case, writes and additions change the tags, and enumeration wraps each matching tag
 * in an adapter. Setting and adding are allowed only while the code element is not read-only.
 * Every method here logs its exceptions and answers with null, false or whatever was collected
 * instead of throwing.
 */
using Elrevia.SCI;
using Elrevia.Together.InternalAPI.Diagnostics;
using Elrevia.Together.ModelPerformers.Basics;
using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Model.Utils.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils.Properties;
using Elrevia.Together.OpenAPI3.SCI;
using System;
using System.Collections;

namespace Elrevia.Together.ModelPerformers.Properties {

    /// <summary>
    /// Provides access to properties containing the value of a tag.
    /// </summary>
    public class MultiTagPropertyPerformer : SciPropertyPerformer
    {
        #region methods
        /// <summary>
        /// Returns null when no code element is found or the lookup throws; otherwise it returns
        /// what the case-insensitive lookup gives.
        /// </summary>
        protected override String GetValue(Element element, String propName)
        {
            String theProp = null;
            SciElement cElem = SciUtils.FindCodeElement(element) as SciElement;
            if (cElem != null)
            {
                try
                {
                    theProp = SciUtils.GetDocCommentPropertyIgnoreCase(cElem, propName);
                }
                catch (Exception ex)
                {
                    GlobalLog.Instance.TraceException("ModelPerformers", this, ex);
                }
            }
            return theProp;
        }

        /// <summary>
        /// Writable only when a code element is found for the element and template and it is not
        /// read-only. An exception while reading ReadOnly counts as not writable.
        /// </summary>
        protected override Boolean CanSetValue(Element element, String propName, String propValue, Element template)
        {
            Boolean theResult = false;
            SciElement cElem = SciUtils.FindCodeElement(element, template) as SciElement;
            if (cElem != null)
            {
                try
                {
                    theResult = !cElem.ReadOnly;
                }
                catch (Exception ex)
                {
                    GlobalLog.Instance.TraceException("ModelPerformers", this, ex);
                }
            }
            return theResult;
        }

        protected override Property SetValue(Element element, String propName, String propValue, Element template)
        {
            Boolean theResult = false;
            // The value is trimmed before storing, and the returned adapter carries the trimmed
            // text.
            String newValue = propValue == null ? null : propValue.Trim();

            SciElement cElem = SciUtils.FindCodeElement(element, template) as SciElement;
            if (cElem != null)
            {
                try
                {
                    theResult = SciUtils.SetDocCommentProperty(cElem, propName, newValue);
                }
                catch (Exception ex)
                {
                    GlobalLog.Instance.TraceException("ModelPerformers", this, ex);
                }
            }
            // Null signals that no code element was found, the store reported failure, or it
            // threw.
            if (!theResult)
                return null;
            return new PropertyAdapter(propName, newValue, element);
        }

        /// <summary>
        /// Follows the same read-only rule as CanSetValue, but the code element is found without a
        /// template.
        /// </summary>
        protected override Boolean CanAddProperty(Element element, String propName, String propValue)
        {
            Boolean theResult = false;
            SciElement cElem = SciUtils.FindCodeElement(element) as SciElement;
            if (cElem != null)
            {
                try
                {
                    theResult = !cElem.ReadOnly;
                }
                catch (Exception ex)
                {
                    GlobalLog.Instance.TraceException("ModelPerformers", this, ex);
                }
            }
            return theResult;
        }

        protected override Property AddProperty(Element element, String propertyName, String propertyValue)
        {
            Property result = null;
            SciElement cElem = SciUtils.FindCodeElement(element) as SciElement;
            if (cElem != null)
            {
                try
                {
                    // The new tag gets the value exactly as passed, untrimmed, unlike SetValue,
                    // and the adapter wraps the tag object itself.
                    SciTag newTag = SciUtils.CreateSciTag(cElem, propertyName);
                    newTag.Value = propertyValue;
                    result = new SciTagPropertyAdapter(newTag, element);
                }
                catch (Exception ex)
                {
                    GlobalLog.Instance.TraceException("ModelPerformers", this, ex);
                }
            }
            return result;
        }

        /// <summary>
        /// A null propName lists every tag. A given name lists only its tags, after the name is
        /// passed through ReplaceNonXmlChars.
        /// </summary>
        protected override PropertyEnumeration Properties(Element element, String propName)
        {
            ArrayList theUins = new ArrayList();
            PropertyEnumeration result = EmptyEnumeration.getPropertyEnumeration();
            SciElement cElem = SciUtils.FindCodeElement(element) as SciElement;

            try
            {
                if (cElem != null)
                {
                    SciTagList tagList = cElem.TagList;
                    if (tagList != null)
                    {
                        IEnumerator tagIterator;
                        if (propName == null)
                            tagIterator = tagList.Tags().GetEnumerator();
                        else
                            tagIterator = tagList.Tags(SciUtils.ReplaceNonXmlChars(propName)).GetEnumerator();
                        while (tagIterator.MoveNext())
                        {
                            SciTag currentTag = (SciTag)tagIterator.Current;
                            theUins.Add(new SciTagPropertyAdapter(currentTag, element));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                GlobalLog.Instance.TraceException("ModelPerformers", this, ex);
            }
            finally
            {
                // Built in finally, so an exception part-way through still returns the adapters
                // gathered so far, or an empty enumeration when none were found.
                result = EnumerationConverter.CreatePropertyEnumeration(theUins);
            }
            return result;
        }
        #endregion

        #region overrides
        /// <summary>
        /// Advertises no fixed names, since the names come from whatever tags the element has.
        /// </summary>
        protected override ICollection PropertyNames(Element element)
        {
            return BasicPropertyPerformer.EMPTY_STRING_COLLECTION;
        }
        #endregion
    }
}
