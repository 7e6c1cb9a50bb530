/*
 * Serves project properties. Most are read from the SCI project found for the element, while the
 * folder and root namespace come from IDE project objects. Only "$name" is settable, and setting
 * it returns an adapter holding the new value.
 */
using System.Collections;

using Elrevia.SCI;

using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.OpenAPI3.IDECore;
using Elrevia.Together.OpenAPI3.Model;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils.Properties;
using Elrevia.Together.OpenAPI3.SCI;


namespace Elrevia.Together.ModelPerformers.Properties
{
    public class ProjectPropertyPerformer : SciPropertyPerformer
    {
        private static Hashset _hs;

        static ProjectPropertyPerformer()
        {
            _hs = new Hashset();

            _hs.Add("$libraryImport");
            _hs.Add("$name");
            _hs.Add("$Path");
            _hs.Add("$language");
            _hs.Add("$ReadOnly");
            _hs.Add("$rootNamespace");
        }

        /// <summary>
        /// Each case yields null when its source object is missing, and unknown names also yield
        /// null.
        /// </summary>
        protected override string GetValue(Element element, string propName)
        {
            string value = null;

            SciProject sciProject = SciHelperAccess.SciHelper.FindSciProject(element);

            switch (propName)
            {
                case "$language":
                    if (sciProject != null)
                    {
                        value = sciProject.Language;
                    }
                    break;
                case "$name":
                    if (sciProject != null)
                    {
                        value = sciProject.Name;
                    }
                    break;
                case "$libraryImport":
                    if (sciProject != null)
                    {
                        // "" marks a library project and null marks any other kind, as in
                        // PackagePropertyPerformer.
                        value = (sciProject.Kind == SciProjectKind.Library) ? "" : null;
                    }
                    break;
                case "$Path":
                    {
                        // The IDE project is looked up in IdeGroup by the element's unique-name
                        // name, so "$Path" can be answered even when no SCI project is found.
                        Elrevia.Together.OpenAPI3.IDECore.Project.IIdeProject project = IdeCoreAccess.ProjectManager.IdeGroup.GetProject(element.getUniqueName().getName());
                        if (project!=null)
                        {
                            value = project.Folder;
                        }
                    }
                    break;
                case "$ReadOnly":
                    if (sciProject!=null)
                    {
                        // Example: a library project reports bool.TrueString ("True"), and any
                        // other kind reports "False".
                        value = (sciProject.Kind == SciProjectKind.Library) ? bool.TrueString : bool.FalseString;
                    }
                    break;
                    
                case "$rootNamespace":
                    if (sciProject!=null)
                    {
                        // Unlike "$Path", this lookup uses SupportedGroup and the SCI project's
                        // name.
                        Elrevia.Together.OpenAPI3.IDECore.Project.IIdeProject project = IdeCoreAccess.ProjectManager.SupportedGroup.GetProject(sciProject.Name);
                        if (project != null)
                        {
                            value = project.RootNamespace;
                        }
                    }
                    break;
            }

            return value;
        }


        /// <summary>
        /// Only "$name" is writable; every other name is refused by returning false, without a
        /// VetoException.
        /// </summary>
        protected override bool CanSetValue(Element element, string propName, string propValue, Element template)
        {
            if (propName == "$name")
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns an adapter holding the given name and the element; any other property name gives
        /// null.
        /// </summary>
        protected override Property SetValue(Element element, string propName, string propValue, Element template)
        {
            if (propName == "$name")
            {
                return new PropertyAdapter(propName, propValue, element);
            }
            return null;
        }

        /// <summary>
        /// Returns the shared static set itself, not a copy.
        /// </summary>
        protected override ICollection PropertyNames(Element element)
        {
            return _hs;
        }
    }
}
