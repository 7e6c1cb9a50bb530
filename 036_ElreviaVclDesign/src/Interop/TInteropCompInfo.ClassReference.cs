/*
 * Defines the metaclass for TInteropCompInfo, pairing its type handle with a factory that puts an
 * ICompInfo into a new TInteropCompInfo.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Design.ComponentDesigner;

namespace Elrevia.Vcl.Design.Interop
{
	partial class TInteropCompInfo : IInteropCompInfo
    {
		#region Constructors

		[ComVisible(false)]
		[CLSCompliant(false)]
		protected internal partial class MetaClass : ClassReference
		{
		
			public MetaClass()
				: base()
			{
				this.FInstanceTypeHandle = typeof(TInteropCompInfo).TypeHandle;
			}

			static MetaClass()
			{
				TInteropCompInfo.MetaClass.Instance = new TInteropCompInfo.MetaClass();
				// Runs TInteropCompInfo's static constructor after the singleton is in place; this
				// does nothing if that constructor has already run.
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TInteropCompInfo).TypeHandle);
			}

			public virtual object __n44d8890f883820620ec58307([In] ICompInfo ACompInfo)
			{
				return new TInteropCompInfo(ACompInfo);
			}

		}

		#endregion

	}

}
