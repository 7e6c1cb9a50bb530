/*
 * Forces the ComCtrls unit's class constructor to run before any TNodeCache static member is first
 * used.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
	[StructLayout(LayoutKind.Auto), TUnitName("Elrevia.Vcl.ComCtrls")]
	public struct TNodeCache
	{
		private static void cls_init()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ComCtrls).TypeHandle);
		}
		
		static TNodeCache()
		{
			cls_init();
		}
		
		
	}
	
}
