/*
 * Has no members of its own: its class constructor runs the System, Windows and ActiveX class
 * constructors in that order, then calls InitializeUrlMon.
 */
using System.Runtime.CompilerServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Units
{
	internal sealed class UrlMon
	{
		static UrlMon()
		{
			RuntimeHelpers.RunClassConstructor(typeof(UrlMon).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(ActiveX).TypeHandle);
			Elrevia.Vcl.Units.UrlMon.InitializeUrlMon();
		}

		internal static void InitializeUrlMon()
		{

		}
	}

}
