using System;
using System.Collections;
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
    /// Editor to choose (multi-element) link destinations.
    /// </summary> 
    public abstract class ChooseLinkDestinationsEditor : ChoosMultiElementEditor
    {
        // The link type to create - subclasses must supply this.
        private String m_linkRegClass;
        /// <summary>
        /// Built on first use and kept for the life of the editor, so later changes to the links
        /// are not seen.
        /// </summary>
        private Hashset m_initialDestinations;

        /// <summary>
        /// The cast assumes the meta info returns a string array for this link class.
        /// </summary>
        protected static String[] getLinkDestinations(String sourceRegClass, String linkRegClass)
        {
            MetaInfo info = ModelAccess.getInstance().getMetaInfo(sourceRegClass);
            String[] transform = (String[])info.getLinkDestinations(linkRegClass);
            return transform;
        }


        /// <param name="id">The unique identifier of this editor.</param>
        /// <param name="element">
        /// The selected element for editing (supposed to be a container).
        /// </param>		
        /// <param name="title">
        ///  The title of the window.
        /// </param>
        /// <param name="helpKeyword">The help keyword.</param>
        /// <param name="linkRegClass">The type of the link associated with the property.</param>
        /// <seealso cref="Elrevia.Together.OpenAPI3.Inspector.Basics.PropertyEditor">
        /// </seealso>				 		
        public ChooseLinkDestinationsEditor( String id, Element element,
            String title, String helpKeyword, String linkRegClass )
            : base(id, element, title, helpKeyword)
        {

            m_linkRegClass = linkRegClass;
        }

        /// <summary>
        /// Existing destinations skip the canCreateChildEntity check, because that link already
        /// exists and a second one could be refused.
        /// </summary>
        protected override bool CanSelectElement(Element element)
        {
            bool canAdd = base.CanSelectElement(element);

            if (canAdd)
            {
                // Don't validate the desitination emement to be added, as the list already contains it
                if (m_initialDestinations == null)
                    m_initialDestinations = new Hashset((ICollection)GetSelectedElementsForChooser(null));

                Entity dest = ModelSearchHelper.GetEntity(element);
                if (!m_initialDestinations.Contains(dest))
                {
                    Entity template = TemplateHelper.CreateTemplateForLink(EditedElement, dest);
                    // Checks whether the model would allow a new link of this type from the edited
                    // element to dest.
                    canAdd = EditedElement.canCreateChildEntity(m_linkRegClass, template);
                }
            }

            return canAdd;
        }

		/// <summary>
		/// Gets the existing destinations of the edited element for the given link type. 
		/// </summary>
		/// <param name="val"> (unsed in this class, must be provided by subclasses)</param> 
		/// <returns> the existing destinations</returns>
		override protected IElementCollection GetSelectedElementsForChooser( String val )
		{
			ArrayList choiceList = new ArrayList();
			EntityEnumeration e = EditedElement.childEntities();
			while ( e.hasMoreElements() )
			{
				Entity n = e.next();
				// Only children whose registration class equals the link type count, and links
				// with no destination are dropped.
				if ( n.getMetaInfo().TheRegistrationClass == LinkRegClass )
				{
					Element dest = ( (Link)n ).Destination ;
					if ( dest != null )
						choiceList.Add( dest );
				}
			}
			return new ElementCollection( choiceList );
		}

		protected String LinkRegClass { get { return m_linkRegClass; } }

    }

}
