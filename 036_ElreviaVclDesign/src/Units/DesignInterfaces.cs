/*
 * Makes sure the System and Windows unit classes are initialized first, then runs the registration
 * hook from the static constructor.
 */
using System.Runtime.CompilerServices;
using Elrevia.Delphi.Units;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl.Design.Units
{
	public sealed class DesignInterfaces
	{
		static DesignInterfaces()
		{
			// This type's initializer is already running on this thread, so this call returns at
			// once.
			RuntimeHelpers.RunClassConstructor(typeof(DesignInterfaces).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Windows).TypeHandle);
			RegisterDesignInterfaces();
		}
		public static void RegisterDesignInterfaces()
		{
		}
	}
}
