/*
 * Its class constructor runs the System and Windows class constructors before calling
 * InitializeWinInet, so those dependencies are ready first.
 */
using System.Runtime.CompilerServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Units
{
	internal sealed class WinInet
	{
		static WinInet()
		{
			RuntimeHelpers.RunClassConstructor(typeof(WinInet).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
			Elrevia.Vcl.Units.WinInet.InitializeWinInet();
		}

		internal static void InitializeWinInet()
		{

		}
	}

}
