/*
 * Adds a "$native_project" property to project elements. Its value is an empty string when the IDE
 * project named by the element's "$name" has the Delphi personality, and null otherwise. All other
 * values come from the base performer, and PropertyNames reports only this one name.
 */
using System;

using Elrevia.Together.ModelPerformers.Properties;
using Elrevia.Together.OpenAPI3.IDECore.Project;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.InternalAPI.Diagnostics;
using Elrevia.Together.InternalAPI.Util;

using Elrevia.Studio.ToolsAPI;
using System.Collections;

namespace Elrevia.Together.LanguageSupport.Delphi.ModelPerformers.Properties
{
    class DelphiProjectPropertyPerformer : SciPropertyPerformer
    {
        /// <summary>
        /// Static field initializers run before the static constructor body, so supportedList
        /// exists here even though it is declared at the end of the class.
        /// </summary>
        static DelphiProjectPropertyPerformer()
        {
            supportedList.Add("$native_project");
        }
        protected override string GetValue(Element element, string propName)
        {
            string string_result = null;

            try
            {
                switch (propName)
                {
                    case "$native_project":
                        // A missing IDE project, a native project that is not an IOTAProject, or
                        // any other personality leaves the result null.
                        IIdeProject project =
                               ProjectManagerAccess.Instance.IdeGroup.GetProject(
                               element.getPropertyValue("$name"));

                        if (project != null)
                        {
                            IOTAProject otaNativeProject =
                                project.NativeProject as IOTAProject;
                            if (otaNativeProject != null)
                            {
                                string projectPersonality = otaNativeProject.Personality;
                                if (projectPersonality ==
                                    OTAIDEPersonalities.sDelphiPersonality)
                                {
                                    // An empty string rather than null marks the project as a
                                    // Delphi one.
                                    string_result = "";
                                }
                            }
                        }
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


        protected override ICollection PropertyNames(Element element)
        {
            return supportedList;
        }

        private static Elrevia.Together.InternalAPI.Util.Hashset supportedList = new Elrevia.Together.InternalAPI.Util.Hashset();
    }
}
