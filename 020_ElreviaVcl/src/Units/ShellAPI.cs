/*
 * Forces the class constructors of the System, Windows and Types units to run, in that order, and
 * then calls the InitializeShellApi hook.
 */
using System.Runtime.CompilerServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Units
{
	internal sealed class ShellAPI
	{
		static ShellAPI()
		{
			RuntimeHelpers.RunClassConstructor(typeof(ShellAPI).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Types.Unit).TypeHandle);
			Elrevia.Vcl.Units.ShellAPI.InitializeShellApi();
		}

		internal static void InitializeShellApi()
		{

		}
	}

}
