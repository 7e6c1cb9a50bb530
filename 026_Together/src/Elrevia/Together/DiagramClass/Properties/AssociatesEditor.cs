/*
 * Lets the user pick, in a modal chooser, the element whose fully qualified name becomes the text
 * of an element's associates value. EditValue resolves the current text to a class, opens
 * AssociatedChooser with that class preselected, and returns the chosen element's qualified name.
 * It returns the input unchanged when the dialog is cancelled or nothing is selected. The chooser
 * only admits source-code entities that the edited element accepts for "@Associates", and it asks
 * that element through the outer editor's private field.
 */
using Elrevia.SCI;
using Elrevia.Together.InternalAPI.UI.Choosers;
using Elrevia.Together.OpenAPI3.Inspector;
using Elrevia.Together.OpenAPI3.Inspector.Basics;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Resources;
using Elrevia.Together.OpenAPI3.SCI;
using System.Windows.Forms;

namespace Elrevia.Together.DiagramClass.Properties
{
	internal class AssociatesEditor : PropertyEditor, IExternalPropertyEditor
	{

		//UI
		private static readonly string TITLEKEY = "property.editor.associates.title";
		private static readonly string HELP_KEYWORD = "Help.Topic.AssociatedObjectDialog";
		/// <summary>
		/// Filled from resources by getTitle on the first call and reused after that, so the lookup
		/// happens once per editor.
		/// </summary>
		private string _title;

		//members
		private Element _element;

		public AssociatesEditor( Element element ) : base( "$editor.associates", PropertyEditorType.Modal )
		{
			_element = element;
		}

		public string EditValue( string sValue )
		{
			string result = sValue;
			// A null value is looked up as an empty name, so the search never gets null. If
			// nothing is picked, the original null is still returned through result.
			string str = (sValue != null)?sValue:"";
			Element elementHolder = SciHelperAccess.SciHelper.FindClassByFQName( str, _element );
			AssociatedChooser chooser = new AssociatedChooser( this, elementHolder, getTitle(), HELP_KEYWORD );
			if ( DialogResult.OK == chooser.ShowDialog() )
			{
				Element element = chooser.SelectedElement;
				if ( null != element)
				{
				    result = SciHelperAccess.SciHelper.GetElementFQN( element );
				}
			}
			return result;
		}

		private string getTitle()
		{
			if ( null == _title )
			{
				_title = ResourcesAccess.ResManager.CoreResourceProvider().GetString( TITLEKEY );
			}
			return _title;
		}

		private class AssociatedChooser : ElementChooser
		{
			private AssociatesEditor _editor;
			
			public AssociatedChooser( AssociatesEditor editor,
				Element element, string title, string help) : base( title, help, element )
			{
				_editor = editor;
				if ( null != element)
				{
					// Preselects the class found from the current text, so the dialog opens on the
					// present associate.
					SetSelection( element.getUniqueName().getID() );
				}
			}

			protected override bool CanSelectElement(Element element)
			{
			    bool retval = false;
			    if ( null != element)
				{
					Entity entity = ModelSearchHelper.GetEntity( element );
				    // Entities whose "$isSourceCode" is not exactly bool.TrueString ("True")
				    // cannot be chosen. Neither can elements with no entity.
				    if ( null != entity && bool.TrueString == entity.getPropertyValue( "$isSourceCode" ) )
				    {
						string name = SciHelperAccess.SciHelper.GetElementFQN( element );
						try
						{
							// A VetoException from canSetPropertyValue counts as a refusal and
							// leaves retval false, so the element is shown as not selectable
							// instead of failing.
							retval = _editor._element.canSetPropertyValue( "@Associates", name );
						}
						catch ( VetoException )
						{
						}
					}
				}
				return retval;
			}
		}

	}
}
