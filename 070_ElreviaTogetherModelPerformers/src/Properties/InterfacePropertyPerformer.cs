/*
 * Reads, validates and writes the properties of a model interface by resolving the model element
 * to its code class. A few names are answered here: namespace, package, extends, and generic
 * parameter or constraint text. Every other name goes to the classifier base performer. Writes of
 * $ExtendsText take two steps: CanSetValue checks that each listed name resolves to a class the
 * interface may generalize, and SetValue then hands the names to the generalization-link update.
 * Properties merges the base enumeration with locally gathered extends, generic parameter, file
 * and attribute-section entries, and PropertyNames joins the fixed name list with the element's
 * tag names.
 */
using Elrevia.SCI;
using Elrevia.Together.InternalAPI.Diagnostics;
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.ModelPerformers.Basics;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Model.Utils.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils.Properties;
using Elrevia.Together.OpenAPI3.SCI;
using System;
using System.Collections;

namespace Elrevia.Together.ModelPerformers.Properties
{
    /// <summary>
    /// Provides access to the properties of a model interface.
    /// </summary>
    public class InterfacePropertyPerformer : ClassifierBasePropertyPerformer
    {
        #region constructor
        /// <summary>
        /// Fills the static name list once for the type. PropertyNames copies it into a set
        /// together with the element's tag names, so a name listed here that is also a tag appears
        /// only once.
        /// </summary>
        static InterfacePropertyPerformer()
        {
            bo = new ArrayList();
            bo.Add("$name");
            bo.Add("@docComment");
            bo.Add("$file");
            bo.Add("$Namespace");
            bo.Add("$ExtendsText");
            bo.Add("@visibility");
            bo.Add("@stereotype");
            bo.Add("Alias");
            bo.Add("@author");
            bo.Add("@Version");
            bo.Add("@Since");
            bo.Add("@persistent");
            bo.Add("$Package");
            bo.Add("$Body");
            bo.Add("$Extends");
            bo.Add("$ReadOnly");
            bo.Add("$attributesectionText");
            bo.Add("$generic_parameters_text");
            bo.Add("$generic_constraints_text");
            bo.Add("$generic_parameters");
        }
        #endregion

        #region methods
        /// <summary>
        /// Returns null when the element has no code class behind it. Any exception in the branches
        /// below is logged and also ends in null.
        /// </summary>
        protected override String GetValue(Element element, String propName)
        {
            String theProp = null;
            SciClass cElem = SciUtils.FindCodeElement(element) as SciClass;
            if (cElem != null)
            {
                try
                {
                    if (propName == "$Namespace")
                        theProp = cElem.Namespace;
                    else if (propName == "$ExtendsText")
                        theProp = SciUtils.ParseInheritenceList(cElem.ExtendsList.Inheritences);
                    else if (propName == "$Package")
                        theProp = cElem.ContainingNamespace.QualifiedName;
                    else if (propName == "$Extends")
                    {
                        // Only the first entry of the extends list is used here, while Properties
                        // reports every entry. With an empty list theProp stays null.
                        IEnumerator iter = cElem.ExtendsList.Inheritences.GetEnumerator();
                        if (iter.MoveNext())
                        {
                            SciInheritance inhrt = iter.Current as SciInheritance;
                            SciClass extSci = inhrt.ReferencedElement as SciClass;
                            // An instantiated generic base is replaced by its template, so the
                            // model node of the template, not of the instantiation, is looked up.
                            if (extSci is SciTemplateInstantiation)
                                extSci = ((SciTemplateInstantiation)extSci).InstantiatedTemplate as SciClass;
                            if (extSci != null)
                            {
                                Element inhrtEnt = (Element)SciHelperAccess.SciHelper.FindModelNode(extSci);
                                // The value is the ID of the base's unique name, not its name
                                // text. A base with no model node leaves theProp null.
                                if (inhrtEnt != null)
                                    theProp = inhrtEnt.getUniqueName().getID().ToString();
                            }
                        }
                    }
                    else if (propName == "$generic_parameters_text")
                    {
                        // If the class is not a SciTemplate the cast throws, and the catch below
                        // turns that into a logged null result.
                        theProp = retrieveTemplateParametersText((SciTemplate)cElem);
                    }
                    else if (propName == "$generic_constraints_text")
                    {
                        theProp = retrieveTemplateConstraintsText((SciTemplate)cElem);
                    }
                    else
                        theProp = base.GetValue(element, propName);
                }
                catch (Exception ex)
                {
                    GlobalLog.Instance.TraceException("ModelPerformers", this, ex);
                }
            }
            return theProp;
        }

        /// <summary>
        /// Never returns false. A failed check becomes a VetoException carrying GetErrorMessage's
        /// text, so callers learn the reason. Only $ExtendsText is checked here; all other names
        /// are judged by the base.
        /// </summary>
        protected override Boolean CanSetValue(Element element, String propName, String propValue, Element template)
        {
            Boolean ok = false;
            SciClass cElem = SciUtils.FindCodeElement(element, template) as SciClass;
            try
            {
                if (propName==("$ExtendsText"))
                {
                    // For example, "IA, IB" passes only when both trimmed names resolve to classes
                    // the interface may generalize.
                    ok = ModifyInheritanceProperties(cElem, propValue);
                }
                else
                    ok = base.CanSetValue(element, propName, propValue, template);
            }
            catch (VetoException vx)
            {
                // A veto from the base check is passed on instead of being turned into a logged
                // false.
                throw vx;
            }
            catch (Exception ex)
            {
                // Any other error counts as a refusal, so it also ends in the veto below.
                ok = false;
                GlobalLog.Instance.TraceException("ModelPerformers", this, ex);
            }
            if (!ok)
            {
                throw new VetoException(GetErrorMessage(element, propName, propValue));
            }
            return ok;
        }

        /// <summary>
        /// Stores the trimmed value and returns the resulting property, or null when storing
        /// failed. A veto from the base is rethrown.
        /// </summary>
        protected override Property SetValue(Element element, String propName, String propValue, Element template)
        {
            Boolean ok = true;
            Boolean bBaseCallDone = false;
            Property newProperty = null;
            String newValue = propValue == null ? null : propValue.Trim();

            SciClass cElem = SciUtils.FindCodeElement(element, template) as SciClass;
            try
            {
                switch (propName)
                {
                    case "$ExtendsText":
                        // A false result here, from a missing code class or model entity or a
                        // failed link update, makes the method return null.
                        ok = SaveInheritanceProperties(cElem, newValue);
                        break;
                    // Generic parameter and constraint text are written straight into the
                    // template. A failed cast lands in the catch and yields null.
                    case "$generic_parameters_text":
                        ((SciTemplate)cElem).TemplateParameterList.Text = newValue;
                        ok = true;
                        break;
                    case "$generic_constraints_text":
                        ((SciTemplate)cElem).Constraints.Text = newValue;
                        ok = true;
                        break;
                    default:
                        // base-class performers must validate the modification!
                        newProperty = base.SetValue(element, propName, newValue, template);
                        ok = true;
                        // Marks that the base produced its own property object, which is returned
                        // as it is, even when null, instead of a new adapter.
                        bBaseCallDone = true;
                        break;
                }
            }
            catch (VetoException vx)
            {
                throw vx;
            }
            catch (Exception ex)
            {
                // A failed store returns no adapter.
                ok = false;
                GlobalLog.Instance.TraceException("ModelPerformers", this, ex);
            }
            if (!ok)
                return null;
            if (bBaseCallDone)
                return newProperty;
            else
                return new PropertyAdapter(propName, newValue, element);
        }

        /// <summary>
        /// Always merges the base enumeration with the local list. A failure while collecting local
        /// entries therefore still yields the base properties plus whatever was gathered before the
        /// exception. A null propName asks for every kind; a given name limits collection to that
        /// kind.
        /// </summary>
        protected override PropertyEnumeration Properties(Element element, String propName)
        {
            PropertyEnumeration pe = base.Properties(element, propName);
            SciClass cElem = SciUtils.FindCodeElement(element) as SciClass;
            ArrayList propList = new ArrayList();
            try
            {
                if (propName == null || propName=="$Extends")
                {
                    // Unlike GetValue, every extends entry is reported, each as a separate
                    // $Extends property holding the base's model ID. Entries without a class or a
                    // model node are skipped.
                    IEnumerator iter = cElem.ExtendsList.Inheritences.GetEnumerator();
                    SciClass extSci;
                    while (iter.MoveNext())
                    {
                        extSci = (iter.Current as SciInheritance).ReferencedElement as SciClass;
                        if (extSci is SciTemplateInstantiation)
                            extSci = ((SciTemplateInstantiation)extSci).InstantiatedTemplate as SciClass;
                        if(extSci == null)
                            continue;
                        Element inhrtEnt = (Element)SciHelperAccess.SciHelper.FindModelNode(extSci);
                        if (inhrtEnt != null)
                            propList.Add(new PropertyAdapter("$Extends", inhrtEnt.getUniqueName().getID() + "", null));
                    }
                }
                // The template check guards the cast, so a class that is not a SciTemplate
                // contributes no generic parameters.
                if ((propName == null || propName == "$generic_parameters") && cElem is SciTemplate)
                    retrieveGenericParameters((SciTemplate)cElem, propList);

                if (propName == null || propName=="$file")
                {
                    retrieveFiles(cElem, propList);
                }
                if (propName == null || propName=="$attributesection")
                {
                    // Each attribute string becomes its own $attributesection entry, and a null
                    // collection adds nothing.
                    System.Collections.Specialized.StringCollection sc = SciUtils.GetAttributes(cElem);
                    if (sc != null)
                    {
                        foreach (String s in sc)
                        {
                            propList.Add(new PropertyAdapter("$attributesection", s, element));
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                GlobalLog.Instance.TraceException("ModelPerformers", this, ex);
            }
            return PropertyEnumerationMerger.createMerged(new PropertyEnumeration[] { pe, EnumerationConverter.CreatePropertyEnumeration(propList) });
        }
        #endregion

        #region extension methods
        /// <summary>
        /// Adds or removes inheritance relations to update the extends property 
        /// of a SCI class or interface.
        /// </summary>
        /// <param name="theSci">the sci of the class or interface</param>
        /// <param name="propValue">the new value of the property</param>
        /// <returns><code>true</code> if the property could be set successfully, <code>false</code> otherwise</returns>
        private Boolean SaveInheritanceProperties(SciClass theSci, String propValue)
        {
            Boolean ok = true;
            if (theSci == null)
                return false;
            // The update works on the model entity of the class, so a class without one fails at
            // once.
            Entity entity = SciHelperAccess.SciHelper.FindModelNode(theSci) as Entity;
            if (entity == null)
                return false;
            // An empty or blank value gives a null array, which hands UpdateMembers no names at
            // all. Names are split on commas without trimming here.
            String[] extArray = propValue != null && propValue.Trim().Length > 0 ? propValue.Split(',') : null;
            // Passes the names with the link kind "Generalization Link". Its boolean result
            // becomes the method's result and decides whether SetValue returns a property.
            ok = SciUtils.UpdateMembers(entity, extArray, "Generalization Link");
            return ok;
        }

        /// <summary>
        /// Checks an extends list before it is stored. It returns true for an empty or blank value,
        /// and false when the class or its model entity is missing. Otherwise it returns true only
        /// if every comma-separated, trimmed name resolves to a class relative to theSci and passes
        /// IsInterfaceGeneralizee. The loop stops at the first failure.
        /// </summary>
        private Boolean ModifyInheritanceProperties(SciClass theSci, String propValue)
        {
            Boolean ok = false;
            if (theSci != null)
            {
                Entity entity = SciHelperAccess.SciHelper.FindModelNode(theSci) as Entity;
                if (entity != null)
                {
                    if (propValue == null || propValue.Trim().Length == 0)
                        ok = true;
                    else
                    {
                        String[] extArray = propValue.Split(',');
                        ok = true;
                        for (int i = 0; i < extArray.Length; i++)
                        {
                            // Trimming here lets "IA, IB" yield "IB" rather than " IB", whereas
                            // SaveInheritanceProperties splits without trimming.
                            String item = extArray[i].Trim();

                            SciClass newInheritance
                                = SciUtils.FindSciClass(item, theSci);
                            if (newInheritance == null)
                            {
                                ok = false;
                                break;
                            }
                            ok = SciUtils.IsInterfaceGeneralizee(theSci, newInheritance);
                            if (!ok)
                            {
                                break;
                            }
                        }
                    }
                }
            }

            return ok;
        }
        #endregion

        #region overrides base ModelPerformers
        /// <summary>
        /// Builds a new set on each call, so callers can change it without touching the static
        /// list.
        /// </summary>
        protected override ICollection PropertyNames(Element element)
        {
            Hashset result = new Hashset();
            result.AddRange(bo);
            result.AddRange(getTagPropertyNames(element));
            return result;
        }
        #endregion

        #region fields

        // beginorder hash
        private static IList bo;
        #endregion
    }
}
