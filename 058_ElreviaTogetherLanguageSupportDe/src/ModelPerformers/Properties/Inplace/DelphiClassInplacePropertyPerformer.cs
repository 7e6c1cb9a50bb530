/*
 * Shows and edits a Delphi class's diagram label in place. GetValue returns the alias or name,
 * with the visibility sign and stereotype prefixed only when IsMember reports the element as a
 * member. CanSetValue and SetValue read edited text the same way: the stereotype part first, then
 * visibility, then the remainder as the name or alias. CanSetValue only checks, while SetValue
 * writes.
 */
using System;

using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Config;


using Elrevia.Together.ModelPerformers.Properties;

using Elrevia.Together.ModelBasics.BasicPerformers;

using Elrevia.Together.InternalAPI.Util;

namespace Elrevia.Together.LanguageSupport.Delphi.ModelPerformers.Properties.Inplace
{
    /// <summary>
    /// This InplaceProperty for Delphi
    ///
    /// Edits the name or alias of a class in place, together with its stereotype
    /// and visibility.
    /// </summary>
    class DelphiClassInplacePropertyPerformer :
        BasicInplacePropertyPerformer
    {
        public DelphiClassInplacePropertyPerformer()
            : base()
        {
        }

        /// <summary>
        /// <seealso cref="Elrevia.Together.ModelPerformers.Properties.Inplace.SciInplacePropertyPerformer#getValue"/>
        /// </summary>
        protected override string GetValue(Element element, string propName)
        {
            Entity modelEntity = ModelSearchHelper.GetEntity(element);

            GetMemberFormat(element);
            DiagramDetail detail = GetDetailLevel(element);

            // initialize entity text
            string name = modelEntity.getPropertyValue("Alias");
            if ( (name == null) || (name.Length == 0) )
            {
                name = modelEntity.getPropertyValue("$name");
            }
            string entityText = name;


            if (IsMember(element))
            {
                // At Analysis detail the visibility sign is left out, but the stereotype is still
                // shown.
                if (detail != DiagramDetail.Analysis)
                {
                    entityText = GetVisibilitySign(modelEntity.getPropertyValue("@visibility")) + entityText;
                }

                //get the sterotype, if any
                string stereotype = modelEntity.getPropertyValue("@stereotype");
                // The stereotype is prefixed after the sign, so the label reads stereotype, sign,
                // name.
                if (stereotype != null && stereotype.Trim().Length > 0)
                {
                    //set the text
                    entityText = InplaceUtils.CreateStereotype(stereotype) + entityText;
                }
            }
            return entityText;
        }

        /// <summary>
        /// <seealso cref="Elrevia.Together.ModelPerformers.Properties.Inplace.SciInplacePropertyPerformer#canSetValue"/>
        /// </summary>
        protected override bool CanSetValue(Element element, string propName,
            string propValue, Element template)
        {
            Entity entity = ModelSearchHelper.GetEntity(element);
            propValue = propValue.Trim();

            // The stereotype is checked with canSetPropertyValue and then cut, so only the text
            // after it is tested as the name.
            string stereotype = InplaceUtils.GetStereotype(propValue);
            if (stereotype != null)
            {
                if (!entity.canSetPropertyValue("@stereotype", stereotype, template))
                {
                    return false;
                }
                propValue = InplaceUtils.CutStereotype(propValue);
            }
            // Visibility is cut but not checked here; SetValue stores it.
            string visibility = GetVisibility(propValue);
            if (visibility != null)
            {
                propValue = CutVisibility(propValue);
            }
            // The result depends on the stereotype check and on whether the remaining text is an
            // acceptable name or alias.
            if (!InplaceUtils.CanSetNameOrAlias(entity, propValue, template))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// <seealso cref="Elrevia.Together.ModelPerformers.Properties.Inplace.SciInplacePropertyPerformer#setValue"/>
        /// </summary>
        protected override Property SetValue(Element element, string propName,
            string propValue, Element template)
        {
            Entity entity = ModelSearchHelper.GetEntity(element);

            propValue = propValue.Trim();
            string stereotype = InplaceUtils.GetStereotype(propValue);
            if (stereotype !=  null)
            {
                if (entity.setPropertyValue("@stereotype", stereotype, template) == null)
                {
                    // A rejected stereotype, visibility or name ends the edit with null.
                    return null;
                }
                propValue = InplaceUtils.CutStereotype(propValue);
            }

            // set visibility
            string visibility = GetVisibility(propValue);
            if (visibility != null)
            {
                if (entity.setPropertyValue("@visibility", visibility, template) == null)
                {
                    return null;
                }
                propValue = CutVisibility(propValue);

            }
            // The name or alias is set from the remainder only after stereotype and visibility
            // were handled, so their parts never end up in the name.
            if (!InplaceUtils.SetNameOrAlias(entity, propValue, template))
            {
                return null;
            }

            // The returned PropertyAdapter carries the text left after cutting stereotype and
            // visibility, that is the name or alias, not the full edited text.
            return propValue == null ? null
                : new Elrevia.Together.OpenAPI3.Model.Utils.Properties.PropertyAdapter(propName, propValue, element);
        }
    }
}
