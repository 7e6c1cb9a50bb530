/*
 * Renders and edits the in-place label of a Delphi delegate element on a class diagram. GetValue
 * builds the label from the alias or name, parameters, return type, visibility sign and
 * stereotype, picking parts by diagram detail level and member format. CanSetValue and SetValue
 * both strip a stereotype and visibility prefix from the typed text. They then either write the
 * UML parts directly or, in programming format, have CreateTestMember build and parse a Delphi
 * "type Name = procedure/function (...) of object;" declaration and copy its name, parameters and
 * return type onto the entity. Delegates with a containing class use the template-taking
 * TrySetValue; the others use the overloads that take the project first.
 */
using System;
using System.Collections;
using System.Text;
using Elrevia.SCI;
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.ModelPerformers.Basics;
using Elrevia.Together.ModelPerformers.Properties.Inplace;
using Elrevia.Together.OpenAPI3.Config;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Model.Utils.Properties;

namespace Elrevia.Together.LanguageSupport.Delphi.ModelPerformers.Properties.Inplace
{
    public class DelphiDelegateInplacePropertyPerformer : BasicInplacePropertyPerformer
    {
        /// <summary>
        /// Maps modifier flags of the parsed delegate to entity property names for
        /// SciInplaceUtils.SetModifiers; the constructor here adds no entries.
        /// </summary>
        protected Hashtable MODIFIERS = new Hashtable();

        public DelphiDelegateInplacePropertyPerformer()
        {
        }

        #region GetValue

        /// <summary>
        /// Calculate the value of the inplace property for given element
        /// </summary>
        /// <param name="element">the element for which the inplace property should be calculated</param>
        /// <param name="propName">the name of the property</param>
        /// <returns>the value of the property</returns>
        protected override string GetValue(OpenAPI3.Model.Elements.Element element, string propName)
        {
            // The entity holds the stored properties, while member format and detail level decide
            // which parts of the label are added below.
            Entity entity = ModelSearchHelper.GetEntity(element);
            ClassDgrMemberFormat memberFormat = GetMemberFormat(element);
            DiagramDetail detailLevel = GetDetailLevel(element);

            StringBuilder value = new StringBuilder();

            // A non-empty Alias is shown as is; only a null or empty alias falls back to the
            // qualified or plain name.
            string strName = entity.getPropertyValue("Alias");

            if(strName == null || strName.Length == 0)
            {
                // check, whether the element is imported from other project
                bool isImported = element.hasProperty("$imported");

                // the value of show imported classes with fqn configuration option
                object fqnShownObj = this.getConfigOptionValue(element, "UML.ShowImportedClassesWithFQN");

                // cast the value to boolean
                bool fqnShown = fqnShownObj != null ? (bool)fqnShownObj : true;

                // A missing option value counts as true, so an imported element shows its
                // qualified name unless the option is explicitly false.
                if(isImported && fqnShown != false)
                {
                    strName = entity.getPropertyValue("$qualified_name");
                }
                else
                {	// normal name otherwise
                    strName = entity.getPropertyValue("$name");
                }
            }

            value.Append(strName);

            // Parameters appear only at Implementation detail, wrapped in parentheses; UML format
            // reads the UML-style parameter text, programming format the source parameter list.
            // For name OnClick and parameters "Sender: TObject" this gives "OnClick(Sender:
            // TObject)".
            if(detailLevel == DiagramDetail.Implementation)
            {
                string strParams;

                if(ClassDgrMemberFormat.UML == memberFormat)
                {
                    strParams = entity.getPropertyValue("$UmlTextParams");
                }
                else
                {
                    strParams = entity.getPropertyValue("$Params");
                }

                value.Append("(");
                value.Append(strParams);
                value.Append(")");
            }

            if((detailLevel == DiagramDetail.Design) || (detailLevel == DiagramDetail.Implementation))
            {
                // At Design and Implementation detail the resolved return type is appended after a
                // colon unless it is null or blank, e.g. "OnClick(Sender: TObject):Boolean"; at
                // Analysis it is left out.
                string strRetType = SciInplaceUtils.ResolveRetType(entity);
                if(strRetType != null && strRetType.Trim().Length > 0)
                {
                    value.Append(":");
                    value.Append(strRetType);
                }
            }

            // add visibility and stereotype if needed
            if(IsMember(element))
            {
                if(detailLevel != DiagramDetail.Analysis)
                {
                    // Both prefixes are inserted at position 0, so the stereotype inserted next
                    // ends up in front of the visibility sign. No visibility sign is added at
                    // Analysis detail, and neither prefix is added when the element is not a
                    // member.
                    value.Insert(0, GetVisibilitySign(entity.getPropertyValue("@visibility")));
                }

                string stereotype = entity.getPropertyValue("@stereotype");
                if(stereotype != null && stereotype.Trim().Length > 0)
                {
                    value.Insert(0, InplaceUtils.CreateStereotype(stereotype));
                }
            }

            return value.ToString();
        }

        #endregion

        #region CanSetValue

        /// <summary>
        /// Reports whether the typed text can be applied. For a delegate inside a class, the full
        /// edit is run through TrySetValue against a template holding a copy of the code element. A
        /// free-standing delegate is only checked property by property through the CanSetValue
        /// overload.
        /// </summary>
        protected override bool CanSetValue(OpenAPI3.Model.Elements.Element element, string propName, string propValue, OpenAPI3.Model.Elements.Element aTemplate)
        {
            Entity entity = ModelSearchHelper.GetEntity(element);
            SciDelegate sciMember = SciUtils.FindCodeElement(entity) as SciDelegate;
            ClassDgrMemberFormat memberFormat = GetMemberFormat(element);

            if(sciMember.ContainingClass != null)
            {
                SciDelegate copyMember = SciInplaceUtils.CreateMemberCopy(entity) as SciDelegate;
                // Without a copy there is nothing to attach to the template, so the edit is
                // refused.
                if(copyMember == null)
                    return false;

                // The copy is stored under "SciElement" on a new entity template, and that
                // template is passed to every property write of the trial edit instead of null.
                Element template = ModelAccess.getInstance().createEntityTemplate();
                template.setObjectPropertyValue("SciElement", copyMember);

                return TrySetValue(entity, propValue, sciMember.Project, template, memberFormat);
            }
            else
            {
                return CanSetValue(sciMember.Project, entity, propValue, memberFormat);
            }
        }

        #endregion

        #region SetValue

        /// <summary>
        /// Applies the typed text and returns a PropertyAdapter holding the new value, or null when
        /// any step fails. The same containing-class split as in CanSetValue picks the overload,
        /// here without a template.
        /// </summary>
        protected override OpenAPI3.Model.Elements.Property SetValue(OpenAPI3.Model.Elements.Element element, string propName, string propValue, OpenAPI3.Model.Elements.Element template)
        {
            OpenAPI3.Model.Elements.Property property = null;
            Entity entity = ModelSearchHelper.GetEntity(element);
            SciDelegate sciMember = SciUtils.FindCodeElement(entity) as SciDelegate;
            ClassDgrMemberFormat memberFormat = GetMemberFormat(element);

            if(sciMember.ContainingClass != null)
            {
                if(TrySetValue(entity, propValue, sciMember.Project, null, memberFormat))
                {
                    property = new PropertyAdapter(propName, propValue, element);
                }
            }
            else
            {
                if(TrySetValue(sciMember.Project, entity, propValue, memberFormat))
                {
                    property = new PropertyAdapter(propName, propValue, element);
                }
            }

            return property;
        }

        #endregion

        #region Value manip.

        /// <summary>
        /// Applies the edit step by step, returning false at the first property write that returns
        /// null or helper that returns false; nothing here undoes the writes already made. The
        /// stereotype prefix is taken off first and the visibility prefix next, so later parsing
        /// sees only name, parameters and return type.
        /// </summary>
        protected bool TrySetValue(Entity entity, string propValue, SciProject project, OpenAPI3.Model.Elements.Element template, OpenAPI3.Config.ClassDgrMemberFormat format)
        {
            propValue = propValue.Trim();

            // set stereotype if needed
            string stereotype = InplaceUtils.GetStereotype(propValue);
            if(stereotype != null)
            {
                if(entity.setPropertyValue("@stereotype", stereotype, template) == null)
                    return false;

                propValue = InplaceUtils.CutStereotype(propValue);
            }

            // The visibility prefix is only stripped here; in programming format, visibility is
            // taken from the parsed delegate by SciInplaceUtils.SetVisibility.
            string visibility = GetVisibility(propValue);
            if(visibility != null)
            {
                propValue = CutVisibility(propValue);
            }

            // In UML format the return type is cut before the parameters are read, and the
            // parameters before the name, because each Get works on the text left by the previous
            // Cut.
            if(ClassDgrMemberFormat.UML == format)
            {
                string returnType = GetReturnType(propValue);
                if(returnType != null)
                {
                    if(entity.setPropertyValue("$ReturnTypeName", returnType, template) == null)
                        return false;

                    propValue = CutReturnType(propValue);
                }

                string parameters = GetParameters(propValue);
                if(parameters != null)
                {
                    if(entity.setPropertyValue("$UmlTextParams", parameters, template) == null)
                        return false;

                    propValue = CutParameters(propValue);
                }

                if(!InplaceUtils.SetNameOrAlias(entity, propValue, template))
                    return false;
            }
            else // GRM_PROGRAMMING
            {
                bool changeParams, changeReturn;

                // Programming format parses the text as Delphi source; text the factory rejects
                // yields null and the edit fails.
                SciDelegate theDelegate = CreateTestMember(project, propValue, entity, out changeParams, out changeReturn) as SciDelegate;
                if(theDelegate == null)
                    return false;

                // Parameters and return type are written only when CreateTestMember found them in
                // the typed text, so typing just a new name keeps the stored ones; the name is
                // always written.
                if(changeParams)
                {
                    if(entity.setPropertyValue("$Params", theDelegate.ParameterList.Text, template) == null)
                        return false;
                }

                if(entity.setPropertyValue("$name", theDelegate.Name, template) == null)
                    return false;

                if(changeReturn)
                {
                    if(entity.setPropertyValue("$ReturnTypeName", theDelegate.ReturnType.GetText(), template) == null)
                        return false;
                }

                // Modifier flags are copied through the MODIFIERS table, then the visibility; both
                // are taken from the parsed delegate.
                if(!SciInplaceUtils.SetModifiers(MODIFIERS, theDelegate, entity, template))
                    return false;

                if(!SciInplaceUtils.SetVisibility(theDelegate, entity, template))
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Check-only counterpart of the template-based TrySetValue for delegates without a
        /// containing class. It follows the same parsing steps, but each part is only tested with
        /// canSetPropertyValue and nothing is written. In programming format it checks parameters,
        /// name, return type and visibility, but not modifiers.
        /// </summary>
        protected bool CanSetValue(SciProject project, Entity entity, string propValue, ClassDgrMemberFormat format)
        {
            propValue = propValue.Trim();

            // add stereotype
            string stereotype = InplaceUtils.GetStereotype(propValue);
            if(stereotype != null)
            {
                if(!entity.canSetPropertyValue("@stereotype", stereotype))
                    return false;

                propValue = InplaceUtils.CutStereotype(propValue);
            }

            string visibility = GetVisibility(propValue);
            if(visibility != null)
            {
                propValue = CutVisibility(propValue);
            }

            // ok, get return type
            if(ClassDgrMemberFormat.UML == format)
            {
                string returnType = GetReturnType(propValue);
                if(returnType != null)
                {
                    if(!entity.canSetPropertyValue("$ReturnTypeName", returnType))
                        return false;

                    propValue = CutReturnType(propValue);
                }

                string parameters = GetParameters(propValue);
                if(parameters != null)
                {
                    if(!entity.canSetPropertyValue("$UmlTextParams", parameters))
                        return false;

                    propValue = CutParameters(propValue);
                }

                if(!InplaceUtils.CanSetNameOrAlias(entity, propValue, null))
                    return false;
            }
            else // GRM_PROGRAMMING
            {
                bool changeParams, changeReturn;

                SciDelegate theDelegate = CreateTestMember(project, propValue, entity, out changeParams, out changeReturn) as SciDelegate;
                if(theDelegate == null)
                    return false;

                if(changeParams)
                {
                    if(!entity.canSetPropertyValue("$Params", theDelegate.ParameterList.Text))
                        return false;
                }

                if(!entity.canSetPropertyValue("$name", theDelegate.Name))
                    return false;

                if(changeReturn)
                {
                    if(!entity.canSetPropertyValue("$ReturnTypeName", theDelegate.ReturnType.ReferenceText))
                        return false;
                }

                if(!SciInplaceUtils.CanSetVisibility(theDelegate, entity, null))
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Applies the edit to a delegate without a containing class, following the same steps as
        /// the protected overload but writing without a template and without copying modifiers.
        /// </summary>
        private bool TrySetValue(SciProject project, Entity entity, string propValue, ClassDgrMemberFormat format)
        {
            propValue = propValue.Trim();

            // set stereotype if needed
            string stereotype = InplaceUtils.GetStereotype(propValue);
            if(stereotype != null)
            {
                if(entity.setPropertyValue("@stereotype", stereotype) == null)
                    return false;

                propValue = InplaceUtils.CutStereotype(propValue);
            }

            string visibility = GetVisibility(propValue);
            if(visibility != null)
            {
                propValue = CutVisibility(propValue);
            }

            if(ClassDgrMemberFormat.UML == format)
            {
                string returnType = GetReturnType(propValue);
                if(returnType != null)
                {
                    if(entity.setPropertyValue("$ReturnTypeName", returnType) == null)
                        return false;

                    propValue = CutReturnType(propValue);
                }

                string parameters = GetParameters(propValue);
                if(parameters != null)
                {
                    if(entity.setPropertyValue("$UmlTextParams", parameters) == null)
                        return false;

                    propValue = CutParameters(propValue);
                }

                if(!InplaceUtils.SetNameOrAlias(entity, propValue, null))
                    return false;
            }
            else // GRM_PROGRAMMING
            {
                bool changeParams, changeReturn;

                SciDelegate theDelegate = CreateTestMember(project, propValue, entity, out changeParams, out changeReturn) as SciDelegate;
                if(theDelegate == null)
                    return false;

                if(changeParams)
                {
                    if(entity.setPropertyValue("$Params", theDelegate.ParameterList.Text) == null)
                        return false;
                }

                if(entity.setPropertyValue("$name", theDelegate.Name) == null)
                    return false;

                if(changeReturn)
                {
                    if(entity.setPropertyValue("$ReturnTypeName", theDelegate.ReturnType.ReferenceText) == null)
                        return false;
                }

                if(!SciInplaceUtils.SetVisibility(theDelegate, entity, null))
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Turns the typed label into a Delphi "of object" procedural type declaration and parses
        /// it with the project's factory. The out flags tell callers whether the text held a
        /// parameter list (changeParams) and a return-type colon after it (changeReturn), so only
        /// typed parts overwrite stored values. Example: "OnClick(Sender: TObject): Boolean"
        /// becomes "type OnClick = function (Sender: TObject): Boolean of object;" with both flags
        /// true.
        /// </summary>
        protected virtual SciElement CreateTestMember(SciProject project, string text, Entity func, out bool changeParams, out bool changeReturn)
        {
            text = text.Trim();
            changeParams = true;
            changeReturn = false;

            // parse
            bool isProcedure = bool.TrueString == func.getPropertyValue("$issubroutine");

            // The return-type colon is searched after the last closing parenthesis, so colons
            // inside the parameter list are skipped; with no parenthesis the search starts at 0
            // and finds the first colon anywhere.
            int pos = text.LastIndexOf(")");
            if(pos == -1) pos = 0;

            int colonIndex = text.IndexOf(":", pos);
            string returnType = null;
            if(colonIndex > -1)
            {
                // A colon as the last character gives an empty return type rather than null:
                // "OnDone:" yields "", which still sets changeReturn.
                if(colonIndex < text.Length - 1)
                    returnType = text.Substring(colonIndex + 1, text.Length - colonIndex - 1);
                else
                    returnType = "";
            }

            if(returnType != null)
                changeReturn = true;

            /*
            the first part includes directives and parameters
            */
            string part1;
            // A colon at index 0 is treated like no colon. When no closing parenthesis sits right
            // before the colon, or at the end when there is no colon, the text has no parameter
            // list and changeParams is cleared.
            if(colonIndex > 0)
            {
                part1 = text.Substring(0, colonIndex).Trim();
                string part2 = text.Substring(colonIndex).Trim();

                if(!part1.EndsWith(")"))
                    changeParams = false;
            }
            else
            {
                changeReturn = false;

                if(!text.EndsWith(")"))
                    changeParams = false;
            }

            // The name ends at the first colon or opening parenthesis, whichever comes first, or
            // at the end of the text. For "OnClick(Sender: TObject): Boolean" the parenthesis at 7
            // precedes the colon at 14, giving name "OnClick".
            int colon = text.IndexOf(":");
            int bracket = text.IndexOf("(");

            int firstParamsSeparator;
            if(colon == -1 && bracket == -1)
                firstParamsSeparator = text.Length;
            else if(colon == -1)
                firstParamsSeparator = bracket;
            else if(bracket == -1)
                firstParamsSeparator = colon;
            else
                firstParamsSeparator = Math.Min(colon, bracket);

            // Everything after the name goes into the declaration as typed. A null or blank return
            // type builds a procedure type, dropping a trailing colon, so "OnDone:" becomes
            // "OnDone = procedure  of object;"; anything else builds a function type.
            string name = text.Substring(0, firstParamsSeparator);
            string other = text.Substring(firstParamsSeparator);

            // if return type is null or "", then create a method, not a function
            if(returnType == null || returnType.Trim().Length == 0)
            {
                // if there is no parameters, just delete ":"
                if(other.EndsWith(":"))
                    other = other.Substring(0, other.Length - 1);

                // create method
                text = name + " = procedure " + other + " of object;";
            }
            else // we have a function
            {
                // create function
                text = name + " = function " + other + " of object;";
            }

            // try to create
            SciElement theDelegate = null;
            SciGenericFactory factory = project.GetGenericFactory();
            // The "type " prefix turns the text into a complete type declaration for the factory's
            // NewClass.
            string op = "type " + text;

            try
            {
                // A parse failure raises SciGenericFactoryException, which is swallowed so the
                // method returns null and callers report the edit as not possible.
                theDelegate = factory.NewClass(op);
            }
            catch(SciGenericFactoryException)
            { }

            return theDelegate;
        }

        #endregion
    }
}
