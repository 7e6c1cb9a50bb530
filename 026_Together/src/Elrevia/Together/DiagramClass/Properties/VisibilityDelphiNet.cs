/*
 * Visibility levels for Delphi .NET as string keys with their own visibility_delphi_net prefix, so
 * no key here equals any key in the general Visibility struct.
 */
namespace Elrevia.Together.DiagramClass.Properties{
	internal struct VisibilityDelphiNet
	{
		public const string PUBLIC = "visibility_delphi_net.public";
		/// <summary>
		/// Published appears only in this set; the general Visibility struct has no matching level.
		/// </summary>
		public const string PUBLISHED = "visibility_delphi_net.published";
		public const string PROTECTED_INTERNAL = "visibility_delphi_net.protected_internal";
		public const string PROTECTED = "visibility_delphi_net.protected";
		public const string INTERNAL = "visibility_delphi_net.internal";
		public const string PRIVATE = "visibility_delphi_net.private";
		public const string FRIEND = "visibility_delphi_net.friend";
		public const string PROTECTED_FRIEND = "visibility_delphi_net.protected_friend";
	}
}
