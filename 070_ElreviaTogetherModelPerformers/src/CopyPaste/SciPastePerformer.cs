/*
 * Copies and moves model elements by acting on their SCI counterparts first and then creating or
 * locating the matching model node. Copy pastes a copy of the element's SCI element into the SCI
 * container resolved from the target, creates or reuses the model node, optionally adds a
 * reference under the template's ParentReference, and then PostPasteElement records old-to-new IDs
 * in the clipboard buffer for the element and its nested children. Move tries a direct SCI move,
 * falls back to cut and paste, then lets subclasses bind the SCI object and build the unique name
 * descriptor. The three mapping fields are reset at each PostPasteElement call and only serve that
 * call.
 */
using System;
using System.Resources;
using System.Collections;

using Elrevia.SCI;

using Elrevia.Together.InternalAPI;
using Elrevia.Together.InternalAPI.Diagnostics;
using Elrevia.Together.InternalAPI.Util;

using static Elrevia.Together.OpenAPI3.SCI.SciHelperAccess; //SciHelper
using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.ModelPerformers.Basics;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Extension;
using static Elrevia.Together.OpenAPI3.Resources.ResourcesAccess;
using Elrevia.Together.ModelBasics.DesignPerformers;


using Elrevia.Together.OpenAPI3.Model;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Extension.ModelClipboard;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Resources;

namespace Elrevia.Together.ModelPerformers.CopyPaste {
  /// <summary>
  /// Subclasses supply the descriptor creation and SCI binding used by Move, and may override the
  /// container mapping, reference template and post-step hooks.
  /// </summary>
  public abstract class SciPastePerformer : BasicPasteElementPerformer {

    /// <summary>
    /// Mapping strings of the entities GenerateIdMapping is currently inside; each push is matched
    /// by a pop after the recursive call.
    /// </summary>
    Stack _contextStack = new Stack();
    /// <summary>
    /// Entity ID of each original child to its mapping key.
    /// </summary>
    Hashtable _oldContextIDTable = new Hashtable();
    /// <summary>
    /// Mapping key to entity ID of each copied child; a later entity with the same key overwrites
    /// an earlier one.
    /// </summary>
    Hashtable _newContextIDTable = new Hashtable();

    protected abstract UniqueNameDescriptor CreateUniqueNameDescriptor(SciElement sciElement,
                                                                       Element element,
																	   Entity container);

    protected abstract void BindSciObject(Element element, SciElement sciElement);

    /// <summary>
    /// Default constructor.
    /// </summary>
    public SciPastePerformer() {}

    /// <summary>
    /// Copying follows the same rules as pasting.
    /// </summary>
    protected override bool CanCopy(Element element,
                                    Entity container,
                                    IClipboardBuffer buffer,
	                                Entity template) {
      return CanPaste(element, container, template);
    }

    /// <summary>
    /// Each step must succeed before the next: a resolvable SCI container, a code element for the
    /// original, a copy the container accepts, a pasted SciElement and a model node; otherwise null
    /// is returned and PostPasteElement is not run. A refused or vetoed reference is not fatal,
    /// since the new entity then becomes the result.
    /// </summary>
    protected override Element Copy(Element element,
                                    Entity container,
                                    IClipboardBuffer buffer,
                                    Entity template) {
      Element pastedDecorator = null;
      Entity pastedEntity = null;
      Entity orgEntity = GetEntity(element);
      Reference orgReference = element as Reference;
      // A template may carry the reference under which the pasted entity should also appear.
      Reference buildReference = template != null ? template.getObjectPropertyValue("ParentReference") as Reference : null;
      if (container != null) {
        SciContainer sciContainer = GetSciContainer(container, element);
        if (sciContainer != null) {
          SciElement subject = SciUtils.FindCodeElement(orgEntity);
          if (subject != null) {
            SciObject copiedSciObject = subject.Copy();
            if (copiedSciObject != null && sciContainer.CanPaste(copiedSciObject, null, false)) {

              SciElement pastedSciElement = sciContainer.Paste(copiedSciObject, null, false) as SciElement;
              if (pastedSciElement != null) {
                // The new node gets the original's registration class, so it is created as the
                // same kind of model element.
                pastedEntity = CreateModelNodeTemplate(container, 
                                                       pastedSciElement, 
                                                       orgEntity.getPropertyValue("$registrationClass"));
                if (pastedEntity != null) {
                  if (buildReference != null) {
                    try {
	                    Reference pastedReference = buildReference.addReference(pastedEntity, GetTemplateForReference());
	                    if(pastedReference != null) {
	                      if(orgReference != null) {
	                        DMPerformerUtil.CopyDesignProperies(pastedReference, orgReference);
	                      }
                        pastedDecorator = pastedReference;
                      } 
                    } catch (VetoException) {                      
                    }
                  }
                  if(pastedDecorator == null) {
                  	pastedDecorator = pastedEntity;
                  }
                  // Records original-to-copy IDs, nested children included, so later pastes
                  // through the same buffer, such as the association class link aspect, can find
                  // these copies.
                  PostPasteElement(element, pastedEntity, container, buffer);
                }
              }
            }                        
          }
        }  
      }
      return pastedDecorator;
    }
    
    /// <summary>
    /// Returns the Template for references..
    /// </summary>
    /// <returns>the Template for references.</returns>
    protected virtual Reference GetTemplateForReference() {
      // No reference template by default, so addReference receives null.
      return null;
    }

    /// <summary>
    /// Needs non-null arguments and a model entity for the element before the paste rules apply.
    /// </summary>
    protected override bool CanMove(Element element,
                                    Entity container,
                                    Entity template) {
      bool result = false;
      if (element != null && container != null) {
        Entity orgEntity = ModelSearchHelper.GetEntity(element);
        if (orgEntity != null) {
          result = CanPaste(element, container, template);
        }
      }
      return result;
    }

    /// <summary>
    /// Asks the SCI layer directly whether the element can move. A Project container is represented
    /// by its project's root namespace; any other container must resolve to a SciContainer, else
    /// the result is false.
    /// </summary>
    protected bool SciCanMove(Element element, Entity container) {
      bool result = false;
      SciElement sciElement = SciHelper.FindSciElement(element);
      SciContainer sciContainer = null;
      string metaClass = ((Element)container).getUniqueName().getMetaclass();
      if ("Project" == metaClass) {
        SciProject sciProject = SciHelper.FindSciProject((Element)container);
        sciContainer = sciProject.RootNamespace;
      } else {
        sciContainer = SciHelper.FindSciElement((Element)container) as SciContainer;
      }
      if (sciContainer != null && sciElement != null) {
        result = sciElement.CanMoveTo(sciContainer, null, false);
      }
      return result;
    }

    /// <summary>
    /// The ref container is replaced by the model node of the resolved SCI container before the
    /// subject is checked, so the caller sees the new container even when null is returned later.
    /// The unchanged value is kept and handed to PostMoveElement as target.
    /// </summary>
    protected override UniqueNameDescriptor Move(Element element,
                                                 ref Entity container,
                                                 Entity template) {
      UniqueNameDescriptor result = null;
      try {
        Entity originalContainer = container;
        Entity subjectNode = ModelSearchHelper.GetEntity(element);

        if (subjectNode != null) {
          SciContainer sciContainer = GetSciContainer(container, element);
          if (sciContainer == null) {
            return result; 
          }

          // In dependence of the sci perspectives a container might be changed
          container = GetEntityContainer(sciContainer as SciObject, container);
          SciElement subject = SciUtils.FindCodeElement(element);
          if (subject == null) {
            return result; 
          }
          SciElement movedSciElement = MoveSciElement(sciContainer, subject);

          if (movedSciElement == null) {
            return result; 
          }
          // Subclass hooks run in this order: bind, build the descriptor, then the post-move step
          // with both the new and the original container.
          BindSciObject(element, movedSciElement);

          result = CreateUniqueNameDescriptor(movedSciElement, element, container);
          PostMoveElement(element, subjectNode, container, originalContainer, template, result);
        }
      } catch (Exception e) {
        // Any failure is logged and the method returns whatever result held, normally null.
        GlobalLog.Instance.TraceException("ModelPerformers", this, e);
      }

      return result;
    }

    /// <summary>
    /// Prefers a direct move; otherwise, if the element can be cut, it is cut and pasted into the
    /// container. Returns null when neither route yields a SciElement.
    /// </summary>
    protected SciElement MoveSciElement(SciContainer sciContainer, SciElement subject) {
      if (subject.CanMoveTo(sciContainer, null, false))
        return subject.MoveTo(sciContainer, null, false);
      if (subject.CanCut()) {
        // The target is asked with a copy first, so the element is only cut when the container
        // accepts it.
        SciObject probeObject = subject.Copy();
        if (probeObject == null || !sciContainer.CanPaste(probeObject, null, false))
          return null;
        SciObject cuttedObject = subject.Cut();
        if (cuttedObject == null)
          return null;
        if (sciContainer.CanPaste(cuttedObject, null, false))
          return sciContainer.Paste(cuttedObject, null, false) as SciElement;
      }
      return null;
    }

    /// <summary>
    /// The default ignores the given container and returns the model node of the SCI container.
    /// </summary>
    protected virtual Entity GetEntityContainer(SciObject sciContainer, Entity container) {
      return SciHelper.FindModelNode(sciContainer) as Entity;
    }

    /// <summary>
    /// Return the localized meta class name.
    /// </summary>
    /// <param name="regClass">Then meta class to localize.</param>
    /// <returns>The localized meta class name.</returns>
    protected string getLocalizedMetaclassName(string regClass) {
      return ResManager.GetStringResource("MetaclassName", new Object[]{regClass});
    }


    /// <summary>
    ///  Perform some operation after element has been Copy.
    ///  Maps the ids of the original child elements to the ids of their copies
    ///  and copies the dependency links of the original element.
    /// </summary>
    /// <param name="element">Element on which Copy was performed.</param>
    /// <param name="newEntity">The copied entity.</param>
    /// <param name="container">Parent of received Element.</param>
    /// <param name="buffer">Clipboard buffer.</param>
    protected virtual void PostPasteElement(Element element,
                                            Entity newEntity,
                                            Entity container,
                                            IClipboardBuffer buffer) {

      Entity oldEntity = GetEntity(element);

      // map id of original element and Clone
      buffer.setCreatedId(oldEntity.getUniqueName().getID(), newEntity.getUniqueName().getID());

      // These tables are instance fields reused across calls, so they are emptied before each
      // mapping run.
      _contextStack.Clear();
      _oldContextIDTable.Clear();
      _newContextIDTable.Clear();
      string qualifiedName = oldEntity.getPropertyValue("$qualified_name");
      // A qualified name without a dot marks a type in the default package, which enables extra
      // short-name keys for links in the copied tree.
      bool isTypeInDefaultPackage = qualifiedName.LastIndexOf(".") == -1;

      // The original tree is walked first; only that walk registers outgoing links with the
      // buffer, and only the copied tree gets the extra link keys.
      GenerateIdMapping(oldEntity/*old entity*/, true, buffer, false);
      GenerateIdMapping(newEntity/*new entity*/, false, buffer, isTypeInDefaultPackage);

      IDictionaryEnumerator mapEnumerator = ((IDictionary)_oldContextIDTable).GetEnumerator();

      // store mapping to clipboard
      while (mapEnumerator.MoveNext()) {
        int oldClassId = (int)mapEnumerator.Key;
        string mappingString = mapEnumerator.Value as string;

        // Pairs each original child with the copied child that produced the same key. Example: an
        // Operation with key K under a parent with key P gets P//K in both trees, so the buffer
        // records its old ID to its new ID.
        object newClassId = _newContextIDTable[mappingString];
        int newClassUin = -1;
        if (newClassId != null)
          newClassUin = (int)newClassId;

        // A missing counterpart leaves -1, and only positive IDs are recorded.
        if (newClassUin > 0)
          buffer.setCreatedId(oldClassId, newClassUin);
      }
      CopyDependencyLinks(oldEntity, newEntity, buffer);
    }

    /// <summary>
    /// Perform some operation after element has been moved
    /// </summary>
    /// <param name="element">Element on which move was performed.</param>
    /// <param name="entity">The ModelNode associated with element.</param>
    /// <param name="container">Parent of element.</param>
    /// <param name="target">The original parent of the element.</param>
    /// <param name="descriptor">UniqueNameDescriptor representing element's UIN.</param>
    protected virtual void PostMoveElement(Element element, 
                                           Entity entity, 
                                           Entity container,
                                           Entity target,
                                           Entity template,
                                           UniqueNameDescriptor descriptor) {
    }

    /// <summary>
    /// Copies the dependency links associated with the original model element to 
    /// the copied model element.
    /// </summary>
    /// <param name="oldEntity">orgininal Element</param>
    /// <param name="newEntity">the copied Element.</param>
    /// <param name="buffer">clipboard buffer.</param>
    protected void CopyDependencyLinks(Entity oldEntity, Entity newEntity, IClipboardBuffer buffer) {
      // Only direct children are examined; each Dependency Link that is not an automatic one is
      // copied onto the new entity, and a veto skips just that link.
      EntityEnumeration childEntities = oldEntity.childEntities();
      while(childEntities.hasMoreElements()) {
        Entity childEntity = childEntities.next();
        string metaClass = childEntity.getUniqueName().getMetaclass();
        if("Dependency Link".Equals(metaClass)
          && ! SciUtils.IsAutoDependencyLink(childEntity)) {
          try {
            ModelAccess.getInstance().getCopyHelper().CopyTo(childEntity, newEntity, buffer, null);
          } catch (VetoException) {
          }
        }
      } // end of while childEnetities.hasMoreElements()      
    }

    /// <summary>
    /// Walks the children depth-first. A child's key joins only its direct parent's mapping string
    /// with its own, as P//C, not the whole chain, so a grandchild's key starts with its parent's
    /// string, not the top-level one. Original children are stored by ID, copied children by key.
    /// </summary>
    private void GenerateIdMapping(Entity container,
                                   bool isOldEntity,
                                   IClipboardBuffer buffer,
                                   bool checkTypesInDefalutPackage) {
      EntityEnumeration contextEntityEnum = container.childEntities();

      for(; contextEntityEnum.hasMoreElements();) {
        Entity contextEntity = contextEntityEnum.next();
        int entityId = contextEntity.getUniqueName().getID();
        // Extra short-name keys arise only for the copied tree and only when the type is in the
        // default package.
        string[] mappingStrings = GetMappingStrings(contextEntity, !isOldEntity && checkTypesInDefalutPackage);
        foreach (string mappingString in  mappingStrings) {
          string stringId = string.Empty;
          if (_contextStack.Count > 0)
            stringId = ((string)_contextStack.Peek()) + "//" + mappingString;
          else
            stringId = mappingString;
          // A child with two mapping strings is walked twice, once under each, so its descendants
          // are registered under both parent keys.
          _contextStack.Push(mappingString);

          if (isOldEntity) {
            if (LinkHelper.IsLink(contextEntity)) {
              // Links in the original tree are also reported to the buffer as outgoing links.
              buffer.addOutgoingLink(entityId);
            }
            _oldContextIDTable[entityId] = stringId;
          } else {
            _newContextIDTable[stringId] = entityId;
          }
          // recursive call to support nested classes etc.
          GenerateIdMapping(contextEntity, isOldEntity, buffer, checkTypesInDefalutPackage);

          // pop last pushed Id
          _contextStack.Pop();
        }
      }
    }

    /// <summary>
    /// Builds keys of the form metaclass@name. Operations use their SCI method signature, so
    /// overloads get distinct keys; without a SciMethod the name part is empty.
    /// </summary>
    private string[] GetMappingStrings(Entity evaluatedEntity, bool checkTypesInDefalutPackage) {
      string metaClass = evaluatedEntity.getUniqueName().getMetaclass();
  string name = null;
      string type = null;
      if ("Operation".Equals(metaClass)) {
        SciMethod scimethod = SciUtils.FindCodeElement(evaluatedEntity) as SciMethod;
        if(scimethod != null) {
          name = scimethod.Signature;
        }
      } else { 
        name = evaluatedEntity.getPropertyValue("$name");
        if (checkTypesInDefalutPackage) {
          if (metaClass == "Generalization Link" || metaClass == "Implementation Link") {
            if(((global::Elrevia.Together.OpenAPI3.Model.Elements.Link)evaluatedEntity).Destination != null && ModelSearchHelper.FindParentPackage(evaluatedEntity) == ModelSearchHelper.FindParentPackage((Entity)((global::Elrevia.Together.OpenAPI3.Model.Elements.Link)evaluatedEntity).Destination)) {
              int idx = name.LastIndexOf(".");
              if (idx > 0 && idx < name.Length - 1) {
                type = name.Substring(idx + 1);
              }
            }
          }			
        }
      }
      if (type == null) {
        return new string[]{metaClass + "@" + name};
      } else {
        return new string[]{metaClass + "@" + name, metaClass + "@" + type};
      }
    }

    /// <summary>
    /// Reuses an existing model node for the pasted SCI element. Only when none exists is a child
    /// of the given registration class created under the resolved container, with a template
    /// carrying the SciElement; a veto or an unresolvable container yields null.
    /// </summary>
    private Entity CreateModelNodeTemplate(Entity container, 
                                           SciElement pastedSciElement, 
                                           string registrationClass) {
      Element node = SciHelper.FindModelNode(pastedSciElement);
      if (node == null) {                
        Entity parent = GetContainer(container);
        if (parent != null) {
          Entity template = ((Element)parent).getModel().createEntityTemplate();      
          template.setObjectPropertyValue("SciElement", pastedSciElement);
          try {
		    node = parent.createChildEntity(registrationClass, template);
          } catch (VetoException) {
          }
        }
      }
      return node as Entity;
    }
    
    /// <summary>
    /// A reference collection maps to its parent only when that parent is a Package or Project,
    /// else null; any other entity is its own container.
    /// </summary>
    protected Entity GetContainer(Entity entity) {
      Entity container = null;
      if (entity != null) {
	    if (entity is ReferenceCollection) {
          Entity parent = entity.getParent();
          if (parent != null) {
            string metaClass = parent.getUniqueName().getMetaclass();
            if ("Package".Equals(metaClass) || "Project".Equals(metaClass)) {
              container = parent;
            } // end of if(metaClass.equals("Package"))
          }
        } else { // end of if(entity instanceof ReferenceCollection)
          container = entity;
        } // end of else
      } // end of if(container != null)
      return container;
    }

    /// <summary>
    /// A reference collection under a Package uses the package's code element, one under a Project
    /// and a Project itself use the project's root package, and any other entity uses its own code
    /// element. A reference collection under anything else, or a code element that is not a
    /// SciContainer, gives null.
    /// </summary>
    protected virtual SciContainer GetSciContainer(Entity entity, Element pastedElement) {
      SciContainer sciContainer = null;
      if (entity != null) {
        Entity container = null;
        if (entity is ReferenceCollection) {
          Entity parent = entity.getParent();
          if (parent != null) {
            string metaClass = parent.getUniqueName().getMetaclass();
            if ("Package".Equals(metaClass)) {
              container = parent;
            } else if ("Project".Equals(metaClass)) {
              sciContainer = SciUtils.GetProjectRootPackage(parent);
            } // end of if(metaClass.equals("Package"))
          }
        } else if (((Element)entity).getUniqueName().getMetaclass() == "Project") {
          sciContainer = SciUtils.GetProjectRootPackage(entity);
        } else { // end of if(entity instanceof ReferenceCollection)
          container = entity;
        } // end of else
        if (sciContainer == null && container != null) { // end of if(container != null)
          sciContainer = SciUtils.FindCodeElement(container) as SciContainer;
        }
      }
      return sciContainer;
    }
    
    /// <summary>
    /// default implementation for languages using the language name attribute 'language'
    /// </summary>
    /// <param name="element"></param>
    /// <param name="container"></param>
    /// <returns></returns>
    protected bool CheckForLanguages(Element element, Entity container) {
      // The element and the resolved container need the same non-null $language value; a container
      // GetContainer cannot resolve fails.
      bool result = false;
      Entity parent = GetContainer(container);
      if (parent != null) { // end of if(container != null)
        // CheckLanguages
        string containerLanguage = parent.getPropertyValue("$language");
        string elementLanguage = ModelSearchHelper.GetEntity(element).getPropertyValue("$language");
        if (elementLanguage != null && elementLanguage.Equals(containerLanguage)) {
          result = true;
        }
      }
      return result;
    }
    
    /// <summary>
    /// Check if the element is or that the current parent belongs to a library.
    /// </summary>
    /// <param name="element"></param>
    /// <param name="container"></param>
    /// <returns></returns>
    protected bool CheckForLibraryElement(Element element, Entity container) {
      // Returns true only when neither the element nor the container is a library element.
      bool isInLibrary = true;
      if (LibraryUtils.IsLibraryElement(element) || LibraryUtils.IsLibraryElement(container)) {
        isInLibrary = false;
      }
      return isInLibrary;
    }
    
    /// <summary>
    /// Checks wether element could be pasted under the given container.
    /// </summary>
    /// <param name="element">The element that is checked for pasting.</param>
    /// <param name="container">The container for the element.</param>
    /// <param name="template">The template Object.</param>
    /// <returns>boolean indicating the whether the element could be pasted.</returns>
    protected virtual bool CanPaste(Element element, Entity container, Entity template) {
      bool result = false;
      if (CheckForLibraryElement(element, container) && CheckForLanguages(element, container)) {
        // Project elements can never be pasted.
        if(((Element)element).getUniqueName().getMetaclass() == "Project")
			return false;
        MetaInfo containerInfo = ModelAccess.getInstance().getMetaInfo(container.getPropertyValue("$registrationClass"));
        MetaInfo metaInfo = ModelAccess.getInstance().getMetaInfo(element.getPropertyValue("$registrationClass"));
        Entity orgEntity = ModelSearchHelper.GetEntity(element);
        bool checkContainer = true;
        string metaType = metaInfo.TheMetaType;
        // When the container's meta type is mt:Interface and the element's $Extern value equals
        // the string True, the creation check is skipped and the result stays false.
        if (containerInfo.TheMetaType == "mt:Interface" && orgEntity.getPropertyValue("$Extern") == bool.TrueString) {
          checkContainer = false;
        }
        if (checkContainer) {
          // Otherwise the container decides whether it accepts a child of the element's
          // registration class.
          result = container.canCreateChildEntity(metaInfo.TheRegistrationClass, null);
        }
      }
      return result;
    }
    
    /// <summary>
    /// Prevent cycles when copy or move packages.
    /// </summary>
    /// <param name="subject">The moved or copied model element.</param>
    /// <param name="parent">The new parent for the element.</param>
    /// <returns></returns>
    protected bool CheckPackages(Entity subject, Entity parent) {
      // Walks from parent up through its ancestors, parent included; meeting the subject's ID
      // means the target lies inside the subject. Example: moving package A under its child B
      // visits B, then A, matches and returns false. Null arguments also give false.
      bool result = false;
      if (subject != null && parent != null) {
        result = true; 
        for (; parent != null; parent = parent.getParent()) { // end of while(parent.getParent() != null)
          if (parent.getUniqueName().getID() == subject.getUniqueName().getID()) {
            result = false;
            break;
          } // end of while(parent.getParent() != null)
        } // end of for(;parent != null; parent=parent.getParent())
      }
      return result;
    }

  } // end of class SciPastePerformer

}
