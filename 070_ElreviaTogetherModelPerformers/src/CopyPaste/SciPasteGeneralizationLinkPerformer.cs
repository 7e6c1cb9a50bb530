/*
 * Handles moves of generalization-style links and picks between a generalization and an
 * implementation by the meta types of the target container and of the link's destination. CanMove
 * asks whether the target container could create a child of the link's metaclass, using a link
 * template toward the same destination. GetLinkMetaclass and GetSciContainer apply one rule. An
 * interface container gives a generalization in the class's extends list. A non-interface
 * container with an interface destination gives an implementation in the implements list. Every
 * other case gives a generalization in the extends list.
 */
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Model.Enums;

using Elrevia.SCI;

namespace Elrevia.Together.ModelPerformers.CopyPaste
{
    public class SciPasteGeneralizationLinkPerformer : SciPasteLinkPerformer
    {
        /// <summary>
        /// Refuses when the target container is already the link's destination. Otherwise the
        /// container's own child-creation rule decides, with a template running from the container
        /// to the current destination.
        /// </summary>
        protected override bool CanMove( Element element, Entity container, Entity template )
        {
            bool canMove = false;
			Entity link = ModelSearchHelper.GetEntity(element);
            if( ((global::Elrevia.Together.OpenAPI3.Model.Elements.Link) link).Destination != container )
            {
                Entity templateForChild = TemplateHelper.CreateTemplateForLink(
                    container, ((global::Elrevia.Together.OpenAPI3.Model.Elements.Link) link).Destination as Entity );

                if( ((Container) container).canCreateChildEntity( link.getUniqueName().getMetaclass(), templateForChild ) )
                    canMove = true;
            }
            return canMove;
        }

        /// <summary>
        /// Example: moving into a class whose link destination is an interface yields
        /// rc:sc:ImplementationLink and "Implementation Link". Moving into an interface container
        /// yields a generalization whatever the destination, as does a class pointing at a class.
        /// </summary>
        protected override string GetLinkMetaclass( Element element, Entity container, out string regclass )
        {
	        Entity source = (element is Reference) ? ((Reference)element).getEntity() :
                                                            element as Entity;

            MetaInfo destinationMetaInfo = ModelAccess.getInstance().getMetaInfo(((PropertyMap)((global::Elrevia.Together.OpenAPI3.Model.Elements.Link) source).Destination).getPropertyValue( "$registrationClass" ));
            MetaInfo containerMetaInfo = ModelAccess.getInstance().getMetaInfo(((PropertyMap)container).getPropertyValue( "$registrationClass" ));

            string metaclassName;
            if( "mt:Interface" == containerMetaInfo.TheMetaType )
            {
                regclass = "rc:sc:GeneralizationLink";
                metaclassName = "Generalization Link";
            }
            else if( "mt:Interface" == destinationMetaInfo.TheMetaType )
            {
                regclass = "rc:sc:ImplementationLink";
                metaclassName = "Implementation Link";
            }
            else
            {
                regclass = "rc:sc:GeneralizationLink";
                metaclassName = "Generalization Link";
            }
                            
            return metaclassName;
        }


        protected override SciContainer GetSciContainer(Entity entity, Element pastedElement)
        {
            //For generalization one has to paste on ExtendsList if container is class and destination interface.
            SciContainer container = null;
            // Returns null unless the base code container is a class, and also when the pasted
            // element resolves to no entity.
            SciClass parent = base.GetSciContainer(entity, pastedElement) as SciClass;

			if( parent != null )
            {
		        Entity source = (pastedElement is Reference) ? ((Reference)pastedElement).getEntity() :
															pastedElement as Entity;

                if( source != null )
                {
                    MetaInfo destinationMetaInfo = ModelAccess.getInstance().getMetaInfo(((PropertyMap)((global::Elrevia.Together.OpenAPI3.Model.Elements.Link) source).Destination).getPropertyValue( "$registrationClass" ));
                    MetaInfo containerMetaInfo = ModelAccess.getInstance().getMetaInfo(((PropertyMap) entity).getPropertyValue( "$registrationClass" ));

                    // The order of tests matters: the container's meta type is checked before the
                    // destination's, so an interface container always uses its extends list.
                    if( "mt:Interface" == containerMetaInfo.TheMetaType )
                        container = parent.ExtendsList;
                    else if( "mt:Interface" == destinationMetaInfo.TheMetaType )
                        container = parent.ImplementsList;
                    else
                        container = parent.ExtendsList;
                }
            }

            return container;
        }

        /// <summary>
        /// Keeps the caller's model container even though the code goes into the class's extends or
        /// implements list.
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
