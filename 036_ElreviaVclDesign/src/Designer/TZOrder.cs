/*
 * Two z-order targets, front and back.
 */
using System.Runtime;

namespace Elrevia.Vcl.Design.Designer
{
	public enum TZOrder : byte
	{
		zoFront,
		zoBack
	}
}
