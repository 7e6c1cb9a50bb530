using System;
using System.Runtime.CompilerServices;

namespace Elrevia.Vcl.ComObj
{
	/// <summary>
	/// The ComObj unit's class. The OLE error classes and the units that use ComObj run its class
	/// constructor, which initializes the units it stands on; ComObj has nothing of its own to set
	/// up here.
	/// </summary>
	public class Unit
	{
		static Unit()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Windows.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ActiveX.Unit).TypeHandle);
		}
	}
}
