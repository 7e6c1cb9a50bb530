/*
 * Decides whether and where an association end link can be moved, putting its code into the
 * association class that the target container's unique identifier names. CanMove first applies the
 * base link checks. It then needs both that association class and the model node bound to the
 * link's code element, and asks the copy helper whether that node may move into the association
 * class. GetSciContainer resolves the same association class to its code container, while
 * GetEntityContainer leaves the model container as the caller gave it.
 */
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Model.Enums;

using Elrevia.Together.ModelPerformers.Basics;

using Elrevia.Together.InternalAPI.Util.Persistence;
using Elrevia.Together.InternalAPI.Diagnostics;
using static Elrevia.Together.OpenAPI3.SCI.SciHelperAccess;
using Elrevia.Together.OpenAPI3.Model.Extension.ModelClipboard;

using Elrevia.SCI;

namespace Elrevia.Together.ModelPerformers.CopyPaste
{
    public class SciPasteAssociationEndLinkPerformer : SciPasteLinkPerformer
    {
        /// <summary>
        /// Returns false at once when the target container or the moved entity is missing.
        /// Otherwise the base checks must pass and both lookups below must return non-null before
        /// the copy helper is asked, so any null leaves the answer false.
        /// </summary>
        protected override bool CanMove( Element element, Entity container, Entity template )
        {
            bool canMove = false;
			Entity entity = ModelSearchHelper.GetEntity(element);
			if( container == null || entity == null )
			{
				return false;
			}

            if( base.CanMove( element, container, template ) )
            {
                // The association class is taken from the target container's identifier, not from
                // the link being moved.
                Entity assocClass = GetCorrespondingAssociationClass( container );
				Entity destination = GetAssociationClassConnectorDestination(entity);
                // The copy helper judges moving the node found from the link's code into the
                // association class, using the same template.
                if( assocClass != null && destination!= null &&
                    ModelAccess.getInstance().getCopyHelper().CanMoveTo( destination, assocClass, template ) )
                    canMove = true;
            }
            return canMove;
        }

        /// <summary>
        /// Returns null when the entity is null or its identifier names no association class found
        /// as an entity in the model. Otherwise it returns that class's code element cast to a
        /// container, which is null if the code element is not a container.
        /// </summary>
        protected override SciContainer GetSciContainer(Entity entity, Element pastedElement) 
        {
            SciContainer result = null;
            if (entity != null)
            {
                //In fact established links cannot be mobed, so this case isn't relevant 
				Entity assocClass = GetCorrespondingAssociationClass(entity);
                if (assocClass != null)
                {
					result = SciUtils.FindCodeElement(assocClass) as SciContainer;
                }
            }
            return result;
        }
		/// <summary>
		/// Looks up the code element of the given entity and returns the model node bound to it, or
		/// null when the entity has no code element.
		/// </summary>
		private Entity GetAssociationClassConnectorDestination(Entity element)
		{
			Entity destination = null;
			SciObject objElement = (SciObject) SciUtils.FindCodeElement(element);
			if (objElement != null)
			{	
				destination = SciHelper.FindModelNode(objElement) as Entity;
			}	
			return destination;
		}

        /// <summary>
        /// Extracts an association class identifier from the entity's unique identifier and
        /// resolves it through the model. The result is null when the entity is null, no identifier
        /// can be extracted, or the element found is not an entity.
        /// </summary>
        private Entity GetCorrespondingAssociationClass( Entity entity )
        {
            Entity assocClass = null;
            if( entity != null )
            {
                string assocClassUin = UniqueNameUtil.extractAssociationClassUin( entity.getUniqueName().getUin() );
                if( assocClassUin != null )
                    assocClass = ModelAccess.getInstance().findElement( assocClassUin ) as Entity;
            }
            return assocClass;
        }

        /// <summary>
        /// Keeps the caller's model container even though the code goes into the association class.
        /// </summary>
        protected override Entity GetEntityContainer(SciObject sciContainer, Entity container)
        {
            //Particular case of SciPasteLinkPerformer.
            //Only in the case when the classifier containes the SciSourceObject
            //container is different of entityContainer.
            return container;
        }
    }

}
