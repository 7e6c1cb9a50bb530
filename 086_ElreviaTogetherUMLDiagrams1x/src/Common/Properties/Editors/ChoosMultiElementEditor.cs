using System;
using System.Text;
using System.Windows.Forms;
using Elrevia.Together.InternalAPI.UI.Trees;
using Elrevia.Together.InternalAPI.UI.Choosers;
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Inspector;
using Elrevia.Together.OpenAPI3.Inspector.Basics;
using Elrevia.Together.OpenAPI3.Resources;
using static Elrevia.Together.OpenAPI3.Resources.ResourcesAccess;

namespace Elrevia.Together.UMLDiagrams1x.Common.Properties.Editors
{
	/// <summary>
	/// Chooses several elements from Together project tree and stores them
	/// as a comma separated list of qualified names.
	/// </summary>
	public abstract class ChoosMultiElementEditor : ChooseSingleElementEditor
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="editorId">the id of this editor</param>
		/// <param name="element">the edited element</param>
		/// <param name="title">the title</param>
		/// <param name="helpKeyword">the associated help keyword</param>
		public ChoosMultiElementEditor( String editorId, Element element, String title,
			String helpKeyword ) : base( editorId, element, title, helpKeyword ) {}

		/// <summary>
		/// Gets the value of this editor.
		/// </summary>
		/// <param name="sValue">the current editor value; should not be null and sould have the 
		/// length greater than zero.
		/// </param>
		/// <returns>
		/// the qualified names of the selected elements, or the current value if nothing was chosen
		/// </returns>
		override public String EditValue( String sValue )
		{
			// Kept as the result when the dialog is cancelled.
			String sNewValue = sValue;

			// The initial selection comes from the hook, which is empty unless a subclass
			// overrides it.
			MultiElementChooser chooser = CreateChooser( GetSelectedElementsForChooser( sValue ) ) ;

		    if ( DialogResult.OK == chooser.ShowDialog() )
		    {
                // OK with nothing selected yields an empty string, which clears the property.
                sNewValue = ConvertToString( chooser.SelectedElements );				
		    }

            chooser.Dispose();

			return sNewValue ;
		}

		private MultiElementChooser CreateChooser( IElementCollection selected )
		{
			String title = Title;
			Entity project = ModelSearchHelper.FindParentByMetaclass( EditedElement, "Project" );
			MultiElementChooser chooser;
			// Only design projects get the filtered project-root tree; others use the chooser's
			// default view.
			if ( ProjectUtils.IsDesignProject( project ) )
			{
				ElementTreeView view = new ElementTreeView( new TreeModel( getRoots(), new ValidateElement( IsElementVisible ) ) ) ;
                chooser = new MultiElementChooser( new ValidateElement (CanSelectElement ), title, selected, HelpKeyword, EditedElement, view ) ;
		    }
			else
				chooser = new MultiElementChooser( new ValidateElement (CanSelectElement ), title, selected, HelpKeyword, EditedElement )  ;
			return chooser;
		}

        /// <summary>
        /// Gets an IElementCollection instance representing the initial selection of the chooser.
        /// </summary>
        /// <param name="val">
        /// The current editor value; basically this is an encoded list of human-readable qualified names.
        /// </param>
        /// <returns>
        /// An IElementCollection;
        /// by default returns an empty collection since at input time the editor
        /// has no information about how to map the encoded list to
        /// the IElementCollection interface;
        /// subclasses should override this method to properly create an initial selection.
        /// </returns>
        protected virtual IElementCollection GetSelectedElementsForChooser( String val )
        {
            // Shared empty instance.
            return ElementCollection.EMPTY_COLLECTION;
        }

        /// <summary>
        /// Converts the chosen elements to a comma separated list of qualified names.
        /// </summary>
        /// <param name="selected">
        /// The result of the chooser.
        /// </param>
        /// <returns> 
        /// The comma separated qualified names.
        /// </returns>
        protected String ConvertToString( ElementEnumeration selected )
        {
            // Example: selected A.B and C gives "A.B,C"; no usable elements give "".
            StringBuilder sBuilder = new StringBuilder();
            while ( selected.hasMoreElements() )
            {
                Element element = selected.next();
                Entity entity = ModelSearchHelper.GetEntity( element );
                // Elements without an entity are skipped, so the list can be shorter than the
                // selection.
                if ( entity != null )
                {
                    sBuilder.Append( entity.getPropertyValue( "$qualified_name" ) );
                    sBuilder.Append( "," );
                }
            }
            // remove trailing ',' if any
            if ( sBuilder.Length > 0 )
                sBuilder.Remove( sBuilder.Length -1, 1);

            return sBuilder.ToString();
        }

		protected class MultiElementChooser : AdvancedElementChooser
		{
			private ValidateElement m_selectionValidator ;

			/// <summary>
			/// Creates an instance of this class configured with the specified list and the specified element view.
			/// </summary>
			public MultiElementChooser( ValidateElement selectionValidator, String title, IElementCollection selected,
				String help, Element element) : base( title, selected, help, element )
			{
				m_selectionValidator = selectionValidator;
			}
            public MultiElementChooser(ValidateElement selectionValidator, String title, IElementCollection selected,
                String help, Element element, ElementTreeView view)
                : base( title, selected, help, element, view )
			{
				m_selectionValidator = selectionValidator;
			}
			/// <summary>
			/// Returns an instance of MultiElementChooser.ListItem class.
			/// </summary>
			protected override IAdvancedListBoxItem CreateListBoxItem( Element element )
			{
				return new ListItem( ModelSearchHelper.GetEntity( element ) );
			}

			/// <summary>
			/// Both the base chooser rule and the editor's rule must accept an element before it is
			/// added.
			/// </summary>
			protected override bool CanAddToSelected( Element element )
			{
				return base.CanAddToSelected( element ) && m_selectionValidator( element );
			}

			protected  class ListItem : ElementListItem
			{
				public ListItem( Element element ) : base( element ){}

				public override String Text
				{
					// Entries are labelled by qualified name, the same text stored in the property
					// value.
					get { return ModelElementAsEntity.getPropertyValue("$qualified_name" );}
				}
			}
		}
	}
}
