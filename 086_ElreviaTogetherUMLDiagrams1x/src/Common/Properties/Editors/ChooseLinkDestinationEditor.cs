using System;
using Elrevia.Together.InternalAPI.UI.Trees;
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Inspector.Basics;
using static Elrevia.Together.OpenAPI3.Resources.ResourcesAccess;

namespace Elrevia.Together.UMLDiagrams1x.Common.Properties.Editors
{
    /// <summary>
    /// Editor to choose a link destination.
    /// </summary>
    public abstract class ChooseLinkDestinationEditor : ChooseSingleElementEditor
    {
        // The link type to create - subclasses must supply this.
        private String m_sLinkType;

        /// <summary>
        /// The cast assumes the meta info returns a string array for this link class.
        /// </summary>
        protected static String[] getLinkDestinations( String sourceRegClass, String linkRegClass )
        {
            MetaInfo info = ModelAccess.getInstance().getMetaInfo(sourceRegClass);
            String[] transform = (String[])info.getLinkDestinations( linkRegClass );
            return transform;
        }

        /// <summary>
        /// Builds an instance of ChooseLinkDestinationEditor.
        /// </summary>
        /// <param name="id">The unique identifier of this editor.</param>
        /// <param name="element">
        /// The selected element for editing (supposed to be a container).
        /// </param>		
        /// <param name="title">
        ///  The title of the window.
        /// </param>
        /// <param name="helpKeyword">The help keyword.</param>
        /// <param name="linkRegClass">the type of the link associated with the property.</param>
        /// <seealso cref="Elrevia.Together.OpenAPI3.Inspector.Basics.PropertyEditor">
        /// </seealso>				 		
        public ChooseLinkDestinationEditor( String id, Element element,
            String title, String helpKeyword, String linkRegClass )
            : base(id, element, title, helpKeyword)
        {

            m_sLinkType = linkRegClass;
        }

        /// <summary>
        /// The current destination is accepted without the creation check, because re-choosing it
        /// creates no new link.
        /// </summary>
        protected override bool CanSelectElement(Element element)
        {
            bool canAdd = base.CanSelectElement(element);
            if (canAdd)
            {
                // Assumes every selectable element maps to an entity; a null here throws on
                // Equals.
                Entity dest = ModelSearchHelper.GetEntity(element);
                // GetSelectedEntity may return null when no link exists yet; every element then
                // goes through the check.
                if (!dest.Equals(GetSelectedEntity(null)))
                {
                    Entity template = TemplateHelper.CreateTemplateForLink(EditedElement, dest);
                    canAdd = EditedElement.canCreateChildEntity(m_sLinkType, template);
                }
            }

            return canAdd;
        }

		/// <summary>
		/// Gets the existing destination of the edited element for the given link type.
		/// </summary>
		/// <param name="sValue">
		/// (not used in this class, must be provided by subclasses) 
		/// </param>
		/// <returns>the existing destinations</returns> 
        protected override Entity GetSelectedEntity(String sValue)
        {
            EntityEnumeration e = EditedElement.childEntities();
            while (e.hasMoreElements())
            {
                Entity n = e.next();
                // Returns the first matching link whose destination is an entity; others are
                // ignored.
                if (n.getMetaInfo().TheRegistrationClass == m_sLinkType)
                {
                    Entity entity = ((Link)n).Destination as Entity;
                    if (entity != null)
                        return entity;
                }
            }
            return null;
        }

    }

}
