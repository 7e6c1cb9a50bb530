using System;

using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Extension.ModelClipboard;
using Elrevia.Together.OpenAPI3.Model.Utils;
using static Elrevia.Together.OpenAPI3.SCI.SciHelperAccess;

using Elrevia.Together.InternalAPI.Diagnostics;
using Elrevia.Together.DesignModel;
using Elrevia.Together.DesignModel.DSModel;
using static Elrevia.Together.DesignModel.DSModel.DSUtils;
using Elrevia.Together.ModelBasics.DesignPerformers;
using Elrevia.Together.InternalAPI.Util.Persistence;


using Elrevia.Together.ModelPerformers.Basics;

using Elrevia.SCI;

namespace Elrevia.Together.ModelPerformers.CopyPaste
{
    /// <summary>
    /// Parent class for SciPasteXXXPerformer classes that work with model nodes.
    /// </summary>
    public class SciPasteNodePerformer : SciPastePerformer
    {
        /// <summary>
        /// Creates the unique name descriptor using element's metaclass and name.
        /// </summary>
        /// <param name="sciElement">pasted SCI Element.</param>
        /// <param name="element">the element that had been pasted in model.</param>
        /// <param name="container">the container in which the element had been pasted.</param>
        /// <returns>the newly created unique name descriptor.</returns>
        protected override UniqueNameDescriptor CreateUniqueNameDescriptor(SciElement sciElement, Element element, Entity container)
        {
            // The descriptor comes from the SCI element alone, so the element and container passed
            // in have no effect on it.
            return SciUtils.CreateUNDescriptor(sciElement);
        }

        /// <summary>
        /// Binds the new pasted SCI object to the new element.
        /// </summary>
        /// <param name="element">the element that had been pasted in model.</param>
        /// <param name="sciElement">SCI Element that is part of the new SCI Document.</param>
		protected override void BindSciObject(Element element, SciElement sciElement)
        {
			// Nodes are bound by the model element's unique-name ID; links use a separate binding
			// call.
			SciHelper.BindSciObject(sciElement, element.getUniqueName().getID());
        }

		/// <summary>
		/// Dependency links are moved only when the moved entity's default class diagram differs
		/// from the target container's, and each moved link's diagram element is repointed to the
		/// new UIN.
		/// </summary>
		protected override void PostMoveElement(Element element, Entity entity, Entity container, Entity target, Entity template, UniqueNameDescriptor descriptor)
        {
            // changing moved dependency derivation to point also to the destination element
            ReferenceCollection defaultCD = ModelSearchHelper.FindDefaultClassDiagram(entity);
            ReferenceCollection defaultTargetCD = ModelSearchHelper.FindDefaultClassDiagram(container);
			// Nothing happens when the source has no default class diagram, or when both
			// containers share the same one.
			if( defaultCD != null && !defaultCD.Equals( defaultTargetCD ) )
            {
                ModelSearchHelper.FindDefaultClassDiagram(container);
                // The entity is cast to Container here, so this only works for entities that are
                // containers.
                EntityEnumeration childrenEnum = ((Container)entity).childEntities();
                while (childrenEnum.hasMoreElements())
                {
                    Entity subEntity = childrenEnum.next();
					// The metaclass is matched against an exact display string, so a renamed
					// metaclass would silently skip these links.
					if (subEntity.getUniqueName().getMetaclass() == "Dependency Link")
                    {
                        DMPerformerUtil.MoveElement(subEntity, defaultTargetCD, template);

                        // Only links that have a diagram element get a new source, and that source
                        // is the UID from the descriptor created after the move.
                        IDSDiagramElement dsElement = DMPerformerUtil.FindDSElement(subEntity) as IDSDiagramElement; 
                        if( dsElement != null )
                            dsElement.setSource( UinHelper.getUid(descriptor.getUin()));
                    }
                }
            }
        }
    }
}
