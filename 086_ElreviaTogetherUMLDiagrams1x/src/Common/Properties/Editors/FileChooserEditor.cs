/*
 * Lets the user pick a file in a standard open-file dialog and returns the chosen path, or the
 * unchanged value when the dialog is cancelled.
 */
using System.Windows.Forms;
using Elrevia.Together.OpenAPI3.Inspector;
using Elrevia.Together.OpenAPI3.Inspector.Basics;
using static Elrevia.Together.OpenAPI3.Resources.ResourcesAccess;

namespace Elrevia.Together.UMLDiagrams1x.Common.Properties.Editors
{
	internal class FileChooserEditor : PropertyEditor, IExternalPropertyEditor
	{
		public FileChooserEditor()
			: base( "$property.common.namespace_file_chooser", PropertyEditorType.Modal )
		{
		}

		public string EditValue( string sValue )
		{
			string sPickValue = sValue;
			OpenFileDialog fileDialog = new OpenFileDialog();
			// Preselects the current value, so the dialog opens on the file that is already set.
			fileDialog.FileName = sValue;
			fileDialog.Title = ResManager.CallerResourceProvider().GetString( "file_chooser.title" );
			if ( fileDialog.ShowDialog() == DialogResult.OK )
			{
				sPickValue = fileDialog.FileName;
			}

			return sPickValue;
		}
	}
}
