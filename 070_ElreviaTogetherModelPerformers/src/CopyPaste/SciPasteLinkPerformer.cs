/*
 * Supplies the common paste and move rules for links between model elements and refuses every
 * copy. Pasting needs the library and language checks to pass. It then asks the target container
 * whether it could create a child of the link's registration class, with a template linking the
 * container to the link's destination. After a move, the link's unique name descriptor is built
 * from the metaclass returned by the overridable GetLinkMetaclass and from the code elements at
 * both ends.
 */
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Extension.ModelClipboard;
using static Elrevia.Together.OpenAPI3.SCI.SciHelperAccess;

using Elrevia.Together.ModelPerformers.Basics;

using Elrevia.SCI;

namespace Elrevia.Together.ModelPerformers.CopyPaste
{
    public class SciPasteLinkPerformer : SciPastePerformer
    {
        protected override bool CanPaste( Element element, Entity container, Entity template )
        {
            bool canPaste = false;
            if( CheckForLibraryElement( element, container ) && CheckForLanguages( element, container ) )
            {
				string regClass = ((PropertyMap) ModelSearchHelper.GetEntity(element)).getPropertyValue( "$registrationClass" );//NOI18N
                Entity templateForChild = ModelAccess.getInstance().createEntityTemplate();
                // The target container becomes the template's source end, so the check judges the
                // link as if it started from where it is pasted.
                Entity templateSource = container;
				Entity templateDest = ((global::Elrevia.Together.OpenAPI3.Model.Elements.Link) ModelSearchHelper.GetEntity(element)).Destination as Entity;
                TemplateHelper.CreateTemplateForLink( ref templateForChild, templateSource, templateDest ); 

                canPaste = ((Container) container).canCreateChildEntity( regClass, templateForChild );
            }
            return canPaste;
        }

        /// <summary>
        /// Returning false blocks copying for this performer and for any subclass that does not
        /// override it.
        /// </summary>
        protected override bool CanCopy(Element element, Entity container, IClipboardBuffer buffer, Entity template)
        {
            return false;
        }

        protected override UniqueNameDescriptor CreateUniqueNameDescriptor( SciElement sciElement, Element element, Entity container )
        {
            string regClass = null;
            // The registration class written by GetLinkMetaclass selects the localized metaclass
            // name. The destination's code element is looked up so the descriptor names both the
            // moved code element and the one it points to.
            string metaclass = GetLinkMetaclass( element, container, out regClass );
            string localizedMetaclass = getLocalizedMetaclassName( regClass );
            SciElement destElement = SciHelper.FindSciElement( ((global::Elrevia.Together.OpenAPI3.Model.Elements.Link) (Entity) element).Destination );
            return SciUinDescriptorAdapter.CreateLinkUNDescriptor( metaclass, localizedMetaclass, sciElement, destElement );
        }

        /// <summary>
        /// Binds the new pasted SCI object to the new element.
        /// </summary>
        /// <param name="element">the element that had been pasted in model.</param>
        /// <param name="sciElement">SCI Element that is part of the new SCI Document.</param>
        protected override void BindSciObject(Element element, SciElement sciElement)
        {
			SciHelper.BindSciObject( sciElement, element.getUniqueName().getID() );
        }

        /// <summary>
        /// By default, the registration class comes from the link entity's $registrationClass
        /// property and the metaclass from its unique name. Subclasses may return different values
        /// based on meta types.
        /// </summary>
        protected virtual string GetLinkMetaclass( Element element, Entity container, out string regclass )
        {
            regclass = ((PropertyMap) ModelSearchHelper.GetEntity(element)).getPropertyValue( "$registrationClass" );//NOI18N
            return element.getUniqueName().getMetaclass();

        }
    }
}
