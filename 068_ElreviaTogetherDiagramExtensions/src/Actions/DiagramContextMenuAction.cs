/*
 * String constants for the diagram extension: internal keys for the context menu item texts
 * (print, save as image, shortcuts), and public identifiers for the export, shortcuts and print
 * action groups.
 */
namespace Elrevia.Together.DiagramExtensions.Actions
{
	struct DiagramContextMenuItemText
	{
		internal const string PRINT = "dcm_text_print";
		internal const string SAVE_AS_IMAGE = "dcm_text_save_as_image";
		internal const string SHORTCUTS = "dcm_text_shortcuts";
	}
	
	public struct DiagramExtensionActionGroup
	{
		public const string EXPORT = "$diagram.extension.export";
		public const string SHORTCUTS = "$diagram.extension.shortcuts";
		public const string PRINT = "$diagram.extension.print";
	}
}
