/*
 * Holds a process-wide HtmlHelpAvailable flag; the static constructor initializes the Windows unit
 * first, then sets it false.
 */
using Elrevia.Delphi;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl.Units
{
	[StructLayout(LayoutKind.Sequential, Pack = 1, Size = 1)]
	internal struct HtmlHelpState
	{
		internal static bool HtmlHelpAvailable;

		static HtmlHelpState()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
			HtmlHelpAvailable = false;
		}
	}
}
