/*
 * An empty struct whose static constructor runs the ComCtrls unit's class constructor, so that
 * unit is initialized along with this type.
 */
using System.Runtime.InteropServices;
using Elrevia.Vcl;
namespace Elrevia.Vcl
{
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto), Elrevia.Delphi.TUnitName("Elrevia.Vcl.ComCtrls")]
	public struct TNodeCache
	{
		static TNodeCache()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ComCtrls).TypeHandle);
		}
	}
}
