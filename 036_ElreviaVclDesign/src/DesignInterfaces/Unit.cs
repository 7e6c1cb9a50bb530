/*
 * Forces the System and Windows units to run their class constructors before this unit's empty
 * Initialization, fixing start order.
 */
using System.Runtime.CompilerServices;

namespace Elrevia.Vcl.Design.DesignInterfaces
{
	public class Unit
	{
		public static void Initialization()
		{
		}

		//initialization portion (in .NET: static constructor)
		static Unit()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Windows.Unit).TypeHandle);
			Initialization();
		}
	}
}
