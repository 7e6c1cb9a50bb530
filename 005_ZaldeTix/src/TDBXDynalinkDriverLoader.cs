/*
 * Builds the run-time class reference for TDBXDynalinkDriverLoader. It sits under
 * TDBXDynalinkDriverCommonLoader's reference and forces the loader's static constructor to run
 * once its shared instance exists.
 */
using System;
using System.Runtime.InteropServices;
using System.Data.Common;
using Microsoft.Win32;

namespace ZaldeTix
{
	/// <summary>
	/// Summary description for TDBXDynalinkDriverLoader
	/// </summary>
    [Elrevia.Delphi.TUnitName("ZaldeTix.DBXDynalinkManaged")]
	public partial class TDBXDynalinkDriverLoader : TDBXDynalinkDriverCommonLoader
	{
		[System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
		public new partial class Class : TDBXDynalinkDriverCommonLoader.Class
		{
			public Class() : base()
			{
				FInstanceTypeHandle = typeof(TDBXDynalinkDriverLoader).TypeHandle;
				FClassParent = TDBXDynalinkDriverCommonLoader.Class.__DBX_CLASS__;
			}
			static Class()
			{
				__DBX_CLASS__ = new TDBXDynalinkDriverLoader.Class();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDBXDynalinkDriverLoader).TypeHandle);
			}
			/// <summary>
			/// An override, so calling the parameterless Create through a
			/// TDBXDynalinkDriverCommonLoader.Class variable that holds this reference yields a
			/// TDBXDynalinkDriverLoader.
			/// </summary>
			public override object Create()
			{
				object result = new TDBXDynalinkDriverLoader();
				return result;
			}
		};
	}
}
