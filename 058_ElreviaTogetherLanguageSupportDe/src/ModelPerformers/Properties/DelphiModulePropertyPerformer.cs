/*
 * Exposes a fixed set of module properties for a Delphi code element. "$Namespace" is answered
 * from the underlying SciClass and every other property through the base performer. The property
 * list is filled once by the static constructor and returned unchanged for every element.
 */
using System;
using System.Collections;

using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils;

using Elrevia.SCI;


using Elrevia.Together.ModelPerformers.Basics;
using Elrevia.Together.ModelPerformers.Properties;

using Elrevia.Together.OpenAPI3.Model.Utils.Properties;
using Elrevia.Together.InternalAPI.Diagnostics;
using Elrevia.Together.InternalAPI.Util;

namespace Elrevia.Together.LanguageSupport.Delphi.ModelPerformers.Properties
{
    class DelphiModulePropertyPerformer : SciPropertyPerformer
    {
        /// <summary>
        /// Holds the twelve property names offered for every module, shared across all instances.
        /// </summary>
        private static Elrevia.Together.InternalAPI.Util.Hashset supportedPropsList = new Elrevia.Together.InternalAPI.Util.Hashset();

        static DelphiModulePropertyPerformer()
        {
            supportedPropsList.Add("Alias");
            supportedPropsList.Add("@author");
            supportedPropsList.Add("@docComment");
            supportedPropsList.Add("$file");
            supportedPropsList.Add("$language");
            supportedPropsList.Add("$name");
            supportedPropsList.Add("$Namespace");
            supportedPropsList.Add("$ReadOnly");
            supportedPropsList.Add("@Since");
           supportedPropsList.Add("@stereotype");
            supportedPropsList.Add("@visibility");
            supportedPropsList.Add("@Version");
        }

        protected override string GetValue(Element element, string propName)
        {
            string string_result = null;

            try
            {
                switch (propName)
                {
                    case "$Namespace":
                        SciClass scClass = SciUtils.FindCodeElement(element) as SciClass;
                        if (scClass != null)
                        {
                            // A code element that is not a SciClass leaves the result null instead
                            // of failing.
                            string_result = scClass.Namespace;
                        }
                        break;

                    default:
                        string_result = base.GetValue(element, propName);
                        break;
                }
            }
            catch (Exception anException)
            {
                // Errors from the lookup or the base performer are traced and null is returned.
                DebugMonitor.TraceException(this, anException);
            }

            return string_result;
        }

        protected override ICollection PropertyNames(Element element)
        {
            return supportedPropsList;
        }
    }
}
