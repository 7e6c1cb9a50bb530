/*
 * Restricts moves of association links. The target must exist and must not be a namespace, the
 * base link checks must pass, and the copy helper must allow the link's source element to move
 * into the target container with the given template.
 */
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Model.Enums;

using Elrevia.Together.ModelPerformers.Basics;

using Elrevia.SCI;

namespace Elrevia.Together.ModelPerformers.CopyPaste
{
    public class SciPasteAssociationLinkPerformer : SciPasteLinkPerformer
    {
        protected override bool CanMove( Element element, Entity container, Entity template )
        {
            bool canMove = false;
            if (container == null)
                 return false;

			// can not be moved to a namespace (there is no exception thrown
			// and so no dialog is displayed).
			MetaInfo metaInfo = ModelAccess.getInstance().getMetaInfo(
				((PropertyMap)container).getPropertyValue("$registrationClass"));
			if (metaInfo.TheMetaType == "mt:Namespace") 
			{
				return false;
			}

            if( base.CanMove( element, container, template ) )
            {
				// A reference is unwrapped to its entity, and that entity is cast to a link so its
				// source end can be read.
				Entity source = (element is Reference) ? ((Reference)element).getEntity() :
                                                            element as Entity;
                if( ModelAccess.getInstance().getCopyHelper().CanMoveTo( ((global::Elrevia.Together.OpenAPI3.Model.Elements.Link) source).Source, container, template ) )
                    canMove = true;
            }
            return canMove;
        }
    }

}
