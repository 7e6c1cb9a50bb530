/*
 * Builds and parses the one-line text by which a Delphi field is shown and edited in place on a
 * class diagram. GetValue assembles stereotype, visibility sign, name, type and initial value
 * according to the diagram's detail level. CanSetValue and SetValue both pass the edited text to
 * TrySetValue. TrySetValue strips the stereotype and visibility, then reads the rest either as
 * UML-style pieces or, in the other member format, by letting the Delphi parser build a test field
 * through CreateTestMember. CanSetValue runs that pass with a template holding a copy of the
 * field, while SetValue passes no template.
 */
using System;
using System.Collections;
using System.Text;

using Elrevia.Together.OpenAPI3.Config;

using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;

using Elrevia.Together.ModelPerformers.Properties;

using Elrevia.Together.ModelPerformers.Properties.Inplace;

using Elrevia.Together.ModelPerformers.Basics;

using Elrevia.Together.InternalAPI.Util;
using Elrevia.SCI;
using Elrevia.Together.OpenAPI3.Model.Utils.Properties;

namespace Elrevia.Together.LanguageSupport.Delphi.ModelPerformers.Properties.Inplace
{
    /// <summary>
    /// <seealso cref="Elrevia.Together.ModelBasics.BasicPerformers.BasicInplacePropertyPerformer"/>
    /// </summary>
    public class DelphiAttributeInplacePropertyPerformer :
        Elrevia.Together.ModelBasics.BasicPerformers.BasicInplacePropertyPerformer
    {
        /// <summary>
        /// Maps each SciProperty modifier flag to the model property that SetModifiers writes when
        /// a parsed test field carries that modifier.
        /// </summary>
        protected Hashtable MODIFIERS = new Hashtable();

        public DelphiAttributeInplacePropertyPerformer()
            : base()
        {
            MODIFIERS[SciProperty.Static] = "@Static";
            MODIFIERS[SciProperty.New] = "@New";
            MODIFIERS[SciProperty.Const] = "$Const";
        }

        /// <summary>
        /// <seealso cref="Elrevia.Together.ModelPerformers.Properties.Inplace.SciInplacePropertyPerformer#getValue"/>
        /// </summary>
        protected override string GetValue(Element element, string propName)
        {
            Entity modelEntity = ModelSearchHelper.GetEntity(element);

            // get the format and the detail
            GetMemberFormat(element);
            // The detail level decides what is shown. Analysis shows only the name, any higher
            // level adds the visibility sign, Design and Implementation add the type, and only
            // Implementation adds the initial value.
            DiagramDetail detail = GetDetailLevel(element);

            StringBuilder strBuf = new StringBuilder();

            // initialize entity text
            string name = modelEntity.getPropertyValue("Alias");
            // An empty or missing alias falls back to the model name.
            if ( (name == null) || (name.Length == 0) )
            {
                name = modelEntity.getPropertyValue("$name");
            }

            strBuf.Append(name);

            if (detail == DiagramDetail.Design ||
                detail == DiagramDetail.Implementation)
            {
                string initValue = modelEntity.getPropertyValue("$InitialValue");

                // get the type name
                string typeName = SciInplaceUtils.ResolveRetType(modelEntity);

                // check if we should print types
                if (typeName != null && typeName.Trim().Length > 0)
                {
                    strBuf.Append(":");
                    strBuf.Append(typeName);
                    // The initial value is written only when a type was shown, so
                    // "Count:Integer=0" can appear but never "Count=0".
                    AddInitialValue(initValue, detail, strBuf);
                }
            }

            // if there is any details
            if (detail != DiagramDetail.Analysis)
            {
                // get the visibility sign
                strBuf.Insert(0,
                GetVisibilitySign(modelEntity.getPropertyValue("@visibility")));
            }

            // get the sterotype, if any
            string stereotype = modelEntity.getPropertyValue("@stereotype");
            // The stereotype is inserted at position 0 after the visibility sign, so the text
            // reads stereotype, then sign, then name.
            if (stereotype != null && stereotype.Trim().Length > 0)
            {
                // set the text
                strBuf.Insert(0, InplaceUtils.CreateStereotype(stereotype));
            }

            return strBuf.ToString();
        }
        private void AddInitialValue(string initValue, DiagramDetail detail,
            StringBuilder entityText)
        {
            // Appends "=value" only at Implementation detail and only for a non-empty value.
            if (detail == DiagramDetail.Implementation &&
                initValue != null && initValue.Length > 0)
            {
                entityText.Append("=");
                entityText.Append(initValue);
            }
        }

        /// <summary>
        /// <seealso cref="Elrevia.Together.ModelPerformers.Properties.Inplace.SciInplacePropertyPerformer#canSetValue"/>
        /// </summary>
        protected override bool CanSetValue(Element element, string propName,
            string propValue, Element aTemplate)
        {
            // get the model entity
            Entity entity = ModelSearchHelper.GetEntity(element);

            DiagramDetail detail = GetDetailLevel(element);
            ClassDgrMemberFormat format = GetMemberFormat(element);

            // make a copy of the field
            SciField fieldCopy =
                SciInplaceUtils.CreateMemberCopy(entity) as SciField;

            // A member that cannot be copied as a SciField cannot be edited in place.
            if (fieldCopy == null)
            {
                return false;
            }

            // create a template
            Element template = ModelAccess.getInstance().createEntityTemplate();

            // store the field copy in the template
            template.setObjectPropertyValue("SciElement", fieldCopy);

            // The template carries the field copy under "SciElement" and is handed to every
            // setPropertyValue call in TrySetValue. The check therefore runs the same parse as
            // SetValue, with each property write given this template.
            return TrySetValue(entity, propValue, fieldCopy, template, detail, format);
        }

        /// <summary>
        /// <seealso cref="Elrevia.Together.ModelPerformers.Properties.Inplace.SciInplacePropertyPerformer#setValue"/>
        /// </summary>
        protected override Property SetValue(Element element, string propName,
            string propValue, Element template)
        {
            Property propertyResult = null;
            DiagramDetail detail = GetDetailLevel(element);
            ClassDgrMemberFormat format = GetMemberFormat(element);
            Entity entity = ModelSearchHelper.GetEntity(element);
            SciField fieldCopy =
                SciInplaceUtils.CreateMemberCopy(entity) as SciField;
            // Unlike CanSetValue, no template is passed here. A successful parse returns the
            // untrimmed input text in the PropertyAdapter.
            if ((fieldCopy != null) &&
                (TrySetValue(entity, propValue, fieldCopy, null, detail, format)))
            {
                propertyResult = new PropertyAdapter(propName, propValue, element);
            }
            return propertyResult;
        }

        /// <summary>
        /// Try to set value
        /// </summary>
        protected bool TrySetValue(Entity entity, string propValue,
            SciField fieldCopy, Element template,
            DiagramDetail detail, ClassDgrMemberFormat format)
        {
            propValue = propValue.Trim();

            // Stereotype and visibility are taken off first, in that order, so that what remains
            // is the member declaration itself.
            string stereotype = InplaceUtils.GetStereotype(propValue);
            if (stereotype != null)
            {
                if (entity.setPropertyValue("@stereotype",
                    stereotype, template) == null)
                {
                    // Any property write that returns null stops the parse and reports failure.
                    return false;
                }
                propValue = InplaceUtils.CutStereotype(propValue);
            }
            else
            {
                // remove current STEREO
                entity.setPropertyValue("@stereotype", null, template);
            }

            // set visibility
            string visibility = GetVisibility(propValue);
            // if there is any visibility
            if (visibility != null)
            {
                if (entity.setPropertyValue("@visibility",
                    visibility, template) == null)
                {
                    return false;
                }
                propValue = CutVisibility(propValue);
            }

            // with everything before us, name should be left
            if (format == ClassDgrMemberFormat.UML)
            {
                // get the init value
                string initValue = GetInitialValue(propValue);
                // The initial value is removed before the type is read, and the type before the
                // name, so each step sees only the text not yet consumed.
                if (initValue != null)
                {
                    if (entity.setPropertyValue("$InitialValue",
                        initValue, template) == null)
                    {
                        return false;
                    }
                    propValue = CutInitialValue(propValue);
                }

                // get the type
                string type = GetType(propValue);
                if (type != null)
                {
                    if (entity.setPropertyValue("$typeName",
                        type, template) == null)
                    {
                        return false;
                    }
                    propValue = CutType(propValue);
                }
                // only set name or alias, we know that there is no type definition



                // try to set the name or the alias


                if (!InplaceUtils.SetNameOrAlias(entity, propValue, template))
                {
                    return false;
                }
            }
            else // familliar format
            {
                // create a test member
                bool changeType;
                // In the other format the remaining text is parsed as a Delphi member of the field
                // copy's class. Name, type, initial value, modifiers and visibility are then taken
                // from the parsed field.
                SciField testField =
                    CreateTestMember(fieldCopy.ContainingScope as SciClass, propValue,
                    entity, out changeType) as SciField;

                if (testField == null)
                {
                    return false;
                }

                // set name
                if (entity.setPropertyValue("$name",
                    testField.Name, template) == null)
                {
                    return false;
                }

                // set type
                if (changeType && entity.setPropertyValue("$typeName",
                    testField.Type.GetText(), template) == null)
                {
                    return false;
                }

                // set initial value
                if (testField.InitialValue != null)
                {
                    if (entity.setPropertyValue("$InitialValue",
                        testField.InitialValue.GetText(), template) == null)
                    {
                        return false;
                    }
                }
                else
                {
                    // When the text has no initial value, the stored one is cleared only if the
                    // type came from the text and the detail is Design or Implementation.
                    if (changeType && (detail == DiagramDetail.Design ||
                        detail == DiagramDetail.Implementation))
                    {
                        entity.setPropertyValue("$InitialValue", "", template);
                    }
                }

                // set modifiers
                if (!Elrevia.Together.ModelPerformers.Properties.Inplace.
                    SciInplaceUtils.SetModifiers(MODIFIERS, testField, entity,
                    template))
                {
                    return false;
                }

                // set visibility
                if (!Elrevia.Together.ModelPerformers.Properties.Inplace.
                    SciInplaceUtils.SetVisibility(testField, entity, template))
                {
                    return false;
                }
            }

            return true;
        }

        protected virtual SciElement CreateTestMember(SciClass scope,
            string text, Entity field, out bool changeType)
        {
            // Starts as true and turns false only when the placeholder type had to be added, which
            // tells TrySetValue not to copy that type back.
            changeType = true;
            SciElement testMember = null;

            // get the factory to create a test member
            SciGenericFactory factory = scope.Project.GetGenericFactory();

            // Try for a field
            try
            {
                // First attempt uses the text as written plus ";", e.g. "Count: Integer" becomes
                // "Count: Integer;".
                testMember = factory.NewMember(text + ";", scope);
            }
            catch (SciGenericFactoryException)
            {
                // Try for a field without a type
                text += ":integer;";
                // Second attempt adds a placeholder type: "Count" becomes "Count:integer;", so a
                // bare name still parses.
                changeType = false;
                try
                {
                    testMember = factory.NewMember(text, scope);
                }
                catch (SciGenericFactoryException)
                {
                    // if there is no such member, an exception will be risen
                }
            }
            // Null when both attempts fail, which TrySetValue treats as a rejected edit.
            return testMember;
        }
    }
}
