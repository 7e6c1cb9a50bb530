using System;
using System.Collections;
using System.Windows.Forms;
using Elrevia.Together.InternalAPI.UI.Trees;
using Elrevia.Together.InternalAPI.UI.Choosers;
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.OpenAPI3.Inspector;
using Elrevia.Together.OpenAPI3.Inspector.Basics;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Resources;
using static Elrevia.Together.OpenAPI3.Resources.ResourcesAccess;

namespace Elrevia.Together.UMLDiagrams1x.Common.Properties.Editors
{

	/// <summary>
	/// Chooses an element from Together project tree.
	/// </summary>
	public abstract class ChooseSingleElementEditor : PropertyEditor , IExternalPropertyEditor
	{
		/// <summary>
		/// Resource key, resolved lazily into the title by the Title property.
		/// </summary>
		private string m_sTitleKey ;

		/// <summary>
		/// The title of this editor's Chooser
		/// </summary>
		private string m_sTitle = null ;

		/// <summary>
		/// The help keyword associated with this editor's Chooser
		/// </summary>
		private string m_sHelpKeyword ;

		/// <summary>
		/// The edited element
		/// </summary>
		private Entity m_entity ;


		/// <summary>
		/// Gets the register-classes which a selection tree node should be created for.
		/// Eg. public override Hashset getVisibleRegClasses() {
		///	return visibleClasses; }
		/// 
		/// @return a set of register-classes which a selection tree node should be created for
		///	or <em>null</em> for all register-classes.
		/// </summary>
		protected abstract Hashset getVisibleRegClasses() ;

		/// <summary>
		/// Gets the register-classes which can be selected/chosen in the chooser.
		/// </summary>
		/// <returns>a set of register-classes which can be selected/chosen in the chooser.</returns>
		protected abstract Hashset getSelectableRegClasses() ;


		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="editorId">the id of this editor</param>
		/// <param name="element">the edited element</param>
		/// <param name="titleKey">the key for the title of the chooser dialog window</param>
		/// <param name="helpKeyword">the associated help keyword</param>
		public ChooseSingleElementEditor( String editorId, Element element,
			String titleKey, String helpKeyword ): base( editorId, PropertyEditorType.Modal )
		{
			// Only the entity form of the element is kept; every later check and property query
			// goes through it.
			m_entity = ModelSearchHelper.GetEntity( element ) ;
			m_sTitleKey = titleKey ;
			m_sHelpKeyword = helpKeyword ;
		}

		/// <summary>
		/// Gets the value of this editor.
		/// </summary>
		/// <param name="sValue">the current editor value; should not be null and sould have the length greater than zero.</param>
		/// <returns>the qualified name of the selected element, or the current value if nothing was chosen</returns>
		public virtual string EditValue( string sValue )
		{
			// Starts as the incoming value so a cancelled dialog or an empty selection leaves the
			// property unchanged.
			string sNewValue = sValue ;

			ChooseSingleElementEditor.Chooser chooser = CreateChooser() ;
			// The dialog is modal, so the selection is read only after it closes.
			if ( DialogResult.OK == chooser.ShowDialog() )
			{
				// OK with nothing selected still returns the current value rather than an empty
				// string.
				Element e = chooser.SelectedElement ;
				if (e != null)
				sNewValue = ModelSearchHelper.GetEntity( e ).getPropertyValue( "$qualified_name" ) ;
			}

			// Disposed on both the OK and cancel paths; an exception from ShowDialog would skip
			// this.
			chooser.Dispose() ;

			return sNewValue ;
		}


		/// <summary>
		/// Gets the currently selected entity; returns null by default.
		/// </summary>
		/// <param name="sValue">the current editor value</param>
		/// <returns>the selected entity from the model</returns>
		protected virtual Entity GetSelectedEntity( String sValue )
		{
			// Subclasses override this to report the element currently referenced, which link
			// editors use to skip re-validation.
			return null ;
		}

		/// <summary>
		/// Defaults to null; subclasses may supply a validator for elements from referenced
		/// projects.
		/// </summary>
		protected virtual ValidateElement ReferencedProjectValidator
		{
			get
			{
				return null;
			}
		}

		/// <returns>a Chooser instance to choose a destination element of the edited element.</returns>
		private ChooseSingleElementEditor.Chooser CreateChooser()
		{
			//build the elements view for the Chooser
			TreeModel treeModel = new TreeModel( getRoots(), new ValidateElement( IsElementVisible ) ) ;
			// The tree shows only elements that pass IsElementVisible; selectability is checked
			// separately by the chooser.
			ElementTreeView view = new ElementTreeView( treeModel ) ;
			return new ChooseSingleElementEditor.Chooser(
				new ValidateElement( CanSelectElement ), EditedElement, this.Title, this.HelpKeyword, view ) ;
		}


		/// <summary>
		/// Roots are the design projects whose profile equals that of the project holding the
		/// edited element; other projects and non-project children are left out.
		/// </summary>
		protected virtual ICollection getRoots()
		{
            Hashset entities = new Hashset();
			Entity project = ModelSearchHelper.FindParentByMetaclass( EditedElement, "Project" );
            // If the edited element has no parent project, the profile may be null and the Equals
            // call below would throw.
            String profile = ProjectUtils.GetProfile( project);
            EntityEnumeration enumeration = ModelAccess.getInstance().childEntities() ;
            while (enumeration.hasMoreElements())
            {
                Entity element = enumeration.next();
                    // Metaclass is compared by string, so only top-level entities whose metaclass
                    // is exactly "Project" are considered.
                    if (element.getUniqueName().getMetaclass() != "Project")
                        continue;

                    if (ProjectUtils.IsDesignProject(element))
                    {
                        // Design projects with a different profile are skipped so the chooser
                        // never offers elements from an incompatible model.
                        if (!profile.Equals(ProjectUtils.GetProfile(element)))
                            continue;
                        entities.Add(element);
                    }
            }
            // A hash set, so root order in the tree is not guaranteed.
            return entities ;
        }

        /// <summary>
        /// A null selectable set means every element can be chosen.
        /// </summary>
        protected virtual bool CanSelectElement (Element element)
        {
            Hashset code = getSelectableRegClasses();
            if (code != null)
            {
                MetaInfo info = element.getMetaInfo();
                // An element matches if any of its registration class, meta category or meta type
                // is in the set, so one set may mix all three kinds of key.
                return code.Contains(info.TheRegistrationClass) || code.Contains(info.TheMetaCategory)
                        || code.Contains(info.TheMetaType);
            }
            return true	;
        }

        /// <summary>
        /// Same matching rule as CanSelectElement, but against the visible set; null shows every
        /// element.
        /// </summary>
        protected virtual bool IsElementVisible (Element element)
        {
            Hashset code = getVisibleRegClasses();
            if (code != null)
            {
                MetaInfo info = element.getMetaInfo();
                return code.Contains(info.TheRegistrationClass) || code.Contains(info.TheMetaCategory) 
                        || code.Contains(info.TheMetaType);
            }
            return true;
        }

		/// <summary>
		/// Null if the editor was built without an element, in which case getRoots and the link
		/// checks cannot be used.
		/// </summary>
		protected Entity EditedElement
		{
			get { return m_entity ; }
		}

		/// <returns>the title of the Chooser</returns>
		protected string Title
		{
			get
			{
				// Resolved once and cached; later changes to the resource key are not seen.
				if ( m_sTitle == null )
				{
					m_sTitle = ResManager.CallerResourceProvider().GetString( m_sTitleKey ) ;
					// Falls back to this assembly's resources when the caller's provider reports
					// the key as missing.
					if ( m_sTitle == ResManager.CallerResourceProvider().ErrorString )
						m_sTitle = ResManager.AssemblyResourceProvider( this.GetType().Assembly ).GetString( m_sTitleKey ) ;
				}

				return m_sTitle ;
			}
		}

		/// <returns>the help keyword associated with the Chooser</returns>
		protected string HelpKeyword
		{
			get { return m_sHelpKeyword ; }
			// Set before the chooser is created, because the chooser copies the keyword only at
			// construction.
			set { m_sHelpKeyword = value ; }
		}

		/// <summary>
		/// A Chooser to view the complete model
		/// </summary>
		protected class Chooser : ElementChooser
		{
			/// <summary>
			/// Element-selection rule supplied by the owning editor.
			/// </summary>
			private ValidateElement m_selectionValidator ;

			internal Chooser( ValidateElement selectionValidator, Element element,
				string title, string help, ElementTreeView view ) : base( view )
			{
				m_selectionValidator = selectionValidator ;
				this.Text = title ;
				this.HelpKeyword = help ;
			}

			protected override bool CanSelectElement( Element element )
			{
				bool bCanSelect = false ;

				// A null element, such as no tree selection, is never selectable.
				if ( element != null )
					bCanSelect = m_selectionValidator( element ) ;

				return bCanSelect;
			}

		}


		/// <summary>
		/// A TreeModel to view the complete model
		/// </summary>
		protected class TreeModel : ElementTreeModel
		{
			/// <summary>
			/// Filters nodes with the owning editor's visibility rule.
			/// </summary>
			private ValidateElement m_visibilityValidator ;

			public TreeModel( ICollection roots, ValidateElement visibilityValidator )
			{
				m_visibilityValidator = visibilityValidator ;
				// Each root must be an Element, otherwise the cast in the foreach throws; roots
				// are added by ID.
				foreach( Element element in roots )
					AddRoot( element.getUniqueName().getID() );
			}

			override public bool IsElementVisible( Element element )
			{
				return m_visibilityValidator( element ) ;
			}

		}

    }
}
