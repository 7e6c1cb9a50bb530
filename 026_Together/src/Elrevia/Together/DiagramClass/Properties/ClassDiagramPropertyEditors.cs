/*
 * Identifiers of property editors for class diagram elements: stereotype editors for four element
 * kinds, one read/write access editor, and three visibility editors.
 */
namespace Elrevia.Together.DiagramClass.Properties{
	public struct ClassDiagramPropertyEditors
	{
		public const string ATTRIBUTE_STEREOTYPE = "$editor.attribute.stereotype";
		public const string INTERFACE_STEREOTYPE = "$editor.interface.stereotype";
		public const string OPERATION_STEREOTYPE = "$editor.operation.stereotype";
		public const string PACKAGE_STEREOTYPE = "$editor.package.stereotype";
		public const string READWRITE_ACCESS = "$editor.rw_access";
		public const string VISIBILITY = "$editor.visibility";
		/// <summary>
		/// Visibility has three editor ids: a general one, one for Delphi .NET, and a second
		/// general variant below.
		/// </summary>
		public const string VISIBILITY_DELPHI_NET = "$editor.visibility.delphi.net";
		public const string VISIBILITY2 = "$editor.visibility2";
	}
}
