/*
 * Static helpers that Delphi model performers call to decide whether model elements may be cut,
 * renamed or treated as extern, and to render a parameter list as text. The cut and rename checks
 * look up the enclosing Project entity and compare its "$rootNamespace" with the element's
 * "$qualified_name". ShallBeCutableForCut picks between the project rule and the child rule by
 * metaclass. No state is kept between calls.
 */
using System;
using System.Collections;
using System.Text;

using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Model.Enums;

using Elrevia.Together.OpenAPI3.Model;

using Elrevia.Together.OpenAPI3.IDECore.Project;

using Elrevia.Together.ModelPerformers.Basics;

using Elrevia.Studio.ToolsAPI;

using Elrevia.SCI;
using Elrevia.Together.InternalAPI.Diagnostics;
using Elrevia.Together.InternalAPI.Util;

namespace Elrevia.Together.LanguageSupport.Delphi.ModelPerformers
{
    /// <summary>
    /// Abstract with only a private constructor, so no instance can be created; every member is
    /// static.
    /// </summary>
    internal abstract class PerformerUtils
    {
        private PerformerUtils ()
        {
        }

        public static bool CheckForExternOperation(Element element)
        {
            // Any element that is not an Operation passes. Only an Operation whose "$Extern"
            // equals Boolean.TrueString ("True") yields false. The comparison is exact, so
            // lower-case "true" counts as not extern.
            bool booleanResult = true;

            if (element.getUniqueName().getMetaclass() == "Operation")
            {
                string externValue = ModelSearchHelper.GetEntity(element).getPropertyValue("$Extern");
                booleanResult = externValue != Boolean.TrueString;
            }
            return booleanResult;
        }

        public static string GetParameters(SciParameterList parameterList,
            string nameSpace, bool showParamNames, GetTypeNameDelegate typeNameProc)
        {
            // Tracks whether anything was appended, so the trailing comma is removed only from a
            // non-empty result.
            bool noParameter = true;
            StringBuilder result = new StringBuilder();
            IEnumerator iter = parameterList.Parameters.GetEnumerator();
            while (iter.MoveNext())
            {
                SciParameter par = iter.Current as SciParameter;
                if (par != null)
                {
                    string type = typeNameProc(nameSpace, par.Type);
                    if (showParamNames)
                    {
                        result.Append(par.Name);
                        result.Append(" as ");
                    }
                    result.Append(type);
                    result.Append(",");
                    noParameter = false;
                }
            }
            if (!noParameter)
            {
                // Drops the comma after the last parameter. Parameters a and b whose types map to
                // Integer and string give "a as Integer,b as string" with names shown and
                // "Integer,string" without; no parameters give "".
                result.Remove(result.Length - 1, 1);
            }
            return result.ToString();
        }

        internal static bool ShallBeCutable(Entity element)
        {
            // Cutting is allowed when there is no enclosing project, or when its root namespace is
            // null or blank; any non-blank root namespace blocks it.
            bool canBeCut = true;
            Entity project = ModelSearchHelper.FindParentByMetaclass(element,
                "Project", true);
            if (project != null)
            {
                string currentNamespace = project.getPropertyValue("$rootNamespace");
                canBeCut = (currentNamespace == null) || (currentNamespace.Trim().Length == 0);
            }
            return canBeCut;
        }

        internal static bool ShallBeRenamable(Entity element)
        {
            // Renaming is allowed only when the project's root namespace begins with the element's
            // qualified name, e.g. root "A.B.C" and element "A.B". A missing project or a null
            // namespace leaves it false.
            bool canBeRenamable = false;
            Entity project = ModelSearchHelper.FindParentByMetaclass(element,
                "Project", true);
            if (project != null)
            {
                string currentNamespace = project.getPropertyValue("$rootNamespace");
                string currentElementFQName = element.getPropertyValue("$qualified_name");
                if ((currentNamespace != null) &&
                    (currentNamespace.StartsWith(currentElementFQName)))
                {
                    canBeRenamable = true;
                }
            }
            return canBeRenamable;
        }

        internal static bool ShallChildBeCutable(Entity element)
        {
            bool canBeCut = true;

            // get the current project
            Entity project = ModelSearchHelper.FindParentByMetaclass(element,
                "Project", true);
            if (project != null)
            {
                // get the project namespace
                string currentNamespace =
                    project.getPropertyValue("$rootNamespace");

                // verify if there is any
                if (currentNamespace != null)
                {
                    // strip the last ID to get the parent namepsace
                    int lastIdentifierPos = currentNamespace.LastIndexOf(".");

                    // check for root namespace
                    if (lastIdentifierPos > 0)
                    {
                        // With root namespace "A.B.C" the parent is "A.B". An element named "A" or
                        // "A.B" is a prefix of it and cannot be cut, while "X" can. A namespace
                        // with no dot, or whose last dot is at position 0, skips this test and
                        // stays cuttable.
                        string parentNamespace = currentNamespace.Substring(0,
                            lastIdentifierPos);

                        string realNamespace =
                            element.getPropertyValue("$qualified_name");

                        // if the parent namespace does not start with the child,
                        // then it can be cut, otherwise not
                        canBeCut = !parentNamespace.StartsWith(realNamespace);
                    }
                }
            }
            return canBeCut;
        }

        internal static bool ShallBeCutableForCut(Entity element)
        {
            bool canBeCut = true;
            // Projects use the project-level root-namespace rule. Every other metaclass uses the
            // child rule, which compares against the namespace one level above the root.
            string metaClass = element.getUniqueName().getMetaclass();

            if (metaClass == "Project")
            {
                canBeCut = ShallBeCutable(element);
            }
            else
            {
                canBeCut = ShallChildBeCutable(element);
            }
            return canBeCut;
        }

        /// <summary>
        /// A unit's possible parents: a project or a namespace (the model's package).
        /// </summary>
        public static bool IsProjectOrNamespace(Entity entity)
        {
            string metaclass = entity.getUniqueName().getMetaclass();
            return metaclass == "Project" || metaclass == "Package";
        }

        public static bool CanCutEnumValue(Entity enumValue)
        {
            // Null input, or a parent whose only child is this value, gives false. The loop stops
            // at the first child that differs, so a value with at least one sibling can be cut.
            bool retVal = false;
            if (enumValue != null)
            {
                EntityEnumeration rest = ((Container)enumValue.getParent()).childEntities();
                while (rest.hasMoreElements())
                {
                    if (!enumValue.Equals(rest.next()))
                    {
                        retVal = true;
                        break;
                    }
                }//end while
            }// end if
            return retVal;
        }

        public static bool CanCut(Element element)
        {
            // Every element is accepted; the argument is not inspected.
            return true;
        }
    }
}
