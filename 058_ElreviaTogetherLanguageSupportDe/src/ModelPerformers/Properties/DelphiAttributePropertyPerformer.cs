/*
 * Reads and writes the properties of a Delphi field element. It adds Delphi's "threadvar" flag and
 * lets "$InitialValue" also set the const flag; every other property goes to the base attribute
 * performer. Both methods first locate the underlying SciField for the model element. They trace
 * unexpected exceptions rather than raise them, so such failures show up as a null result.
 */
using System;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Model.Extension.Cache;

using Elrevia.Together.ModelPerformers.Properties;

using Elrevia.Together.ModelPerformers.Basics;

using Elrevia.SCI;
using Elrevia.Together.OpenAPI3.Model.Utils.Properties;
using Elrevia.Together.InternalAPI.Diagnostics;
using Elrevia.Together.InternalAPI.Util;

namespace Elrevia.Together.LanguageSupport.Delphi.ModelPerformers.Properties
{
    public class DelphiAttributePropertyPerformer : AttributePropertyPerformer
    {
        /// <summary>
        /// Shared by all instances and filled again by each constructor call; the hash set keeps
        /// each name only once.
        /// </summary>
        private static Elrevia.Together.InternalAPI.Util.Hashset supportedPropsList = new Elrevia.Together.InternalAPI.Util.Hashset();
        public DelphiAttributePropertyPerformer()
            : base()
        {
            supportedPropsList.Add("$Const");
            supportedPropsList.Add("@docComment");
            supportedPropsList.Add("$name");
            supportedPropsList.Add("$ReadOnlyModifier");
            supportedPropsList.Add("@Static");
            supportedPropsList.Add("@New");
            supportedPropsList.Add("$typeName");
            supportedPropsList.Add("$shortType");
            supportedPropsList.Add("@visibility");
            supportedPropsList.Add("$InitialValue");
            supportedPropsList.Add("Alias");
            supportedPropsList.Add("@stereotype");
            supportedPropsList.Add("@Associates");
            supportedPropsList.Add("$TypeRefElement");
            supportedPropsList.Add("$Body");
            supportedPropsList.Add("$ReadOnly");
            supportedPropsList.Add("$language");
            supportedPropsList.Add("$volatile");
            supportedPropsList.Add("$attributesection");
            supportedPropsList.Add("@Since");
            supportedPropsList.Add("threadvar");
        }

        protected override string GetValue(Element element, string propName)
        {
            string string_result = null;

            // If the code element is not a SciField, field is null and the "threadvar" lookup
            // throws; the exception is traced and null is returned.
            SciField field = SciUtils.FindCodeElement(element) as SciField;

            try
            {
                switch (propName)
                {
                    case "threadvar":
                        // Returns the text form of the field's ThreadVar flag.
                        string_result =
                            field.SciProperties[SciProperty.ThreadVar].ToString();
                        break;

                    default:
                        string_result = base.GetValue(element, propName);
                        break;
                }
            }
            catch (Exception anException)
            {
                DebugMonitor.TraceException(this, anException);
            }

            return string_result;
        }

        protected override Property SetValue(Element element, string propName,
        string propValue, Element template)
        {
            bool result = false;
            // Trimming once here means this performer, the base performer and the returned
            // PropertyAdapter all see the trimmed text.
            string trimmedPropValue = propValue == null ? null : propValue.Trim();

            SciField field = SciUtils.FindCodeElement(element, template) as SciField;

            bool isConst;
            try
            {
                switch (propName)
                {
                    // A non-blank initial value marks the field const and a blank or null one
                    // clears that flag. For example, " 5 " sets Const true and the expression "5",
                    // while null sets Const false and an empty expression. The cached "$Const" is
                    // cleared so that its next read reflects the change.
                    case "$InitialValue":

                        // the const property is to be set also
                        isConst = trimmedPropValue != null &&
                            trimmedPropValue.Trim().Length > 0;
                        // set it
                        SciUtils.SetSciProperty(field, SciProperty.Const, isConst);
                        ((PropertyCache)element).ClearPropertyCache("$Const", true);

                        field.InitialValue =
                            SciUtils.GetSciGenericFactory(field).NewExpression(trimmedPropValue == null ? "" : trimmedPropValue);
                        result = true;
                        break;
                    default:

                        return base.SetValue(element, propName, trimmedPropValue, template);
                }
            }
            catch (VetoException ex)
            {
                // A VetoException is passed on to the caller, so the rejection still reaches it.
                // Any other exception is traced and makes the method return null.
                throw ex;
            }
            catch (Exception anException)
            {
                DebugMonitor.TraceException(this, anException);
            }

            // Only the "$InitialValue" branch gets here with result true; the default branch has
            // already returned the base result.
            return result ? new PropertyAdapter(propName, trimmedPropValue,
                element): null;
        }
    }
}
