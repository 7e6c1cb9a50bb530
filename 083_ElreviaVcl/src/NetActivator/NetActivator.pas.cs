/*
 * Gives TNetObjectActivator and TNetControlActivator each a nested descriptor derived from
 * ClassReference. Each descriptor records the type it stands for, is built once in its static
 * constructor and constructs instances on request. That static constructor creates the descriptor
 * object first and then forces the described class's own static constructor, so both are
 * initialized together.
 */
namespace Elrevia.Vcl.NetActivator
{
	using Elrevia.Delphi;
	using Elrevia.Vcl;
	using Microsoft.Win32;
	using System;

	/// <summary>
	/// Elrevia.Vcl.NetActivator.TNetObjectActivator
	/// </summary>
	public partial class TNetObjectActivator
	{
		#region Internal Type Descriptor

		// Class
		[System.Runtime.InteropServices.ComVisible(false), CLSCompliant(false)]
		public partial class d : Elrevia.Delphi.ClassReference
		{
			// Constructor
			public d()
			{
				FInstanceTypeHandle = typeof(TNetObjectActivator).TypeHandle;
			}

			static d()
			{
				// Built before RunClassConstructor, so the descriptor object already exists when
				// the described class's static setup runs.
				x = new TNetObjectActivator.d();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TNetObjectActivator).TypeHandle);
			}

			public virtual object __n44d8890f883820620ec58307(object AOwner)
			{
				// The owner is passed through as a plain object, so no type check happens here.
				return new TNetObjectActivator(AOwner);
			}
		}

		#endregion
	}

	/// <summary>
	/// Elrevia.Vcl.NetActivator.TNetControlActivator
	/// </summary>
	public partial class TNetControlActivator : IDisposable
	{
		#region Internal Type Descriptor

		// Class
		[System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
		public partial class e : Elrevia.Delphi.ClassReference
		{
			// Constructor
			public e()
			{
				FInstanceTypeHandle = typeof(TNetControlActivator).TypeHandle;
			}

			static e()
			{
				y = new TNetControlActivator.e();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TNetControlActivator).TypeHandle);
			}

			public virtual object __n44d8890f883820620ec58307(object AOwner)
			{
				return new TNetControlActivator(AOwner);
			}
		}

		#endregion
	}
}
