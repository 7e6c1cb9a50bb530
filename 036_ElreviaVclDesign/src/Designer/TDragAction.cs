/*
 * Drag modes: none, create, select, move and size.
 */
using System.Runtime;

namespace Elrevia.Vcl.Design.Designer
{
	public enum TDragAction : byte
	{
		daNone,
		daCreate,
		daSelect,
		daMove,
		daSize
	}
}
