/*
 * Lets the user pick a namespace folder, converting the stored project-relative path to an
 * absolute one for the browser and back again, both against the edited element's entity. If the
 * conversion back throws InvalidFolderException, a message box appears and the old value is kept.
 */
using System.Windows.Forms;
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.OpenAPI3.Inspector;
using Elrevia.Together.OpenAPI3.Inspector.Basics;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;
using static Elrevia.Together.OpenAPI3.Resources.ResourcesAccess;

namespace Elrevia.Together.UMLDiagrams1x.Common.Properties.Editors
{
	internal class NamespaceFolderEditor : PropertyEditor, IExternalPropertyEditor
	{
		/// <summary>
		/// Base for both path conversions; it stays null when the parameterless constructor is
		/// used.
		/// </summary>
		private Entity m_entity;

		public NamespaceFolderEditor()
			: base( "$property.common.namespace_folder_editor", PropertyEditorType.Modal )
		{
		}

		public NamespaceFolderEditor( Element element )
			: base( "$property.common.namespace_folder_editor", PropertyEditorType.Modal )
		{
			m_entity = ModelSearchHelper.GetEntity( element );
		}

		public string EditValue( string sValue )
		{
			string sPickValue = sValue;
			FolderBrowserDialog folderDialog = new FolderBrowserDialog();
			// A null value skips the preset, so the browser opens on its default location.
			if ( sValue != null )
				folderDialog.SelectedPath = ProjectUtils.GetAbsolutePath( sValue, m_entity );
			if ( folderDialog.ShowDialog() == DialogResult.OK )
			{
				try
				{
					sPickValue = ProjectUtils.GetRelativePath( folderDialog.SelectedPath, m_entity );
				}
				catch ( InvalidFolderException )
				{
					MessageBox.Show( sMessageToShow, sInvalidFolder );
				}
			}

			return sPickValue;
		}

		/// <summary>
		/// Both message strings are read once, when the type is first initialized.
		/// </summary>
		private static string sInvalidFolder = ResManager.CallerResourceProvider().GetString( "invalid_folder_name" );
		private static string sMessageToShow = ResManager.CallerResourceProvider().GetString( "specify_folder_inside_project" );
	}
}
