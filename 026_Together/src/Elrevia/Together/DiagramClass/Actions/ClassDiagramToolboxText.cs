/*
 * Text keys for the toolbox, one for each node kind from package to delegate, all sharing the
 * tb_text_create_ prefix.
 */
namespace Elrevia.Together.DiagramClass.Actions{
	public struct ClassDiagramToolboxText
	{
		public const string CREATE_PACKAGE = "tb_text_create_package";
		public const string CREATE_CLASS = "tb_text_create_class";
		public const string CREATE_INTERFACE = "tb_text_create_interface";
		public const string CREATE_STRUCT = "tb_text_create_struct";
		public const string CREATE_ENUM = "tb_text_create_enum";
		public const string CREATE_DELEGATE = "tb_text_create_delegate";
	}
}
