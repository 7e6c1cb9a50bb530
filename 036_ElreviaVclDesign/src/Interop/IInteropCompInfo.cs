/*
 * A COM-visible view of a component. It gives the class name, name path and handle, and events
 * read by index up to GetEventCount. Nested infos are read by index up to GetSubInfoCount, which
 * forms a tree.
 */
using System.Runtime.InteropServices;

namespace Elrevia.Vcl.Design.Interop
{
	[ComVisible(true)]
	[Guid("F0004201-A9C1-402B-95EA-A2EBB07318B9")]
	public interface IInteropCompInfo
	{
		void ClearEvent(int Index);

		string GetClassName();

		int GetEventCount();

		IInteropEventInfo GetEventInfo(int Index);

		string GetEventName(int Index);

		string GetEventValue(int Index);

		IInteropDesignObject GetComponentHandle();

		string GetNamePath();

		int GetSubInfoCount();

		IInteropCompInfo GetSubInfo(int Index);
	}
}
