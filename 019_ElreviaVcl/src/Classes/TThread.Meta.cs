/*
 * Three class references for the thread types, each a ClassReference whose constructor records its
 * type's handle; only lj keeps a shared instance, adw, built at type initialisation.
 */
using System;

namespace Elrevia.Vcl.Classes
{
	// The class references of the thread classes, named as TThread and its runner call them.

	public partial class EThread
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public partial class lj : Elrevia.Delphi.ClassReference
		{
			public static readonly lj adw = new lj();
			public lj() { FInstanceTypeHandle = typeof(EThread).TypeHandle; }
		}
	}

	public abstract partial class TThread
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public partial class lk : Elrevia.Delphi.ClassReference
		{
			/// <summary>
			/// TThread is abstract, so this reference stands for a type that cannot be created
			/// directly.
			/// </summary>
			public lk() { FInstanceTypeHandle = typeof(TThread).TypeHandle; }
		}
	}

	internal partial class TThreadRunner
	{
		internal partial class ll : Elrevia.Delphi.ClassReference
		{
			public ll() { FInstanceTypeHandle = typeof(TThreadRunner).TypeHandle; }
		}
	}
}
