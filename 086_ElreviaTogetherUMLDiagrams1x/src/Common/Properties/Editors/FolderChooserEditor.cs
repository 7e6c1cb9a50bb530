/*
 * Lets the user pick a folder in a standard folder browser that opens on the current value; it
 * returns the chosen path as-is, or the old value when cancelled.
 */
using System.Windows.Forms;
using Elrevia.Together.OpenAPI3.Inspector;
using Elrevia.Together.OpenAPI3.Inspector.Basics;

namespace Elrevia.Together.UMLDiagrams1x.Common.Properties.Editors
{
	internal class FolderChooserEditor : PropertyEditor, IExternalPropertyEditor
	{
		public FolderChooserEditor()
			: base( "$property.common.folder_chooser", PropertyEditorType.Modal )
		{
		}

		public string EditValue( string sValue )
		{
			string sPickValue = sValue;
			FolderBrowserDialog folderDialog = new FolderBrowserDialog();
			folderDialog.SelectedPath = sValue;
			if ( folderDialog.ShowDialog() == DialogResult.OK )
			{
				sPickValue = folderDialog.SelectedPath;
			}

			return sPickValue;
		}
	}
}
