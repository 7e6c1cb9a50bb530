/*
 * Builds the run-time class reference for TDBXPoolDriver, linked under TDBXDriver's shared
 * reference. It has two factories: one overriding the driver-definition Create and one
 * parameterless.
 */
using System;
using System.Runtime.InteropServices;
using System.Data.Common;
using Microsoft.Win32;

namespace ZaldeTix
{
	/// <summary>
	/// Summary description for TDBXPoolDriver
	/// </summary>
    [Elrevia.Delphi.TUnitName("ZaldeTix.DBXPool")]
	public partial class TDBXPoolDriver : TDBXDriver
	{
		[System.Runtime.InteropServices.ComVisible(false), System.CLSCompliant(false)]
		public new partial class Class : TDBXDriver.Class
		{
			public Class() : base()
			{
				FInstanceTypeHandle = typeof(TDBXPoolDriver).TypeHandle;
				FClassParent = TDBXDriver.Class.__DBX_CLASS__;
			}
			static Class()
			{
				__DBX_CLASS__ = new TDBXPoolDriver.Class();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDBXPoolDriver).TypeHandle);
			}
			/// <summary>
			/// An override, so creating a driver from a TDBXDriverDef through a TDBXDriver.Class
			/// variable that holds this reference yields a TDBXPoolDriver.
			/// </summary>
			public override object Create(TDBXDriverDef DriverDef)
			{
				object result = new TDBXPoolDriver(DriverDef);
				return result;
			}
			public virtual object Create()
			{
				// Parameterless overload: the driver is built without a driver definition.
				object result = new TDBXPoolDriver();
				return result;
			}
		};
	}
}
