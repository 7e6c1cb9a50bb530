/*
 * Provides a text-area editor for the description property; its window title is read from the
 * caller's resources once, when the editor is built.
 */
using Elrevia.Together.Diagram.Basics.Properties;
using static Elrevia.Together.OpenAPI3.Resources.ResourcesAccess;

namespace Elrevia.Together.UMLDiagrams1x.Common.Properties.Editors
{
	public class DescriptionPropertyEditor : TextAreaEditor
	{
		public DescriptionPropertyEditor()
			: base( ResManager.CallerResourceProvider().GetString( "description_editor_title" ),
				"$property.editor.common.description_editor" )
		{
		}
	}
}
