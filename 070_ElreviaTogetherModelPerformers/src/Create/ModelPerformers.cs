namespace Elrevia.Together.ModelPerformers.Create {
    using System;
    using System.Collections;
    using System.Diagnostics;
    using Elrevia.SCI;
    using Elrevia.Together.DesignModel.DSModel;
    using Elrevia.Together.InternalAPI.Diagnostics;
    using Elrevia.Together.InternalAPI.Util;
    using Elrevia.Together.InternalAPI.Util.Persistence;
    using Elrevia.Together.ModelBasics.BasicPerformers;
    using Elrevia.Together.ModelPerformers.Basics;
    using Elrevia.Together.OpenAPI3.Model.Elements;
    using Elrevia.Together.OpenAPI3.SCI;
    
    public class CreateImplementationLinkPerformer : SciCreateLinkPerformer {
        protected override bool CanCreate(Entity parent, string childMetaclass, Entity template, Entity source, Entity destination) {
            // The registration class is adjusted for the actual source and destination before the
            // base check runs, so the base check sees the corrected metaclass.
            childMetaclass = SciUtils.InheritanceLink.AdjustRegistrationClass(source, destination, childMetaclass);
            bool flag = base.CanCreate(parent, childMetaclass, template, source, destination);
            if (flag && destination != null) {
                MetaInfo info = ModelAccess.getInstance().getMetaInfo(((PropertyMap)destination).getPropertyValue("$registrationClass"));
                // The extra checks apply only when the target is an interface. The link is refused
                // if the parent and the destination are parts of each other, or if the target does
                // not reside in the source's project.
                if ("mt:Interface" == info.TheMetaType) {
                    flag = !SciUtils.AreParts(parent, destination) && SciUtils.TargetResidesInProject(source, destination);
                }
            }
            return flag;
        }
        
        protected override UniqueNameDescriptor Create(Entity parent, string childMetaclass, Entity template, Entity source, Entity destination) {
            #region SCI_CODE
            // The adjusted metaclass is not read later in this method; the adjustment is repeated
            // here so that it matches CanCreate.
            childMetaclass = SciUtils.InheritanceLink.AdjustRegistrationClass(source, destination, childMetaclass);
            SciClass child = SciHelperAccess.SciHelper.FindSciElement((Element) parent) as SciClass;
            if (child == null) {
                return null;
            }
            SciClass destinationItem = SciUtils.FindCodeElement((Element) destination) as SciClass;
            if (destinationItem == null) {
                return null;
            }
            UniqueNameDescriptor descriptor = null;
            SciInheritance newElement = SciUtils.GetSciFactory(child).NewInheritance();
            // An inheritance that cannot reference the destination, for example an invalid target,
            // aborts before anything is pasted into the child.
            if ((newElement == null) || !newElement.CanSetReferencedElement(destinationItem)) {
                return null;
            }
            string text = null;
            if (template != null) {
                text = base.getTemplateElementProperty(template, "$name");
            }
            // A template name that is empty or only whitespace falls back to binding the
            // inheritance directly to the destination class instead of to reference text.
            if ((text != null) && (text.Trim() != string.Empty)) {
                newElement.ReferenceText = text;
            } else {
                newElement.ReferencedElement = destinationItem;
            }
            // The destination's kind chooses the list the inheritance goes into: a class goes into
            // ExtendsList as a generalization, an interface into ImplementsList. Any other kind,
            // or a paste that is refused, leaves descriptor null and nothing is created.
            if (destinationItem.Kind == SciElementKind.Class) {
                if (child.ExtendsList.CanPaste((SciObject) newElement, null, false)) {
                    newElement = child.ExtendsList.Paste((SciObject) newElement, null, false) as SciInheritance;
                    descriptor = SciUinDescriptorAdapter.CreateLinkUNDescriptor("Generalization Link", newElement);
                }
            } else if ((destinationItem.Kind == SciElementKind.Interface) && child.ImplementsList.CanPaste((SciObject) newElement, null, false)) {
                newElement = child.ImplementsList.Paste((SciObject) newElement, null, false) as SciInheritance;
                descriptor = SciUinDescriptorAdapter.CreateLinkUNDescriptor("Implementation Link", newElement);
            }
            return descriptor;
            #endregion
        }
    }
    
    public class CreateIndexerPerformer : SciCreateNodePerformer {
        
        protected override UniqueNameDescriptor CreateUNDescriptor(SciElement parentElement, Entity template) {
            #region SCI_CODE
            UniqueNameDescriptor descriptor = null;
            SciClass sciClass = parentElement as SciClass;
            if (sciClass != null) {
                SciElement newIndexer = SciUtils.AddNewIndexer(sciClass, template);
                if (newIndexer != null) {
                    descriptor = SciUtils.CreateUNDescriptor(newIndexer);
                }
            }
            return descriptor;
            #endregion
        }
    }
    
    public class CreateInterfacePerformer : NamedElementCreateTier, ClassifierTrait {
        
        protected override SciElementKind GetElementKind() {
            return SciElementKind.Interface;
        }
    }
    
    public class InterfaceCreateAssociationLinkPerformer : CreateAssociationLinkPerformer {
        
        protected override string GetSourceCodeMemberRegClass(string profile) {
            // Only the "uml15" profile maps the source-code member of an association to
            // "rc:Property". Any other profile yields null.
            if ("uml15" == profile) {
                return "rc:Property";
            }
            return null;
        }
    }
    
    public class InterfaceCreateGeneralizationLinkPerformer : SciCreateLinkPerformer {
        
        protected override bool CanCreate(Entity parent, string childMetaclass, Entity template, Entity source, Entity destination) {
            childMetaclass = SciUtils.InheritanceLink.AdjustRegistrationClass(source, destination, childMetaclass);
            bool flag = base.CanCreate(parent, childMetaclass, template, source, destination);
            if (flag && destination != null) {
                MetaInfo info = ModelAccess.getInstance().getMetaInfo(((PropertyMap)destination).getPropertyValue("$registrationClass"));
                // For interface targets this adds CanCreateGeneralization to the checks used by
                // the implementation-link performer.
                if ("mt:Interface" == info.TheMetaType) {
                    flag = !SciUtils.AreParts(parent, destination) && SciUtils.IsGeneralizationLinkOk(source, destination) && SciUtils.TargetResidesInProject(source, destination);
                }
            }
            return flag;
        }
        
        protected override UniqueNameDescriptor Create(Entity parent, string childMetaclass, Entity template, Entity source, Entity destination) {
            #region SCI_CODE
            childMetaclass = SciUtils.InheritanceLink.AdjustRegistrationClass(source, destination, childMetaclass);
            SciClass child = SciHelperAccess.SciHelper.FindSciElement((Element) parent) as SciClass;
            if (child == null) {
                return null;
            }
            SciClass destinationItem = SciUtils.FindCodeElement((Element) destination) as SciClass;
            if (destinationItem == null) {
                return null;
            }
            string name = base.getTemplateElementProperty(template, "$name");
            UniqueNameDescriptor descriptor = null;
            // When IsMultipleInheritenceAllowed returns false, every existing entry in the extends
            // list is removed before the new base is added, so the class ends up with exactly one
            // base. The base implementation always returns true, so only subclasses that override
            // it get this single-base behaviour.
            if (!IsMultipleInheritenceAllowed(child, destinationItem)) {
                // The entries are copied into a separate list first and deleted afterwards,
                // because deleting while enumerating ExtendsList.Inheritences would change the
                // collection under the live enumerator.
                ArrayList incorrectInheritences = new ArrayList();
                IEnumerator inheritences = child.ExtendsList.Inheritences.GetEnumerator();
                while (inheritences.MoveNext()) {
                    SciInheritance inheritence = inheritences.Current as SciInheritance;
                    if (inheritence != null) {
                        incorrectInheritences.Add(inheritence);
                    }
                }
                foreach (SciInheritance inheritence in incorrectInheritences) {
                    inheritence.Delete();
                }
            }
            SciInheritance newElement = child.Project.GetFactory().NewInheritance();
            if ((newElement != null) && newElement.CanSetReferencedElement(destinationItem)) {
                // Unlike the implementation-link performer, any non-null name is used as reference
                // text, including an empty or whitespace string. Here the template is also passed
                // to getTemplateElementProperty without a null check.
                if (name != null) {
                    newElement.ReferenceText = name;
                } else {
                    newElement.ReferencedElement = destinationItem;
                }
                if (child.ExtendsList.CanPaste((SciObject) newElement, null, false)) {
                    newElement = child.ExtendsList.Paste((SciObject) newElement, null, false) as SciInheritance;
                    descriptor = SciUinDescriptorAdapter.CreateLinkUNDescriptor("Generalization Link", newElement);
                }
            }
            return descriptor;
            #endregion
        }
        
        protected virtual bool IsMultipleInheritenceAllowed(SciClass srcClass, SciClass destClass) {
            return true;
        }
    }
    
    public class CreateNamespacePerformer : SciCreateNodePerformer {
        
        protected override UniqueNameDescriptor CreateUNDescriptor(SciElement parent, Entity template) {
            #region SCI_CODE
            UniqueNameDescriptor descriptor = null;
            SciNamespace namespace2 = parent as SciNamespace;
            // The name is read before the parent type is checked. The third argument is passed to
            // the template-property lookup as true.
            string name = base.getTemplateElementProperty(template, "$name", true);
            if (namespace2 != null) {
                SciNamespace namespace3 = SciUtils.AddNewNamespace(namespace2, name);
                if (namespace3 != null) {
                    this.afterCreateSciElement(namespace3, template);
                    descriptor = SciUtils.CreateUNDescriptor(namespace3);
                }
            }
            return descriptor;
            #endregion
        }
        
        /// <summary>
        /// This is intentionally empty, so the base post-creation step does nothing for namespaces
        /// while CreateUNDescriptor still calls it.
        /// </summary>
        protected override void afterCreateSciElement(SciElement element, Entity template) {
        }
        
        protected override void bindModelElement(Entity entity) {
            #region SCI_CODE
            base.bindModelElement(entity);
            // The node's Id is copied from its unique name onto the design-model package. The cast
            // result is used without a check, so this relies on the UIN resolving to an
            // IDSPackage.
            IDSPackage package = DesignModelAccess.Model.FindByUid(entity.getUniqueName().getUin()) as IDSPackage;
            package.Id = entity.getUniqueName().getID();
            #endregion
        }
    }
    
    public class CreateOperationPerformer : SciCreateNodePerformer {
        
        protected override UniqueNameDescriptor CreateUNDescriptor(SciElement parentElement, Entity template) {
            #region SCI_CODE
            UniqueNameDescriptor descriptor = null;
            SciClass sciClass = parentElement as SciClass;
            if (sciClass != null) {
                SciElement newMethod = SciUtils.AddNewMethod(sciClass, template);
                if (newMethod != null) {
                    this.afterCreateSciElement(newMethod, template);
                    descriptor = SciUtils.CreateUNDescriptor(newMethod);
                }
            }
            return descriptor;
            #endregion
        }
    }
    
    public class CreateOperatorPerformer : SciCreateNodePerformer {
        
        protected override UniqueNameDescriptor CreateUNDescriptor(SciElement parentElement, Entity template) {
            #region SCI_CODE
            UniqueNameDescriptor descriptor = null;
            SciClass sciClass = parentElement as SciClass;
            if (sciClass != null) {
                SciElement newOperator = SciUtils.AddNewOperator(sciClass, template);
                if (newOperator != null) {
                    descriptor = SciUtils.CreateUNDescriptor(newOperator);
                }
            }
            return descriptor;
            #endregion
        }
    }
    
    public class PostNamespaceCreatePerformer : BasicPostCreatePerformer {
        
        protected override void PostCreate(Entity parent, Entity child, Entity template) {
        }
    }
    
    public class CreateProjectPerformer : BasicCreateNodePerformer {
        
        protected override UniqueNameDescriptor Create(Entity parent, string childMetaclass, Entity template) {
            #region SCI_CODE
            UniqueNameDescriptor descriptor = null;
            // The project already exists as an SciElement attached to the template, so nothing is
            // generated here; only a descriptor is produced for it.
            SciProject project = template.getObjectPropertyValue("SciElement") as SciProject;
            if (project != null) {
                descriptor = SciUinDescriptorAdapter.CreateProjectUNDescriptor(project);
            }
            return descriptor;
            #endregion
        }
        
        /// <summary>
        /// Project nodes are always creatable; Create still returns null when the template carries
        /// no SciProject.
        /// </summary>
        protected override bool CanCreate(Entity parent, string childMetaclass, Entity template) {
            return true;
        }
        
        protected override void bindModelElement(Entity entity) {
            // Project nodes are bound through SciUtils rather than the base binding.
            SciUtils.BindNodeWithModel(entity);
        }
    }
    
    public class CreatePropertyPerformer : NamedElementCreateTier {
        
        protected override UniqueNameDescriptor CreateUNDescriptor(SciElement parentElement, Entity template) {
            #region SCI_CODE
            UniqueNameDescriptor descriptor = null;
            SciClass sciClass = parentElement as SciClass;
            if (sciClass != null) {
                SciElement newProperty = SciUtils.AddNewProperty(sciClass, template);
                if (newProperty != null) {
                    this.afterCreateSciElement(newProperty, template);
                    descriptor = SciUtils.CreateUNDescriptor(newProperty);
                }
            }
            return descriptor;
            #endregion
        }
    }
    
    public class CreateStructPerformer : SciCreateNodePerformer, ClassifierTrait {
        
        protected override SciElementKind GetElementKind() {
            return SciElementKind.Struct;
        }
    }
}
namespace Elrevia.Together.ModelPerformers.Delete {
    using System;
    using Elrevia.SCI;
    using Elrevia.Together.InternalAPI.Diagnostics;
    using Elrevia.Together.InternalAPI.Util;
    using Elrevia.Together.ModelBasics.BasicPerformers;
    using Elrevia.Together.ModelPerformers.Basics;
    using Elrevia.Together.OpenAPI3.Model.Elements;
    using Elrevia.Together.OpenAPI3.SCI;
    
    // Basics/SciDeletePerformer.cs holds the other version of this class, which is built (once);
    using SciDeletePerformer = Elrevia.Together.ModelPerformers.Basics.SciDeletePerformer;
#if DELETE_SCI_DELETE_PERFORMER
    public class SciDeletePerformer : BasicDeletePerformer {
        
        protected override bool CanDelete(Entity entity) {
            SciElement element = SciUtils.FindCodeElement((Element) entity);
            // Elements of single-file projects are never deletable through the model, regardless
            // of what the element itself allows.
            return ((element != null) && ((element.Project.Kind != SciProjectKind.Library) && element.CanDelete()));
        }
        
        protected override bool Delete(Entity entity) {
            #region SCI_CODE
            bool flag = false;
            SciElement element = SciUtils.FindCodeElement((Element) entity);
            if (element != null) {
                // Deleting an element that is already deleted is logged as a logic error rather
                // than thrown, and the method reports false.
                if (element.Deleted) {
                    GlobalLog.Instance.Trace(70, "Logic error", "ModelPerformers", this, "Deleting deleted element", "Deleting element that is already deleted, {0}", new object[] {
                                entity.ToString()});
                } else {
                    // A failure in Delete is caught and logged, and the method returns false so
                    // the caller sees that the code was not removed.
                    try {
                        element.Delete();
                        flag = true;
                    } catch (Exception ex) {
                        GlobalLog.Instance.TraceException("ModelPerformers", this, ex);
                        GlobalLog.Instance.Trace(80, "Logic error", "ModelPerformers", this, "Failed to delete element", "Failed to delete element, {0}", new object[] {
                                    entity.ToString()});
                    }
                }
            }
            return flag;
            #endregion
        }
    }
#endif
    
    public class AssociationLinkDeletePerformer : SciDeletePerformer {
        
        protected override bool Delete(Entity entity) {
            #region SCI_CODE
            SciElement element = SciHelperAccess.SciHelper.FindSciElement((Element) entity);
            if (element != null) {
                try {
                    // An association held only as an "@Associates" doc-comment property is removed
                    // by clearing that property on the model node, not by deleting code. Only
                    // associations without the tag delete the element.
                    string str = SciUtils.GetDocCommentProperty(element, "@Associates");
                    if (((str != null) && (str.Trim().Length > 0))) {
                        Element element2 = SciHelperAccess.SciHelper.FindModelNode(element);
                        if (element2 != null) {
                            ((PropertyMap) element2).setPropertyValue("@Associates", (string) null);
                        }
                    } else if (element.CanDelete()) {
                        element.Delete();
                    }
                } catch (Exception exception) {
                    GlobalLog.Instance.TraceException("ModelPerformers", this, exception);
                }
            }
            // This always reports success, even when the element was not found, could not be
            // deleted, or threw an exception.
            return true;
            #endregion
        }
    }
    
    public class InheritanceLinkDeletePerformer : SciDeletePerformer {
        
        protected override bool Delete(Entity entity) {
            #region SCI_CODE
            bool flag = false;
            SciInheritance inheritance = SciHelperAccess.SciHelper.FindSciElement((Element) entity) as SciInheritance;
            if (inheritance != null) {
                try {
                    inheritance.Delete();
                    flag = true;
                } catch {
                }
            }
            return flag;
            #endregion
        }
    }
    
    public class ProjectDeletePerformer : BasicDeletePerformer {
        
        protected override bool CanDelete(Entity entity) {
            return true;
        }
        
        /// <summary>
        /// Deleting a project node never touches the code and always reports success.
        /// </summary>
        protected override bool Delete(Entity entity) {
            return true;
        }
    }
}
namespace Elrevia.Together.ModelPerformers {
    using System;
    using Elrevia.SCI;
    using Elrevia.Together.InternalAPI.Diagnostics;
    using Elrevia.Together.InternalAPI.Util;
    using Elrevia.Together.InternalAPI.Util.Persistence;
    using Elrevia.Together.ModelBasics.BasicPerformers;
    using Elrevia.Together.ModelPerformers.Basics;
    using Elrevia.Together.OpenAPI3.Model.Elements;
    using Elrevia.Together.OpenAPI3.SCI;
    
    public class FindSciAssociationClassLinkAspectPerformer : BasicFindElementPerformer {
        
        protected override UniqueNameDescriptor FindElement(string uin) {
            #region SCI_CODE
            UniqueNameDescriptor descriptor = null;
            // The association-class UIN is embedded in the link UIN. If it cannot be extracted,
            // the lookup yields null.
            string text = UniqueNameUtil.extractAssociationClassUin(uin);
            if (text != null) {
                Entity entity = ModelAccess.getInstance().findElement(text) as Entity;
                // Only entities registered as "rc:AssociationClass" are resolved, and the
                // descriptor is scoped to the UIN of the entity's parent.
                if (((entity != null) && (MetaInfoUtils.GetMetaInfo(entity).TheRegistrationClass == "rc:AssociationClass"))) {
                    SciClass item = SciUtils.FindCodeElement((Element) entity) as SciClass;
                    if (item != null) {
                        descriptor = SciUinDescriptorAdapter.CreateNodeUNDescriptor(entity.getUniqueName().getMetaclass(), item.Name, item, entity.getParent().getUniqueName().getUin());
                    }
                }
            }
            return descriptor;
            #endregion
        }
        
        /// <summary>
        /// Lookup by fully qualified name is not supported for this aspect, so it always returns
        /// null.
        /// </summary>
        protected override UniqueNameDescriptor FindElementByFqn(string fqn, Element[] scopes) {
            return null;
        }
        
        protected override void bindModelElement(Entity entity) {
            SciElement item = SciUtils.FindCodeElement((Element) entity);
            if (item != null) {
                ((SciHelperEx) SciHelperAccess.SciHelper).setLinkedDescriptor(item, entity.getUniqueName());
            }
        }
    }
}
