/*
 * Turns the SCI code model of a class into model links and child nodes, and edits that code when
 * the user creates links or members. The child-links performers read a class's implements list,
 * extends list, members and default class diagram, and pass each relationship they find to
 * AddDescriptor as a UniqueNameDescriptor. The child-nodes performer lists fields, methods,
 * properties, delegates and nested types in the same way. Each create performer first finds the
 * SciClass behind Parent, then has a subclass's CreateUNDescriptor change the code (paste an
 * inheritance, add a field, type or method) and hands the resulting descriptor to SetDescriptor.
 * Each factory returns a new performer of its own kind.
 */
using System;
using System.Collections;

using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.ModelBasics.DatabasePerformers;

using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Extension.Performers;

using Elrevia.Together.ModelPerformers.Basics;
using Elrevia.Together.ModelPerformers.ActorsAndUseCases;

using Elrevia.Together.OpenAPI3.SCI;

using Elrevia.Together.DesignModel.DSModel;
using Elrevia.Together.OpenAPI3.Model.Utils;

using SCI = Elrevia.SCI;

namespace Elrevia.Together.ModelPerformers
{
    /// <summary>
    /// Helpers shared by child-links performers that turn code references and design-diagram
    /// dependency links into link descriptors.
    /// </summary>
    public abstract class SciChildLinksPerformer : BasicChildLinksPerformer
    {
        /// <summary>
        /// Adds one autodependency link from the operation to its return type and one to each
        /// parameter's type. The method is cast to SciFunction and each type to SciReference to
        /// reach the referenced element. A null return or parameter type skips that link. A
        /// descriptor is added only when SetLinkParticipants returns true for the model elements
        /// found for both ends.
        /// </summary>
        protected void DetectDependenciesInOperation(SCI.SciMethod scmOperation)
        {
            SCI.SciType returnType = ((SCI.SciFunction)scmOperation).ReturnType;
            UniqueNameDescriptor un;
            if (returnType != null)
            {
                // A fresh descriptor is made for each candidate link, so a descriptor that was
                // rejected is never reused for the next one.
                un = SciUinDescriptorAdapter.CreateAutodependencyUNDescriptor();
                if(SetLinkParticipants(un, CMUtil.FindModelElement(scmOperation),
                    CMUtil.FindModelElement(((SCI.SciReference)returnType).ReferencedElement)) == true)
                {
                    AddDescriptor(un);
                }
            }
            // Each parameter is handled like the return type, with the operation as client and the
            // parameter's type as supplier.
            IEnumerator parameterEnumerator = ((SCI.SciFunction)scmOperation).ParameterList.Parameters.GetEnumerator();
            while (parameterEnumerator.MoveNext())
            {
                SCI.SciParameter scmParameter = parameterEnumerator.Current as SCI.SciParameter;
                SCI.SciType sciParameterType = ((SCI.SciVariable)scmParameter).Type;
                if (sciParameterType != null)
                {
                    un = SciUinDescriptorAdapter.CreateAutodependencyUNDescriptor();
                    if (SetLinkParticipants(un, CMUtil.FindModelElement(scmOperation),
                        CMUtil.FindModelElement(((SCI.SciReference)sciParameterType).ReferencedElement)) == true)
                        AddDescriptor(un);
                }
            }
        }

        /// <summary>
        /// Adds a descriptor for each Dependency Link on the entity's default class diagram whose
        /// first Client is this entity. Nothing is added when the entity has no default class
        /// diagram or that diagram has no design counterpart.
        /// </summary>
        protected void DetectDesignDependencies(Entity objEntity)
        {
            Entity objClassDiagram = ModelSearchHelper.FindDefaultClassDiagram(objEntity);
            if (objClassDiagram == null)
            {
                return;
            }

            IDSDiagram objDesignClassDiagram = FindDSElement(objClassDiagram) as IDSDiagram;
            if (objDesignClassDiagram == null)
            {
                return;
            }

            // The client id is read once. It is stored in every descriptor created below, after
            // the Client participant check has matched it.
            int nClientId = objEntity.getUniqueName().getID();
            // Find all dependency links on the diagram
            for (int i = 0; i < objDesignClassDiagram.RootElementsCount; i++)
            {
                IDSDiagramElement objDiagramElement = objDesignClassDiagram.getRootElementAt(i);
                string sMetaclass = objDiagramElement.getProperty("$metaclass");
                // skip diagram elements that are not dependency links
                if (!"Dependency Link".Equals(sMetaclass))
                {
                    continue;
                }
                // Participants are resolved before they are read, so the Supplier and Client
                // lookups below see the link's actual ends.
                ResolveLinkParticipants(objDiagramElement);
                // comparing client and supplier id
                while (objDiagramElement.getParticipants().getCount() > 1)
                {
                    ArrayList listSupplierObjs = objDiagramElement.getParticipants().getParticipants("Supplier");
                    if (listSupplierObjs.Count < 1)
                    {
                        break;
                    }
                    // Only the first Supplier participant is used; the same holds for Client
                    // below.
                    IDSParticipant objSupplier = listSupplierObjs[0] as IDSParticipant;
                    if (objSupplier == null)
                        break;

                    // The supplier id stored in the descriptor comes from the model element's
                    // unique name, not from the participant id.
                    Element objSupplierElement = ModelAccess.getInstance().findElement(objSupplier.Id);
                    if (objSupplierElement == null)
                    {
                        break;
                    }

                    ArrayList listClientObjs = objDiagramElement.getParticipants().getParticipants("Client");
                    if (listClientObjs.Count < 1)
                    {
                        break;
                    }
                    IDSParticipant objClient = listClientObjs[0] as IDSParticipant;
                    if (objClient == null || objClient.Id != objEntity.getUniqueName().getID())
                    {
                        break;
                    }

                    int nSupplierId = objSupplierElement.getUniqueName().getID();

                    AddDescriptor(CreateDesignLinkDescriptor(objDiagramElement, nClientId, nSupplierId));

                    break;
                }
            }
        }

        /// <summary>
        /// Wraps the design element in a descriptor and adds the Client id first, then the Supplier
        /// id. If the Client add fails, the Supplier is not tried. The method returns null when
        /// either add fails.
        /// </summary>
        protected UniqueNameDescriptor CreateDesignLinkDescriptor(IDSElement dsElement, int clientId, int supplierId)
        {
            UniqueNameDescriptor descriptor = new Elrevia.Together.ModelBasics.DesignPerformers.DesignUniqueNameDescriptorAdapter(
                dsElement);
            Participants participants = descriptor.getParticipants();
            bool bSuccess = participants.Add("Client", clientId);
            if (bSuccess)
            {
                bSuccess = participants.Add("Supplier", supplierId);
            }

            if (!bSuccess)
            {
                return null;
            }

            return descriptor;
        }
    }

    /// <summary>
    /// Builds the links that a Class entity has in its code: implementations, generalizations,
    /// member associations and dependencies, and design-diagram dependencies.
    /// </summary>
    public class ClassChildLinksPerformer : SciChildLinksPerformer
    {
        /// <summary>
        /// Only entities whose metaclass is exactly "Class" are handled, and only when a SciClass
        /// is found for them. Links are then collected in a fixed order: implementations,
        /// generalizations, design dependencies, members.
        /// </summary>
        protected override void DoGet(Entity objEntity) 
        {
            if (!objEntity.getUniqueName().getMetaclass().Equals("Class"))
            {
                return;
            }
            SCI.SciClass scmClass = SciHelperAccess.SciHelper.FindSciElement(objEntity) as SCI.SciClass;
            if (scmClass != null)
            {
                handleInheritanceHierarchy(objEntity, scmClass);
                handleGeneralizations(objEntity, scmClass);
                DetectDesignDependencies(objEntity);
                handleMembers(objEntity, scmClass);
            }
        }

        // e.g.
        // class scmClass implements interface supplierClass
        private void handleInheritanceHierarchy(Entity objEntity, SCI.SciClass scmClass)
        {
            // Each implements entry whose referenced element is a SciClass with a model element
            // becomes an Implementation Link. Other references are skipped.
            IEnumerator enumerator = scmClass.ImplementsList.Inheritences.GetEnumerator();
            while (enumerator.MoveNext())
            {
                SCI.SciInheritance inherit = enumerator.Current as SCI.SciInheritance;

                SCI.SciClass supplierClass = (inherit.ReferencedElement as SCI.SciClass);
                if (supplierClass == null)
                {
                    continue;
                }

                Element supplierElement = CMUtil.FindModelElement(supplierClass);
                if (supplierElement != null)
                {
                    UniqueNameDescriptor descriptor = SciUinDescriptorAdapter.CreateLinkUNDescriptor("Implementation Link",
                        scmClass, supplierClass, inherit);
                    AddDescriptor(descriptor);
                }
            }
        }

        // e.g.
        // class scmClass extends class supplierClass
        private void handleGeneralizations(Entity objEntity, SCI.SciClass scmClass)
        {
            // Works like the implements list above, but yields Generalization Links and also skips
            // System.Object, so that base class never produces a link.
            IEnumerator enumerator = scmClass.ExtendsList.Inheritences.GetEnumerator();
            while (enumerator.MoveNext())
            {
                SCI.SciInheritance inherit = enumerator.Current as SCI.SciInheritance;

                SCI.SciClass supplierClass = (inherit.ReferencedElement as SCI.SciClass);
                if (supplierClass == null || IsSystemObject(supplierClass))
                {
                    continue;
                }

                Element supplierElement = CMUtil.FindModelElement(supplierClass);
                if (supplierElement != null)
                {
                    UniqueNameDescriptor descriptor = SciUinDescriptorAdapter.CreateLinkUNDescriptor("Generalization Link",
                        scmClass, supplierClass, inherit);
                    AddDescriptor(descriptor);
                }
            }
        }

        /// <summary>
        /// An exact, case-sensitive match on the fully qualified name.
        /// </summary>
        private bool IsSystemObject(SCI.SciClass inheritedClass) 
        {
            return "System.Object".Equals(inheritedClass.QualifiedName);
        }
       
        // e.g. association or dependency link in class 
        private void handleMembers(Entity objEntity, SCI.SciClass scmClass)
        {
            // Fields become Association or Dependency Links and compound members become
            // Association Links. Methods are scanned for dependencies only when
            // m_bCreateDependency is set. An exception ends the whole scan without reporting
            // anything, so the members after the one that threw produce no links.
            try
            {
                IEnumerator enumerator = scmClass.Members.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    SCI.SciMember sciMember = enumerator.Current as SCI.SciMember;   
                    if (sciMember is SCI.SciField) 
                    {
                        SCI.SciField field = sciMember as SCI.SciField;

                        Element client = CMUtil.FindModelElement(field);
                        // A field's type is a SciType, which is always a SciReference.
                        Element supplier = CMUtil.FindModelElement(((SCI.SciReference)((SCI.SciVariable)field).Type).ReferencedElement);
                        
                        // A field with no model element, or whose type has no model element,
                        // produces no link.
                        if (client == null || supplier == null)
                        {
                            continue;
                        }

                        // check whether a dependency link
                        string sDocCommentProp = SciUtils.GetDocCommentProperty(field, "link");
                        string sLinkName = null;
                        // The doc-comment link property must be exactly "dependency", which is the
                        // value ClassCreateDependencyLinkPerformer writes. Any other value, or no
                        // value, makes the field an Association Link.
                        if ("dependency".Equals(sDocCommentProp))
                        {
                            sLinkName = "Dependency Link";
                        }
                        else
                        {
                            sLinkName = "Association Link";
                        }

                        UniqueNameDescriptor un = CMUtil.CreateLinkUNDescriptor(field, sLinkName);

                        // set client and supplier for link
                        if (!SetLinkParticipants(un, client, supplier))
                        {
                            continue;
                        }

                        AddDescriptor(un);
                    }
                    else if (sciMember is SCI.SciCompoundMember)
                    {
                        // A compound member always yields an Association Link from the member to
                        // the element its type references, and no doc comment is checked. The same
                        // null checks as for fields apply.
                        SCI.SciCompoundMember sciClassMember = sciMember as SCI.SciCompoundMember;

                        Element client = CMUtil.FindModelElement(sciClassMember);
                        Element supplier = CMUtil.FindModelElement((((SCI.SciReference)sciClassMember.Type).ReferencedElement));

                        if (client == null || supplier == null)
                            continue;

                        UniqueNameDescriptor un = CMUtil.CreateLinkUNDescriptor(sciClassMember, "Association Link");

                        // set client and supplier for link
                        if (!SetLinkParticipants(un, client, supplier))
                        {
                            continue;
                        }

                        AddDescriptor(un);
                    }
                    else if ((sciMember is SCI.SciMethod) && m_bCreateDependency)
                    {
                        DetectDependenciesInOperation(sciMember as SCI.SciMethod);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Association links are reported as not needing SCI binding. Every other id keeps the base
        /// decision, and so does an id with no model element.
        /// </summary>
        protected override bool IsSCIBindingRequired(int nId)
        {
            bool isSCIBindingRequired = base.IsSCIBindingRequired(nId);
            Element objElement = ModelAccess.getInstance().findElement(nId);
            if ((objElement != null) && "Association Link".Equals(objElement.getUniqueName().getMetaclass()))
            {
                isSCIBindingRequired = false;
            }
            return isSCIBindingRequired;
        }
    }

    public class ClassChildNodesPerformerFactory : PerformerFactory
    {
        public Performer createPerformer()
        {
            return new ClassChildNodesPerformer();
        }
    }

    /// <summary>
    /// Lists a class's code members and nested types as child nodes. An exception stops the listing
    /// without reporting anything.
    /// </summary>
    public class ClassChildNodesPerformer : BasicChildNodesPerformer
    {
        protected override void DoGet(Entity objEntity)
        {
            try
            {
                SCI.SciClass scmClass = CMUtil.FindCodeElement(objEntity) as SCI.SciClass;
                if (scmClass == null)
                {
                    return;
                }
                IEnumerator enumerator = scmClass.Members.GetEnumerator();
                SCI.SciMember member;
                while (enumerator.MoveNext())
                {
                    member = enumerator.Current as SCI.SciMember;

                    if (member is SCI.SciField)
                    {
                        // A field becomes a node only when its kind is ATTRIBUTE; fields of any
                        // other kind are skipped.
                        if (member.Kind == SCI.SciElementKind.ATTRIBUTE)
                        {
                            AddDescriptor(CMUtil.CreateUNDescriptor(member as SCI.SciField));
                        }
                    }
                    else if (member is SCI.SciMethod)
                    {
                        // Every method member becomes a node, whatever its kind.
                        AddDescriptor(CMUtil.CreateUNDescriptor(member as SCI.SciMethod));
                    }
                    else if (member is SCI.SciCompoundMember)
                    {
                        // Only compound members of kind DELEGATE or PROPERTY become nodes.
                        if ((member.Kind == SCI.SciElementKind.DELEGATE) || (member.Kind == SCI.SciElementKind.PROPERTY))
                        {
                            AddDescriptor(CMUtil.CreateUNDescriptor(member as SCI.SciCompoundMember));
                        }
                    }
                }
                // Nested types become nodes only when their kind is CLASS or INTERFACE.
                IEnumerator classEnuemrator = scmClass.Classes.GetEnumerator();
                while (classEnuemrator.MoveNext())
                {
                    SCI.SciClass nestedClass = classEnuemrator.Current as SCI.SciClass;
                    if ((nestedClass.Kind == SCI.SciElementKind.CLASS) || (nestedClass.Kind == SCI.SciElementKind.INTERFACE))
                    {
                        AddDescriptor(CMUtil.CreateUNDescriptor(nestedClass));
                    }
                }

            }
            catch (Exception)
            {
            }
        }
    }

    /// <summary>
    /// Base for creating a link from a class. DoCreate finds the SciClass behind Parent, lets the
    /// subclass edit the code and build the descriptor, and calls SetDescriptor only when that
    /// descriptor is not null.
    /// </summary>
    public abstract class ClassCreateLinkPerformer : BasicCreateLinkPerformer
    {
        protected abstract UniqueNameDescriptor CreateUNDescriptor(SCI.SciClass parentClass);

        /// <summary>
        /// This overload takes a display name and serves field-based links such as associations and
        /// dependencies.
        /// </summary>
        protected virtual UniqueNameDescriptor CreateLinkUNDescriptor(string sMetaclass,
            string sName, SCI.SciElement client, SCI.SciElement supplier)
        {
            return SciUinDescriptorAdapter.CreateLinkUNDescriptor(sMetaclass, sName, client, supplier);
        }

        /// <summary>
        /// This overload takes the inheritance element and serves the generalization and
        /// implementation links.
        /// </summary>
        protected virtual UniqueNameDescriptor CreateLinkUNDescriptor(string metaclass,
            SCI.SciElement client, SCI.SciElement supplier, SCI.SciElement inheritance)
        {
            return SciUinDescriptorAdapter.CreateLinkUNDescriptor(metaclass, client, supplier, inheritance);
        }

        protected override void DoCreate()
        {
            SCI.SciClass scmClass = CMUtil.FindCodeElement(Parent) as SCI.SciClass;
            if (scmClass == null)
                return;
            UniqueNameDescriptor uinDescriptor = CreateUNDescriptor(scmClass);
            if (uinDescriptor != null)
            {
                SetDescriptor(uinDescriptor);
            }
        }

        /// <summary>
        /// After the base check, a pair whose ends are both known must pass CMUtil.canBeReference.
        /// When either end is still null, the pair is allowed.
        /// </summary>
        protected override bool DoCanCreate()
        {
            if (!base.DoCanCreate())
            {
                return false;
            }
            if (Client != null && Supplier != null &&
                !CMUtil.canBeReference(Client, Supplier))
            {
                return false;
            }
            return true;
        }
    }

    public class ClassCreateGeneralizationLinkPerformerFactory : PerformerFactory
    {
        public Performer createPerformer()
        {
            return new ClassCreateGeneralizationLinkPerformer();
        }
    }

    /// <summary>
    /// Creates a generalization or implementation link by pasting a new inheritance into the parent
    /// class's code.
    /// </summary>
    public class ClassCreateGeneralizationLinkPerformer : ClassCreateLinkPerformer
    {
        protected override bool DoCanCreate()
        {
            // base class verification
            if (!base.DoCanCreate())
            {
                return false;
            }

            bool bCanCreateGeneralization = false;
            // While the supplier's meta info is still unknown, creation is allowed. Once it is
            // known, the supplier must be an Interface or a Class and must not be the parent
            // itself.
            if (SupplierMetaInfo == null)
            {
                return true;
            }
            // verify if supplier is Interface or Class
            if ("Interface" == SupplierMetaInfo.TheMetaclass || "Class" == SupplierMetaInfo.TheMetaclass)
            {
                // verify whether supplier and client are not the same
                bCanCreateGeneralization = !CMUtil.IsSameElement(Parent, Supplier);
            }

            return bCanCreateGeneralization;
        }

        /// <summary>
        /// Works like the base DoCreate, but first clears old generalization links when the
        /// supplier is a Class.
        /// </summary>
        protected override void DoCreate()
        {
            SCI.SciClass scmClass = CMUtil.FindCodeElement(Parent) as SCI.SciClass;

            if (scmClass == null)
                return;

            // if it is a class delete the other generalization links attached to the class
            if ("Class" == SupplierMetaInfo.TheMetaclass)
            {
                EntityEnumeration childrenEnum = ((Container)Parent).childEntities();
                while (childrenEnum.hasMoreElements())
                {
                    Entity child = childrenEnum.next();
                    if ((!child.isDeleted()) && ("Generalization Link" == child.getUniqueName().getMetaclass()))
                    {
                        child.delete();
                    }
                }
            }

            UniqueNameDescriptor uinDescriptor = CreateUNDescriptor(scmClass);

            if (uinDescriptor != null)
            {
                SetDescriptor(uinDescriptor);
            }
        }

        /// <summary>
        /// Builds a new inheritance that points at the supplier. A CLASS supplier is pasted into
        /// the extends list and gives a Generalization Link; an INTERFACE supplier goes into the
        /// implements list and gives an Implementation Link. The descriptor wraps the inheritance
        /// that Paste returns. If any step refuses, the result is null.
        /// </summary>
        protected override UniqueNameDescriptor CreateUNDescriptor(SCI.SciClass parentClass)
        {
            UniqueNameDescriptor uinDescriptor = null;

            // Generalization later further differentiated to implementation link.
            SCI.SciClass template = CMUtil.FindCMElementByTemplateID("Supplier", Template) as SCI.SciClass;

            if (template != null)
            {
                SCI.SciInheritance newInherit = SciUtils.GetSciFactory(parentClass).NewInheritance();
                if ((newInherit != null) && newInherit.CanSetReferencedElement(template))
                {
                    newInherit.ReferencedElement = template;
                    if (template.Kind == SCI.SciElementKind.CLASS)
                    {
                        if (parentClass.ExtendsList.CanPaste(newInherit, null, false))
                        {
                            newInherit = parentClass.ExtendsList.Paste(newInherit, null, false) as SCI.SciInheritance;
                            uinDescriptor = CreateLinkUNDescriptor("Generalization Link", parentClass, template, newInherit);
                        }
                    }
                    else if (template.Kind == SCI.SciElementKind.INTERFACE)
                    {
                        if (parentClass.ImplementsList.CanPaste(newInherit, null, false))
                        {
                            newInherit = parentClass.ImplementsList.Paste(newInherit, null, false) as SCI.SciInheritance;
                            uinDescriptor = CreateLinkUNDescriptor("Implementation Link", parentClass, template, newInherit);
                        }
                    }
                }
            }
            return uinDescriptor;
        }
    }

    public class ClassCreateImplementationLinkPerformerFactory : PerformerFactory
    {
        public Performer createPerformer()
        {
            return new ClassCreateImplementationLinkPerformer();
        }
    }

    /// <summary>
    /// Creates an implementation link. It accepts the same suppliers as the generalization
    /// performer, but builds a link only for interfaces.
    /// </summary>
    public class ClassCreateImplementationLinkPerformer : ClassCreateLinkPerformer
    {
        protected override bool DoCanCreate()
        {
            // base class verification
            if (!base.DoCanCreate())
            {
                return false;
            }
            
            bool bCanCreateImplementation = false;
            if (SupplierMetaInfo == null)
            {
                return true;
            }
            // verify if supplier is Interface or Class
            if ("Interface" == SupplierMetaInfo.TheMetaclass || "Class" == SupplierMetaInfo.TheMetaclass)
            {
                // verify whether supplier and client are not the same
                bCanCreateImplementation = !CMUtil.IsSameElement(Parent, Supplier);
            }


            return bCanCreateImplementation;
        }

        /// <summary>
        /// A supplier of kind CLASS passes DoCanCreate, but here it gives null, so DoCreate sets no
        /// descriptor. The metaclass is taken from ChildMetaInfo rather than fixed.
        /// </summary>
        protected override UniqueNameDescriptor CreateUNDescriptor(SCI.SciClass parentClass)
        {
            UniqueNameDescriptor uinDescriptor = null;

            SCI.SciClass template = CMUtil.FindCMElementByTemplateID("Supplier", Template) as SCI.SciClass;

            if (template != null && template.Kind == SCI.SciElementKind.INTERFACE)
            {
                SCI.SciInheritance newInherit = SciUtils.GetSciFactory(parentClass).NewInheritance();
                if ((newInherit != null) && newInherit.CanSetReferencedElement(template))
                {
                    newInherit.ReferencedElement = template;

                    if (parentClass.ImplementsList.CanPaste(newInherit, null, false))
                    {
                        newInherit = parentClass.ImplementsList.Paste(newInherit, null, false) as SCI.SciInheritance;
                        uinDescriptor = CreateLinkUNDescriptor(ChildMetaInfo.TheMetaclass, parentClass, template, newInherit);
                    }
                }
            }

            return uinDescriptor;
        }
    }

    public class ClassCreateAssociationLinkPerformerFactory : PerformerFactory
    {
        public Performer createPerformer()
        {
            return new ClassCreateAssociationLinkPerformer();
        }
    }

    /// <summary>
    /// Creates an association by adding an Attribute child to the parent, typed by the supplier's
    /// qualified name. The link then runs from that attribute's code element to the supplier.
    /// </summary>
    public class ClassCreateAssociationLinkPerformer : ClassCreateLinkPerformer
    {
        protected override UniqueNameDescriptor CreateUNDescriptor(SCI.SciClass parentClass)
        {
            UniqueNameDescriptor uinDescriptor = null;
            SCI.SciClass template = CMUtil.FindCMElementByTemplateID("Supplier", Template) as SCI.SciClass;

            if (template != null)
            {
                Entity objAttribute = ModelAccess.getInstance().createEntityTemplate();
                objAttribute.setPropertyValue("TypeName", template.QualifiedName);
                Entity objChild = ((Container)Parent).createChildEntity("Attribute", objAttribute);
                if (objChild != null)
                {
                    // The link's display name is the localized name of the child metaclass.
                    String sLocMetaclass = GetLocalizedMetaclassName(ChildMetaInfo.TheMetaclass);
                    uinDescriptor = CreateLinkUNDescriptor(ChildMetaInfo.TheMetaclass, sLocMetaclass, CMUtil.FindCodeElement(objChild), template);
                }
            }

            return uinDescriptor;
        }

        /// <summary>
        /// Association links never need SCI binding, which matches how ClassChildLinksPerformer
        /// treats existing association links.
        /// </summary>
        protected override bool IsSCIBindingRequired(int nId)
        {
            return false;
        }
    }

    public class ClassCreateDependencyLinkPerformerFactory : PerformerFactory
    {
        public Performer createPerformer()
        {
            return new ClassCreateDependencyLinkPerformer();
        }
    }

    /// <summary>
    /// Creates a dependency as a field, built like an association, and then marks that field.
    /// </summary>
    public class ClassCreateDependencyLinkPerformer : ClassCreateLinkPerformer
    {
        protected override UniqueNameDescriptor CreateUNDescriptor(SCI.SciClass parentClass)
        {
            UniqueNameDescriptor uinDescriptor = null;
            SCI.SciClass template = CMUtil.FindCMElementByTemplateID("Supplier", Template) as SCI.SciClass;

            if (template != null)
            {
                Entity objAttribute = ModelAccess.getInstance().createEntityTemplate();
                objAttribute.setPropertyValue("TypeName", template.QualifiedName);
                Entity objChild = ((Container)Parent).createChildEntity("Attribute", objAttribute);
                if (objChild != null)
                {
                    // If the new attribute has no SciField behind it, no descriptor is made,
                    // although the child entity has already been created.
                    SCI.SciField objField = CMUtil.FindCodeElement(objChild) as SCI.SciField;
                    if (objField != null)
                    {
                        // The field is made static and gets the doc-comment link property
                        // "dependency". That property is what makes ClassChildLinksPerformer
                        // report the field as a Dependency Link instead of an association.
                        SciUtils.SetSciProperty(objField, SCI.SciProperty.STATIC, true);
                        SciUtils.SetDocCommentProperty(objField, "link", "dependency");
                        string sLocMetaclass = GetLocalizedMetaclassName("Dependency Link");
                        uinDescriptor = CreateLinkUNDescriptor("Dependency Link", sLocMetaclass, objField, template);
                    }
                }
            }

            return uinDescriptor;
        }
    }

    /// <summary>
    /// Base for creating member nodes in a class. If a Sci element is already attached, it is
    /// described and no new code is added; otherwise the subclass adds code.
    /// </summary>
    public abstract class ClassCreateNodePerformer : BasicCreateNodePerformer
    {
        protected abstract UniqueNameDescriptor CreateUNDescriptor(SCI.SciClass parentClass);

        protected override void DoCreate()
        {
            SCI.SciClass scmClass = CMUtil.FindCodeElement(Parent) as SCI.SciClass;
            if (scmClass == null)
                return;

            UniqueNameDescriptor uinDescriptor;
            SCI.SciElement attachedSciElement = base.GetAttachedSciElement();
            if (attachedSciElement != null)
            {
                // create descriptor for existing sciElement instead of creating new one
                uinDescriptor = CMUtil.CreateUNDescriptor(attachedSciElement);
            }
            else
            {
                uinDescriptor = CreateUNDescriptor(scmClass);
            }
            if (uinDescriptor != null)
            {
                SetDescriptor(uinDescriptor);
            }
        }
    }

    public class ClassCreateClassPerformerFactory : PerformerFactory
    {
        public Performer createPerformer()
        {
            return new ClassCreateClassPerformer();
        }
    }

    /// <summary>
    /// Adds a nested type of kind CLASS to the parent, built from Template. If nothing is added,
    /// the result is null.
    /// </summary>
    public class ClassCreateClassPerformer : ClassCreateNodePerformer
    {
        protected override UniqueNameDescriptor CreateUNDescriptor(SCI.SciClass parentClass)
        {
            UniqueNameDescriptor uinDescriptor = null;

            SCI.SciElement sciElement = SciUtils.AddNewType(parentClass, SCI.SciElementKind.CLASS, Template);

            if (sciElement != null)
            {
                uinDescriptor = CMUtil.CreateUNDescriptor(sciElement);
            }

            return uinDescriptor;
        }
    }

    public class ClassCreateOperationPerformerFactory : PerformerFactory
    {
        public Performer createPerformer()
        {
            return new ClassCreateOperationPerformer();
        }
    }

    /// <summary>
    /// Adds a method built from Template to the parent class. If nothing is added, the result is
    /// null.
    /// </summary>
    public class ClassCreateOperationPerformer : ClassCreateNodePerformer
    {
        protected override UniqueNameDescriptor CreateUNDescriptor(SCI.SciClass parentClass)
        {
            UniqueNameDescriptor uinDescriptor = null;

            SCI.SciElement sciElement = SciUtils.AddNewMethod(parentClass, Template);

            if (sciElement != null)
            {
                uinDescriptor = CMUtil.CreateUNDescriptor(sciElement);
            }

            return uinDescriptor;
        }
    }

    public class ClassCreateAttributePerformerFactory : PerformerFactory
    {
        public Performer createPerformer()
        {
            return new ClassCreateAttributePerformer();
        }
    }

    /// <summary>
    /// Adds a field built from Template to the parent class. If nothing is added, the result is
    /// null.
    /// </summary>
    public class ClassCreateAttributePerformer : ClassCreateNodePerformer
    {
        protected override UniqueNameDescriptor CreateUNDescriptor(SCI.SciClass parentClass)
        {
            UniqueNameDescriptor uinDescriptor = null;

            SCI.SciElement sciElement = SciUtils.AddNewField(parentClass, Template);

            if (sciElement != null)
            {
                uinDescriptor = CMUtil.CreateUNDescriptor(sciElement);
            }

            return uinDescriptor;
        }
    }

    /// <summary>
    /// Supplies a new property-creation performer for each request.
    /// </summary>
    public class ClassCreatePropertyPerformerFactory : PerformerFactory
    {
        public Performer createPerformer()
        {
            return new ClassCreatePropertyPerformer();
        }
    }
}
