/*
 * Renders and edits the in-place label of a Delphi operation (procedure, function, constructor or
 * destructor) on a class diagram. GetValue builds the label from the alias or name, parameters,
 * return type, visibility sign and stereotype by detail level, hiding the return type for
 * constructors and destructors. CanSetValue and SetValue both work from a copy of the operation's
 * code element. CanSetValue attaches it to a fresh template while SetValue passes null, and both
 * call TrySetValue. TrySetValue strips stereotype and visibility, then writes the UML parts
 * directly or, in programming format, has CreateTestMember rebuild and parse a Delphi member
 * declaration inside the operation's class.
 */
using System;
using System.Collections;
using System.Text;
using Elrevia.SCI;
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.ModelPerformers.Properties.Inplace;
using Elrevia.Together.OpenAPI3.Config;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Model.Utils.Properties;

namespace Elrevia.Together.LanguageSupport.Delphi.ModelPerformers.Properties.Inplace
{
    public class DelphiOperationInplacePropertyPerformer : BasicInplacePropertyPerformer
    {
        /// <summary>
        /// Maps six modifier flags of the parsed member to the entity properties that
        /// SciInplaceUtils.SetModifiers writes; filled in the constructor.
        /// </summary>
        protected Hashtable MODIFIERS = new Hashtable();

        public DelphiOperationInplacePropertyPerformer()
        {
            MODIFIERS[Elrevia.SCI.SciProperty.Abstract] = "$abstract";
            MODIFIERS[Elrevia.SCI.SciProperty.Static] = "@Static";
            MODIFIERS[Elrevia.SCI.SciProperty.Sealed] = "$Sealed";
            MODIFIERS[Elrevia.SCI.SciProperty.Virtual] = "$Virtual";
            MODIFIERS[Elrevia.SCI.SciProperty.Override] = "$Override";
            MODIFIERS[Elrevia.SCI.SciProperty.New] = "@New";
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
            Entity entity = ModelSearchHelper.GetEntity(element);
            ClassDgrMemberFormat memberFormat = GetMemberFormat(element);
            DiagramDetail detailLevel = GetDetailLevel(element);

            StringBuilder value = new StringBuilder();

            // A null or empty Alias falls back to the plain name; no qualified name is ever shown
            // here.
            string strName = entity.getPropertyValue("Alias");

            if(strName == null || strName.Length == 0)
            {
                strName = entity.getPropertyValue("$name");
            }
            value.Append(strName);

            // Parameters are shown only at Implementation detail. The return type is shown at
            // Design and Implementation and only when HasReturnType allows it, so a constructor
            // shows as "Create(AOwner: TComponent)" without a colon.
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
                if(HasReturnType(entity))
                {
                    string strRetType = SciInplaceUtils.ResolveRetType(entity);
                    if(strRetType != null && strRetType.Trim().Length > 0)
                    {
                        value.Append(":");
                        value.Append(strRetType);
                    }
                }
            }

            // The visibility sign is inserted first and the stereotype afterwards, both at
            // position 0, so the stereotype leads; both prefixes apply without any member check.
            if(detailLevel != DiagramDetail.Analysis)
            {
                value.Insert(0, GetVisibilitySign(entity.getPropertyValue("@visibility")));
            }

            string stereotype = entity.getPropertyValue("@stereotype");

            if(stereotype != null && stereotype.Trim().Length > 0)
            {
                value.Insert(0, InplaceUtils.CreateStereotype(stereotype));
            }

            return value.ToString();
        }

        #endregion

        #region CanSetValue

        /// <summary>
        /// Runs the full edit against a copy of the code element stored under "SciElement" on a new
        /// template, so the answer is the outcome of that trial edit; a missing copy refuses the
        /// edit.
        /// </summary>
        protected override bool CanSetValue(OpenAPI3.Model.Elements.Element element, string propName, string propValue, OpenAPI3.Model.Elements.Element aTemplate)
        {
            Entity entity = ModelSearchHelper.GetEntity(element);
            SciFunction copyMember = SciInplaceUtils.CreateMemberCopy(entity) as SciFunction;
            if(copyMember == null)
                return false;

            ClassDgrMemberFormat memberFormat = GetMemberFormat(element);

            Element template = ModelAccess.getInstance().createEntityTemplate();
            template.setObjectPropertyValue("SciElement", copyMember);

            return TrySetValue(entity, propValue, copyMember, template, memberFormat);
        }

        #endregion

        #region SetValue

        /// <summary>
        /// Runs the same TrySetValue with a null template and returns a PropertyAdapter with the
        /// typed value, or null when the copy or any step fails.
        /// </summary>
        protected override OpenAPI3.Model.Elements.Property SetValue(OpenAPI3.Model.Elements.Element element, string propName, string propValue, OpenAPI3.Model.Elements.Element template)
        {
            OpenAPI3.Model.Elements.Property property = null;
            Entity entity = ModelSearchHelper.GetEntity(element);
            ClassDgrMemberFormat memberFormat = GetMemberFormat(element);

            SciFunction copyMember = SciInplaceUtils.CreateMemberCopy(entity) as SciFunction;
            if(copyMember != null && TrySetValue(entity, propValue, copyMember, null, memberFormat))
            {
                property = new PropertyAdapter(propName, propValue, element);
            }

            return property;
        }

        #endregion

        #region Value manip.

        /// <summary>
        /// Applies the edit in the fixed order stereotype, visibility, then return type, parameters
        /// and name, returning false at the first write that returns null; nothing undoes the
        /// earlier writes. opCopy supplies the scope and element kind used when parsing in
        /// programming format.
        /// </summary>
        protected bool TrySetValue(Entity entity, string propValue, SciFunction opCopy, OpenAPI3.Model.Elements.Element template, OpenAPI3.Config.ClassDgrMemberFormat format)
        {
            propValue = propValue.Trim();

            // add stereotype
            string stereotype = InplaceUtils.GetStereotype(propValue);
            if(stereotype != null)
            {
                if(entity.setPropertyValue("@stereotype", stereotype, template) == null)
                    return false;

                propValue = InplaceUtils.CutStereotype(propValue);
            }
            else
            {
                // Text without a stereotype clears the stored one; the result of this write is not
                // checked.
                entity.setPropertyValue("@stereotype", null, template);
            }

            string visibility = GetVisibility(propValue);
            if(visibility != null)
            {
                // A typed visibility prefix is written before it is cut from the text.
                if(entity.setPropertyValue("@visibility", visibility, template) == null)
                    return false;

                propValue = CutVisibility(propValue);
            }

            // ok, get return type
            if(ClassDgrMemberFormat.UML == format)
            {
                // In UML format the return type is read only for operations that can have one; for
                // constructors and destructors, any colon part stays in the text passed on to
                // parameter and name parsing.
                if(HasReturnType(entity))
                {
                    string returnType = GetReturnType(propValue);
                    if(returnType != null)
                    {
                        if(entity.setPropertyValue("$ReturnTypeName", returnType, template) == null)
                            return false;

                        propValue = CutReturnType(propValue);
                    }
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

                // The test member is parsed inside the class that contains the copied operation;
                // if the parsed kind differs from the copy's kind, the return type is not written.
                SciFunction function = CreateTestMember((opCopy).ContainingScope as SciClass, propValue, entity, out changeParams, out changeReturn) as SciFunction;
                if(function == null)
                    return false;

                if(function.Kind != opCopy.Kind)
                    changeReturn = false;

                // Parameters and return type are written only when typed; the name, modifiers
                // through MODIFIERS and visibility always come from the parsed member.
                if(changeParams)
                {
                    if(entity.setPropertyValue("$Params", function.ParameterList.Text, template) == null)
                        return false;
                }

                if(entity.setPropertyValue("$name", function.Name, template) == null)
                    return false;

                if(changeReturn)
                {
                    if(entity.setPropertyValue("$ReturnTypeName", function.ReturnType.GetText(), template) == null)
                        return false;
                }

                if(!SciInplaceUtils.SetModifiers(MODIFIERS, function, entity, template))
                    return false;

                if(!SciInplaceUtils.SetVisibility(function, entity, template))
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Rebuilds the typed text as a Delphi method declaration and parses it in scope. The
        /// stored $issubroutine flag decides procedure versus function, so a colon typed on a
        /// procedure never sets changeReturn. Missing parentheses are added and clear changeParams:
        /// "class Compute: Integer" becomes "class Compute(): Integer;" and then "class function
        /// Compute(): Integer;", with changeParams false and changeReturn true.
        /// </summary>
        protected virtual SciElement CreateTestMember(SciClass scope, string text, Entity func, out bool changeParams, out bool changeReturn)
        {
            text = text.Trim();
            changeParams = true;

            bool isProcedure = bool.TrueString == func.getPropertyValue("$issubroutine");
            bool isAbstract = SciInplaceUtils.IsAbstract(func);


            int pos = text.LastIndexOf(")");
            if(pos == -1) pos = 0;

            int colonIndex = text.IndexOf(":", pos);

            // The colon is searched after the last closing parenthesis, or from 0 when there is
            // none; a colon at index 0 counts as no return type.
            if(isProcedure)
                changeReturn = false;
            else
                changeReturn = colonIndex > 0;

            string part1;
            if(colonIndex > 0)
            {
                part1 = text.Substring(0, colonIndex).Trim();
                string part2 = text.Substring(colonIndex).Trim();

                if(!part1.EndsWith(")"))
                {
                    text = part1 + "()" + part2;
                    changeParams = false;
                }
            }
            else
            {

                changeReturn = false;

                if(!text.EndsWith(")"))
                {
                    text = text + "()";
                    changeParams = false;
                }
            }

            text += ";";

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

            // Words before the last space ahead of the name are treated as leading directives and
            // placed before the procedure or function keyword. With no such space the directive
            // part is empty and the keyword simply precedes the text, e.g. " function Compute(A:
            // Integer): Integer;".
            int lastDirectiveSeparator = text.Substring(0, firstParamsSeparator).LastIndexOf(" ");
            if(lastDirectiveSeparator == -1) lastDirectiveSeparator = 0;

            string directives = text.Substring(0, lastDirectiveSeparator);
            string other = text.Substring(lastDirectiveSeparator);

            if(isProcedure)
            {
                text = directives + " procedure " + other;
            }
            else
            {
                text = directives + " function " + other;
            }

            SciElement member = null;
            SciGenericFactory factory = scope.Project.GetGenericFactory();
            try
            {
                // A SciGenericFactoryException from parsing is swallowed and null is returned,
                // which callers treat as a refused edit.
                member = factory.NewMember(text, scope);
            }
            catch(SciGenericFactoryException)
            { }

            // Constructors and destructors never get a return type written, whatever was typed.
            if(member != null)
            {
                if(member.Kind == SciElementKind.Constructor || member.Kind == SciElementKind.Destructor)
                    changeReturn = false;
            }

            return member;
        }

        /// <summary>
        /// Returns the text after the last colon when that colon follows the last closing
        /// parenthesis (or there is none). "Run(a: Integer): Boolean" gives " Boolean", "Run(a:
        /// Integer)" gives null, and a trailing colon gives an empty string.
        /// </summary>
        protected override string GetReturnType(string str)
        {
            string retType = null;
            int categoryDelimiter = str.LastIndexOf(':');
            int paramsEnd = str.LastIndexOf(')');
            if(categoryDelimiter > paramsEnd)
            {
                if(categoryDelimiter == str.Length)
                    retType = string.Empty;
                else
                    retType = str.Substring(categoryDelimiter + 1);
            }
            return retType;
        }

        protected virtual bool HasReturnType(Entity entity)
        {
            // The meta type registered for the entity decides: constructors and destructors have
            // no return type, and every other meta type has one.
            MetaInfo info = ModelAccess.getInstance().getMetaInfo(entity.getPropertyValue("$registrationClass"));
            return info.TheMetaType != "mt:Constructor" && info.TheMetaType != "mt:Destructor";
        }

        #endregion
    }
}
