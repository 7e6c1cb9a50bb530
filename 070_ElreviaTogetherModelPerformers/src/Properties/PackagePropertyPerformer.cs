/*
 * Serves package properties for a namespace that is backed by an SCI namespace code element. Name,
 * language, read-only flag and qualified name go through the base SCI performer. Package and
 * namespace paths are derived from the SCI qualified name. Other properties, including "@url", are
 * read from and written to the package's default diagram. Reads find that diagram through the
 * design model, while writes scan the entity's child reference collections for one marked
 * "$defaultDiagram".
 */
using System;
using System.Collections;

using Elrevia.SCI;
using Elrevia.Together.DesignModel.DSModel;
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.ModelPerformers.Basics;
using Elrevia.Together.OpenAPI3.Model;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Model.Utils.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils.Properties;
using Elrevia.Together.OpenAPI3.SCI;

namespace Elrevia.Together.ModelPerformers.Properties
{
    public class PackagePropertyPerformer : SciPropertyPerformer
    {
        /// <summary>
        /// Names advertised by PropertyNames. GetValue also answers "$qualified_name", "$profile"
        /// and diagram properties that are not listed here.
        /// </summary>
        private static Hashset _hs;
        private PropertyEnumeration _emptyEnumeration = EmptyEnumeration.getPropertyEnumeration();

        static PackagePropertyPerformer()
        {
            _hs = new Hashset();

            _hs.Add("$name");
            _hs.Add("$Namespace");
            _hs.Add("$Package");
            _hs.Add("$libraryImport");
            _hs.Add("$language");
            _hs.Add("$ReadOnly");
        }

        /// <summary>
        /// Returns null when no SCI namespace is found, even for properties that would otherwise
        /// come from the diagram.
        /// </summary>
        protected override string GetValue(Element element, string propName)
        {
            string value = null;

            SciNamespace sciNamespace = SciUtils.FindCodeElement(element) as SciNamespace;
            // When the first lookup fails, the parent's child entities are requested, their result
            // is discarded, and the lookup is tried once more.
            if (sciNamespace == null)
            {
                Entity parent = element.getParent();
                if (parent != null)
                {
                    parent.childEntities();
                }
                sciNamespace = SciUtils.FindCodeElement(element) as SciNamespace;
            }
            if (sciNamespace == null)
            {
                return value;
            }

            switch (propName)
            {
                case "$name":
                case "$language":
                case "$ReadOnly":
                    value = base.GetValue(element, propName);
                    break;
                case "$Package":
                    value = sciNamespace.QualifiedName;
                    break;
                case "$Namespace":
                    {
                        // Example: "A.B.C" gives "A.B". A name without a dot, such as "A" (index
                        // -1), or one whose only dot is first, such as ".A" (index 0), gives "".
                        string q = sciNamespace.QualifiedName;
                        int i = q.LastIndexOf(".");
                        if (i > 0)
                        {
                            value = q.Substring(0, i);
                        }
                        else
                        {
                            value = "";
                        }
                    }
                    break;
                case "$qualified_name":
                    value = base.GetValue(element, propName);
                    break;
                case "$libraryImport":
                    // The value works as a flag: "" when the namespace belongs to a library
                    // project, null otherwise.
                    value = (sciNamespace.Project.Kind == SciProjectKind.Library) ? "" : null;
                    break;
                case "$profile":
                    {
                        // $profile comes from the nearest ancestor entity whose metaclass is
                        // "Project"; it stays null when there is none.
                        Entity project = ModelSearchHelper.FindParentByMetaclass(ModelSearchHelper.GetEntity(element), "Project", true);
                        if (project != null)
                        {
                            value = ((PropertyMap)project).getPropertyValue("$profile");
                        }
                    }
                    break;
                case "referenced_property":
                    //don't set referencedProperties
                    value = null;
                    break;
                case "@url":
                default:
                    // Unlisted names are read from the default diagram found by the read-side
                    // lookup. The result is null if the package has no view marked as default.
                    Entity diagram = getDefaultDiagram(element, false);
                    if (diagram != null)
                    {
                        value = ((PropertyMap)diagram).getPropertyValue(propName);
                    }
                    break;
            }

            return value;
        }

        protected override bool CanSetValue(Element element, string propName, string propValue, Element template)
        {
            bool retVal = true;

            // The value is trimmed before the checks, matching the trimmed value that SetValue
            // passes on for "$name".
            propValue = propValue.Trim();

            switch (propName)
            {
                case "$name":
                    SciNamespace sciNamespace = SciUtils.FindCodeElement(element, template) as SciNamespace;
                    if (sciNamespace != null)
                    {
                        // If no SCI namespace is found, the name is accepted here; SetValue then
                        // returns null for it.
                        retVal = sciNamespace.CanSetName(propValue);
                    }
                    break;
                case "@url":
                    if (template != null && template.getObjectPropertyValue("SciElement") != null)
                    {
                        //do not add this property when default model is created 
                        return false;
                    }
                    else
                    {
                        Entity defaultDiagram = getDefaultDiagram(element, true);
                        if (defaultDiagram != null)
                        {
                            retVal = ((PropertyMap)defaultDiagram).canSetPropertyValue(propName, propValue);
                        }
                    }
                    break;
            }

            if (!retVal)
            {
                throw new VetoException(GetErrorMessage(element, propName, propValue));
            }
            
            return retVal;
        }

        /// <summary>
        /// "$name" is handled by the base performer after the design model prepares the package, by
        /// its ID, for renaming; the base result is returned unchanged. Every other property is
        /// written untrimmed to the default diagram, and a PropertyAdapter holding the trimmed
        /// value is returned. The method returns null when no SCI namespace or default diagram is
        /// found, or when the write throws anything other than a veto.
        /// </summary>
        protected override Property SetValue(Element element, string propName, string propValue, Element template)
        {
            bool ok = false;
            bool noPostProcessing = false;
            Property applyPack = null;

            SciNamespace sciNamespace = SciUtils.FindCodeElement(element, template) as SciNamespace;
            string trimmedNewValue = propValue == null ? null : propValue.Trim();
            if (sciNamespace == null)
            {
                return null;
            }

            try
            {
                // set name
                switch (propName)
                {
                    case "$name":
                        //uses the base class to set the name
                        DesignModelAccess.Model.PreparePackageForRename(element.getUniqueName().getID());
                        applyPack = base.SetValue(element, propName, trimmedNewValue, template);

                        ok = true;
                        noPostProcessing = true;

                        break;
                    case "@url":
                    default:
                        //set properties on the default diagram
                        {
                            // Uses the write-side lookup, which scans the entity's child reference
                            // collections.
                            Entity diagram = getDefaultDiagram(element, true);
                            if (diagram != null)
                            {
                                ((PropertyMap)diagram).setPropertyValue(propName, propValue);
                                ok = true;
                            }
                        }
                        break;
                }
            }
            catch (VetoException)
            {
                // Vetoes reach the caller. Any other exception is swallowed and leaves ok false,
                // so the method returns null.
                throw;
            }
            catch (Exception)
            {
            }

            if (!ok)
            {
                return null;
            }

            if (noPostProcessing)
            {
                return applyPack;
            }


            // apply SciElementName property
            return new PropertyAdapter(propName, trimmedNewValue, element);
        }

        protected override bool CanAddProperty(Element element, string propName, string propValue)
        {
            bool retVal = false;

            switch (propName)
            {
                case "@url":
                    {
                        Entity defaultDiagram = getDefaultDiagram(element, true);
                        if (defaultDiagram != null)
                        {
                            retVal = ((PropertyMap)defaultDiagram).canAddProperty(propName, propValue);
                        }
                    }
                    break;
            }

            return retVal;
        }

        protected override Property AddProperty(Element element, string propertyName, string propertyValue)
        {
            Property retVal = null;

            switch (propertyName)
            {
                case "@url":
                    {
                        Entity defaultDiagram = getDefaultDiagram(element, true);
                        if (defaultDiagram != null)
                        {
                            retVal = ((PropertyMap)defaultDiagram).addProperty(propertyName, propertyValue);
                        }
                    }
                    break;
            }

            return retVal;
        }

        protected override PropertyEnumeration Properties(Element element, string propName)
        {
            PropertyEnumeration fromBase = base.Properties(element, propName);
            PropertyEnumeration fromDiagram = null;

            switch (propName)
            {
                case "@url":
                case null:
                    {
                        Entity diagram = getDefaultDiagram(element, false);
                        if (diagram != null)
                        {
                            fromDiagram = ((PropertyMap)diagram).properties(propName);
                        }
                    }
                    break;
            }

            PropertyEnumeration pe = (fromDiagram == null) ? fromBase : PropertyEnumerationMerger.createMerged(new PropertyEnumeration[] { fromBase, fromDiagram });
            return pe;
        }

        /// <summary>
        /// Returns the shared static set itself, not a copy.
        /// </summary>
        protected override ICollection PropertyNames(Element element)
        {
            return _hs;
        }

        /// <summary>
        /// Deleted entities give null. With createIfNecessary false, it finds the design-model
        /// package by the entity's UIN and takes the first child view carrying "$defaultDiagram".
        /// That view is resolved in the element's model by numeric Id unless the Id is -1, then by
        /// UIN if that fails. With createIfNecessary true, it walks the entity's child reference
        /// collections and keeps the last one that has "$defaultDiagram".
        /// </summary>
        private Entity getDefaultDiagram(Element el, bool createIfNecessary)
        {
            ReferenceCollection atDefault = null;

            Entity ent = ModelSearchHelper.GetEntity(el);
            if (ent.isDeleted())
            {
                return null;
            }

            if (!createIfNecessary)
            {
                IDSDiagram defaultDiagram = null;

                //first search for a view marked as default
                IDSPackage package = DesignModelAccess.Model.FindByUid(ent.getUniqueName().getUin()) as IDSPackage;
                if (package != null)
                {
                    foreach (IDSElement view in package.GetChildElements())
                    {
                        if (view.getProperty("$defaultDiagram") != null)
                        {
                            defaultDiagram = (IDSDiagram)view;
                            break;
                        }
                    }

                    if (defaultDiagram != null)
                    {
                        if (defaultDiagram.Id != -1)
                        {
                            atDefault = (ReferenceCollection)el.getModel().findElement(defaultDiagram.Id);
                        }
                        if (atDefault == null)
                        {
                            atDefault = (ReferenceCollection)el.getModel().findElement(DesignModel.DSModel.DSUtils.UinHelper.getUin(defaultDiagram));
                        }
                    }
                }
            }
            else
            {
                ReferenceCollectionEnumeration children = ent.childReferenceCollections();
                while (children.hasMoreElements())
                {
                    ReferenceCollection child = children.next();
                    if (child.hasProperty("$defaultDiagram"))
                    {
                        atDefault = child;
                    }
                }
            }

            return atDefault;
        }
    }
}
