using System;
using System.Runtime.CompilerServices;

namespace Elrevia.Vcl.WinInet
{
	/// <summary>
	/// The WinInet unit's class. Units that use WinInet (ShlObj) run its class constructor, which
	/// initializes System and Windows first; the unit has nothing of its own to set up.
	/// </summary>
	public class Unit
	{
		static Unit()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Windows.Unit).TypeHandle);
		}
	}
}
