/*
 * Checks for an interface and its members by name, and adds a member described by kind, name, VT
 * and TypeInfo.
 */
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Design
{
	[Guid("7ED7BF28-E349-11D3-AB4A-00C04FB17A72")]
	public interface IInterfaceDesigner
	{
		bool HasInterface();
		bool InterfaceMemberExists([In] string Name);
		void AddToInterface(int InvKind, [In] string Name, ushort VT, [In] string TypeInfo);
	}
}
