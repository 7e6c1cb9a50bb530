/*
 * Tells ordinary properties apart from events, stored in one byte.
 */
using System.Runtime;

namespace Elrevia.Vcl.Design.DesignIntf
{
	public enum TPropKind : byte
	{
		pkProperties,
		pkEvents
	}
}
