/*
 * Opens a modal class chooser for a property whose text is a qualified class name. It returns the
 * picked class's "$qualified_name", read from the entity found for the selected element.
 * Subclasses can swap in another dialog by overriding GetClassChooser, and can read the edited
 * element through EditedElement.
 */
using Elrevia.Together.InternalAPI.UI.Choosers;
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.OpenAPI3.Inspector;
using Elrevia.Together.OpenAPI3.Inspector.Basics;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Resources;
using Elrevia.Together.OpenAPI3.SCI;
using System.Windows.Forms;

namespace Elrevia.Together.DiagramClass.Properties
{
	public class ClassChooserEditor : PropertyEditor, IExternalPropertyEditor
    {
		private Element _element;
		
		/// <summary>
		/// Without an element there is nothing to search from, so EditValue opens the chooser with
		/// no current class.
		/// </summary>
		public ClassChooserEditor() : this(null)
		{
		}

		public ClassChooserEditor(Element element) : base( "$editor.class.chooser", PropertyEditorType.Modal )
		{
			_element = element;
		}

		public string EditValue( string sValue )
		{
			string result = sValue;
			string str = (sValue != null)?sValue:"";
			// A null or empty value becomes "" before the lookup. When _element is null, the
			// lookup is skipped entirely.
			Element inputClassElement = (_element == null) ? null : ProjectUtils.FindEntityByQName( str, _element );

			ElementChooser dialog = GetClassChooser( inputClassElement );
			if ( DialogResult.OK == dialog.ShowDialog() )
			{
				Element element = dialog.SelectedElement;
				if ( null != element )
				{
					// Reached only after OK with a selection. Otherwise the input text is returned
					// unchanged.
					result = ModelSearchHelper.GetEntity( element ).getPropertyValue( "$qualified_name" );
				}
			}
			return result;
		}

		protected virtual ElementChooser GetClassChooser(Element element)
		{
			return new ClassChooser( element, ResourcesAccess.ResManager.CoreResourceProvider().GetString( "property.editor.chooseclassdlg.title" ), "Help.Topic.ClooseClassDialog" );
		}

		protected Element EditedElement
		{
			get
			{
				return _element;
			}
		}
	}
}
