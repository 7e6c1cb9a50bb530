/*
 * Pastes and moves the link aspect that ties an association to its association class. Copy pastes
 * no SCI element of its own. Instead it finds the copy of the association class that the same
 * clipboard buffer already recorded, follows its AssociationClassConnectorAspect child to the
 * linked entity, and reuses or adds a reference to it. Move only derives a descriptor, and both
 * paste checks refuse the element's own association class as container.
 */
using System;

using Elrevia.SCI;

using Elrevia.Together.InternalAPI;
using Elrevia.Together.InternalAPI.Diagnostics;
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.InternalAPI.Util.Persistence;

using static Elrevia.Together.OpenAPI3.SCI.SciHelperAccess; //SciHelper
using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.ModelPerformers.Basics;

using Elrevia.Together.OpenAPI3.Model;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Extension.ModelClipboard;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.ModelBasics.DesignPerformers;
using Elrevia.Together.OpenAPI3.Model.Enums;

namespace Elrevia.Together.ModelPerformers.CopyPaste {

  /// <summary>
  /// Performer for pasting an element under a designated container element.
  /// </summary>
  public class SciPasteAssociationClassLinkAspectPerformer : SciPastePerformer {
    public SciPasteAssociationClassLinkAspectPerformer() :base() {}

    protected override bool CanMove(Element element, Entity container, Entity template) {
	  bool result = false;
	  if(base.CanMove(element, container, template) && CheckContainer(element, container)) {
        string id = ModelSearchHelper.GetEntity(element).getPropertyValue("@associationAsClass");
        if(id != null) {
          Entity associationClass = ModelAccess.getInstance().findElement(id) as Entity;
         if(associationClass != null) {
           result = ModelAccess.getInstance().getCopyHelper().CanMoveTo(associationClass, container, template);
         } else
         	result = true;
        }
      }
      return result;
    }

    protected override bool CanPaste(Element element, Entity container, Entity template) {
	  return base.CanPaste(element, container, template) && CheckContainer(element, container);
    }

    /// <summary>
    /// Replaces the base copy. It returns null when the original association class, its recorded
    /// copy, or an AssociationClassConnectorAspect child of that copy is missing.
    /// </summary>
    protected override Element Copy(Element element, Entity container, IClipboardBuffer buffer, Entity template) {
      Element pastedDecorator = null;
      Entity pastedAssociationClass = null;
      Reference orgReference = element as Reference;
      Entity orgEntity = GetEntity(element);
      Entity orgAssociationClass = ModelAccess.getInstance().findElement(UniqueNameUtil.extractAssociationClassUin(orgEntity.getUniqueName().getUin())) as Entity;
      if(orgAssociationClass != null) {
      	// getCreatedId maps an original ID to its copy, so this only succeeds after the
      	// association class itself was pasted through the same buffer.
      	Entity pasteAssociationClass = ModelAccess.getInstance().findElement(buffer.getCreatedId(orgAssociationClass.getUniqueName().getID())) as Entity;
      	if(pasteAssociationClass != null) {
      	  EntityEnumeration entities = pasteAssociationClass.childEntities();
	      	while(entities.hasMoreElements()) {
	      	  Entity ent = entities.next();
	      	  if(ent.getUniqueName().getMetaclass() == "AssociationClassConnectorAspect") {
	      	  	pastedAssociationClass = ((global::Elrevia.Together.OpenAPI3.Model.Elements.Link)ent).Destination as Entity;
              pastedDecorator = pastedAssociationClass;
	      	  	break;
	      	  }
	        }
      	}
      }
      if(pastedAssociationClass != null) {
        Reference buildReference = template != null ? template.getObjectPropertyValue("ParentReference") as Reference : null;
        if(buildReference != null) {
		  Reference existent = null;
          ReferenceEnumeration refs = buildReference.references();
      	  while (refs.hasMoreElements()) {
      	    Reference reference = refs.next();
      	    // A reference already pointing at the pasted entity, compared by ID, is reused, so no
      	    // second reference is added.
      	    if(reference.getEntity().getUniqueName().getID() == pastedAssociationClass.getUniqueName().getID()) {
      	    	existent = reference;
      	    	break;
      	    }
      	  }

      	  if(existent == null) {
            try {
              existent = buildReference.addReference(pastedAssociationClass, GetTemplateForReference());
            } catch(VetoException) { }
      	  }

          if(existent != null) {
        	if(orgReference != null) {
	      	  DMPerformerUtil.CopyDesignProperies(existent, orgReference);
        	}
            pastedDecorator = existent;
          }
        }
      }
      return pastedDecorator;
    }

    /// <summary>
    /// Unlike the base Move, nothing moves on the SCI side: container becomes the model node of its
    /// SCI container, and the descriptor comes from the subject's SciElement property. Any
    /// exception is logged and yields null, possibly after container was replaced.
    /// </summary>
    protected override UniqueNameDescriptor Move(Element element, ref Entity container, Entity template) {
      UniqueNameDescriptor result = null;
      try {
        Entity subjectNode = ModelSearchHelper.GetEntity(element);
        if (subjectNode != null) {
          SciContainer sciContainer = GetSciContainer(container, element);
          if (sciContainer != null) { 
            // In dependence of the sci perspektives a container might be changed
            container = GetEntityContainer(sciContainer as SciObject, container);
            SciElement associationClass = ((Element)subjectNode).getObjectPropertyValue("SciElement") as SciElement;
            if (associationClass != null) {
              result = SciUinDescriptorAdapter.CreateAssociationClassLinkAspectUNDescriptor(associationClass, (string)null);
            }
          }
        }
      } catch (Exception e) {
        GlobalLog.Instance.TraceException("ModelPerformers", this, e);
      } 
      return result;
    }

    /// <summary>
    /// Required by the base class; Move above builds its own descriptor.
    /// </summary>
    protected override UniqueNameDescriptor CreateUniqueNameDescriptor(SciElement sciElement,
                                                                       Element element,
                                                                       Entity container) {
      return null;
    }

    protected override void BindSciObject(Element element, SciElement sciElement) { }

    protected bool CheckContainer(Element element, Entity container) {
	  return ((Element)container).getUniqueName().getUin() != ModelSearchHelper.GetEntity(element).getPropertyValue("@associationAsClass");
    }
  }
}
