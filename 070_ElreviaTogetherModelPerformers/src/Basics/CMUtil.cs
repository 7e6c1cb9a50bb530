/*
 * Static helpers that connect Together model elements with their SCI code elements in both
 * directions and answer questions the performers ask about them. Lookups by template ID or by
 * element go through FindCodeElement, which hides deleted code elements, so callers get null
 * rather than a stale object. canBeReference depends on project dependencies, and InsertRelations
 * depends on class names resolved in a context project. isInherited and getInheritienceMetaclass
 * read the Supplier side of generalization and implementation links. IsLibraryElement climbs to
 * the owning package and checks its "$libraryImport" property, which the copy/cut performers use
 * to refuse library content.
 */
using System;
using System.Collections;

using Elrevia.SCI;
using Elrevia.SCI.Subset;

using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Extension.ModelClipboard;
using Elrevia.Together.OpenAPI3.Model.Extension.ModelObjectFilters;
using Elrevia.Together.OpenAPI3.Model.Extension.Performers;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Model.Utils.Properties;




using static Elrevia.Together.OpenAPI3.SCI.SciHelperAccess;

namespace Elrevia.Together.ModelPerformers.Basics {
/// <summary>
/// Every member is static, and the public constructor holds no state.
/// </summary>
public class CMUtil {
    public CMUtil() {
    }

    /// <summary>
    /// Reads the property named sId from the template as a model element ID and returns the live
    /// code element behind that model element, or null.
    /// </summary>
    public static SciElement FindCMElementByTemplateID(
        String sId,
        PropertyMap template) {
        SciElement retval = null;

        int elementId;
        // Any exception while reading or parsing, such as a null value or text like "abc", turns
        // into -1, so a bad ID yields null and not an exception; a stored "42" looks up model
        // element 42.
        try
        {
            elementId = Int32.Parse(template.getPropertyValue(sId));
        }
        catch
        {
            elementId = -1;
        }
        // -1 also means "no ID", so a template that really stores -1 returns null as well.
        if (elementId != -1)
        {
            retval = FindCodeElement(ModelAccess.getInstance().findElement(elementId));
        }

        return retval;
    }

    /// <summary>
    /// Find SciElement for a Together Entity/Reference element.
    /// Required since element may point at missing source file (which is Remove) 
    /// - FindElement then returns Null - and reference might need to created 
    /// (in CMUtil.setEntityAttribute)
    /// </summary>
    /// <param name="objElement"></param>
    /// <returns> SciElement or null </returns>
    public static SciElement FindCodeElement(Element objElement) {
        SciElement retval = SciHelper.FindSciElement(objElement);
        // A code element that is still found but flagged Deleted is treated the same as a missing
        // one.
        if (retval == null || retval.Deleted) {
            return null;
        }
        return retval;
    }

    /// <summary>
    /// Returns true when both elements have live code elements inside projects, and elem2's project
    /// is either elem1's own project or one of the projects GetDependencies lists for it. The check
    /// runs one way: with elem1 in A, where A depends on B, and elem2 in B, the result is true, but
    /// swapping the arguments gives false unless B also lists A.
    /// </summary>
    public static bool canBeReference(Element elem1, Element elem2) {
        SciObject sciElem1 = FindCodeElement(elem1);
        SciObject sciElem2 = FindCodeElement(elem2);

        if (sciElem1 == null || sciElem2 == null) {
            return false;
        }

        SciProject project1 = sciElem1.Project;
        SciProject project2 = sciElem2.Project;
        if (project1 == null || project2 == null) {
            return false;
        }

        if (project1 == project2) {
            return true;
        }
        else {
            // Dependencies are matched by reference; entries that are not a SciProject become null
            // and never match.
            IEnumerator iter = SciModelAccess.Model.GetDependencies(project1).GetEnumerator();
            while (iter.MoveNext()) {
                SciProject p = iter.Current as SciProject;
                if (project2 == p) {
                    return true;
                }
            }
        }

        return false;
    }

    //Needed for in (Folder) Diagrams for creating references on diagrams.
    /// <summary>
    /// Find corresponding Model Element for a SciElment object.
    /// Model Element needs to already exist.
    /// </summary>
    /// <param name="objCMElement">SciElement</param>
    /// <returns>Model Element or null if not found</returns>
    public static Element FindModelElement(SciElement objCMElement) {
        return SciHelper.FindModelElement(objCMElement);
    }

    /// <summary>
    /// Factory method to create UN descriptors for SciElements
    /// </summary>
    /// <param name="sciObject"></param>
    /// <returns>null if no mapping is defined</returns>
    public static UniqueNameDescriptor CreateUNDescriptor(SciObject sciObject) {
        // result stays null for any case not handled below, for example a SciField whose Kind is
        // not ATTRIBUTE, or a SciClass that is neither CLASS nor INTERFACE.
        UniqueNameDescriptor result = null;
        // Namespaces use the adapter's single-argument constructor; the other branches pass
        // metaclass, name, namespace, parameter text and the object itself.
        if (sciObject is SciNamespace) {
            SciNamespace sciNS = sciObject as SciNamespace;
            result = new SciUinDescriptorAdapter(sciNS);
        }
        else
        if (sciObject is SciClass)
        {
            SciClass sciClass = sciObject as SciClass;
            // Classes and interfaces are the only branches that pass the containing namespace.
            if (sciClass.Kind == SciElementKind.CLASS)
            {
                result = new SciUinDescriptorAdapter(
                    Basics.PerfConstant.CLASS_NAME,
                    sciClass.Name,
                    sciClass.Namespace,
                    null,
                    sciClass);
            }
            else
            if (sciClass.Kind == SciElementKind.INTERFACE)
            {
                result = new SciUinDescriptorAdapter(
                    Basics.PerfConstant.INTERFACE_NAME,
                    sciClass.Name,
                    sciClass.Namespace,
                    null,
                    sciClass);
            }
        }
        else
        if (sciObject is SciField)
        {
            SciField sciField = sciObject as SciField;
            if (sciField.Kind == SciElementKind.ATTRIBUTE)
            {
                result = new SciUinDescriptorAdapter(
                    Basics.PerfConstant.ATTRIBUTE_NAME,
                    sciField.Name,
                    null,
                    null,
                    sciField);
            }
        }
        else
        if (sciObject is SciMethod)
        {
            SciMethod sciMethod = sciObject as SciMethod;
            // Methods are mapped whatever their Kind, and they are the only case that passes the
            // parameter list text, in the fourth argument.
            result = new SciUinDescriptorAdapter(
                Basics.PerfConstant.OPERATION_NAME,
                sciMethod.Name,
                null,
                sciMethod.ParameterList.Text,
                sciMethod);
        }
        else
        if (sciObject is SciCompoundMember)
        {
            SciCompoundMember sciProperty = sciObject as SciCompoundMember;
            // Only compound members of PROPERTY kind get a descriptor; other compound members fall
            // through with null.
            if (sciProperty.Kind == SciElementKind.PROPERTY)
            {
                SciCompoundMember sciProp = sciObject as SciCompoundMember;
                result = new SciUinDescriptorAdapter(
                    Basics.PerfConstant.PROPERTY_NAME,
                    sciProp.Name,
                    null,
                    null,
                    sciProp);
            }
        }
        return result;
    }

    /// <summary>
    /// Builds a descriptor under the caller's metaclass for a field or compound member, and returns
    /// null for any other object; only the field branch marks the descriptor as a link through
    /// setLink(true).
    /// </summary>
    public static UniqueNameDescriptor CreateLinkUNDescriptor(SciObject sciObject, String metaclass)
    {
        SciUinDescriptorAdapter result = null;
        if (sciObject is SciField)
        {
            SciField sciField = (SciField)sciObject;
            result = new SciUinDescriptorAdapter(
                metaclass,
                sciField.Name,
                null,
                null, 
                sciField);
            result.setLink(true);
        }
        else
        if (sciObject is SciCompoundMember)
        {
            result = new SciUinDescriptorAdapter(
                metaclass,
                ((SciCompoundMember)sciObject).Name,
                null,
                null,
                (SciCompoundMember)sciObject);
        }
        return result;
    }

    /// <summary>
    /// Check to see if the SciNamespace object is a root Namespace.
    /// </summary>
    /// <param name="sciNamespace"></param>
    /// <returns>bool</returns>
    public static bool IsProjectSciNamespace(SciNamespace sciNamespace)
    {
        return true;
    }

    /// <summary>
    /// Replaces the parent entity's links of the given metaclass. It first deletes every child
    /// entity with that metaclass. It then resolves each name in relations as a class within
    /// contextProject and links the parent to that class's model element. Passing null relations
    /// only deletes. result is never changed, so the method returns true.
    /// </summary>
    internal static bool InsertRelations(Entity parentEntity, String[] relations, String linkMetaclass, SciProject contextProject)
    {
        bool result = true;
        EntityEnumeration chldrenEnumer = parentEntity.childEntities();
        while (chldrenEnumer.hasMoreElements())
        {
            Entity child = chldrenEnumer.next();
            if (linkMetaclass.Equals(child.getUniqueName().getMetaclass()))
            {
                child.delete();
            }
        }

        if (relations != null)
        {
            for (int i = 0; i < relations.Length; i++)
            {
                // Names are trimmed first, so an entry such as " B" still resolves to B.
                String relation = relations[i].Trim();
                SciClass sciClass = SciUtils.FindSciClass(relation, contextProject);
                Element relItem = FindModelElement(sciClass);
                // Names whose class has no model element are skipped without notice.
                if (relItem != null)
                {
                    int parentId = parentEntity.getUniqueName().getID();
                    int relId = relItem.getUniqueName().getID();
                    // CreateLink runs only after CanCreateLink accepts the same arguments, so a
                    // disallowed link is skipped instead of being attempted; the parent ID is
                    // passed both as the owner and as the first end.
                    if (ModelActionHelper.CanCreateLink(
                        parentId,
                        linkMetaclass,
                        parentId,
                        relId, -1))
                    {
                        ModelActionHelper.CreateLink(
                            parentId,
                            linkMetaclass,
                            parentId,
                            relId, -1);
                    }
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Returns true when some non-deleted child of parent is a "Generalization Link" or
    /// "Implementation Link" whose first Supplier participant is the same object as dependent; the
    /// search stops at the first match.
    /// </summary>
    internal static bool isInherited(Entity parent, Element dependent)
    {
        bool result = false;
        EntityEnumeration chldrenEnumer = parent.childEntities();
        while (chldrenEnumer.hasMoreElements())
        {
            Entity child = chldrenEnumer.next();
            if ((!child.isDeleted()))
            {
                String st = child.getUniqueName().getMetaclass();
                if (("Generalization Link" == st) || ("Implementation Link" == st))
                {
                    // Only the first supplier of each link is compared, and the comparison is by
                    // reference.
                    ElementEnumeration suppliers = ((Link)child).participants("Supplier");
                    if (suppliers != null && suppliers.hasMoreElements())
                    {
                        Element supplier = suppliers.next();
                        if (supplier == dependent)
                        {
                            result = true;
                            break;
                        }
                    }
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Returns the qualified name of the class on the Supplier end of the given link, reading only
    /// the first participant with that role. It returns null when there is no Supplier or the
    /// supplier has no live SciClass.
    /// </summary>
    internal static String getInheritienceMetaclass(Entity generalizationLink)
    {
        String result = null;
        ParticipantEnumeration participants = ((Link)generalizationLink).getParticipants();
        while (participants.hasMoreElements())
        {
            Participant participant = participants.next();
            if ("Supplier".Equals(participant.getRole()))
            {
                Element supplier = participant.getElement();
                SciClass sciClass = (FindCodeElement(supplier) as SciClass);
                // Either way the loop ends at the first Supplier participant.
                if (sciClass == null) break;
                result = sciClass.QualifiedName;
                break;
            }
        }
        return result;
    }

    /// <summary>
    /// An element counts as library content when its owning package, or the element itself if it is
    /// a package, has a non-null "$libraryImport" property value. A reference is first resolved to
    /// the entity it points at; any other element that is not an Entity yields false.
    /// </summary>
    public static bool IsLibraryElement(Element objElement)
    {
        bool retval = false;
        Entity entity = null;
        if(objElement.getElementType() == ElementType.REFERENCE)
        {
            entity = ((Reference)objElement).getEntity();
        }
        else
        {
            entity = objElement as Entity; 
        }

        if(entity != null)
        {
            Entity pkg = null;
            if (((Entity)entity).getUniqueName().getMetaclass() == PerfConstant.PACKAGE_NAME)
            {
                pkg = entity;
            }
            else
            {
                // If no parent with the package metaclass is found, pkg stays null and the result
                // is false.
                pkg = ModelSearchHelper.FindParentByMetaclass(entity, PerfConstant.PACKAGE_NAME);
            }
            if (pkg != null)
            {
                // Only the presence of a value counts; its content is not inspected.
                retval = !((((PropertyMap)pkg).getPropertyValue("$libraryImport") == null));
            }
        }
        return retval;
    }

}//End of CMUtil

}//End of namespace.
