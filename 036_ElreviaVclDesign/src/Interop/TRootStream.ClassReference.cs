/*
 * Defines TRootStream's metaclass as a subclass of TStreamAdapter.__n5b38d09f552d3a984790b0f2. It
 * links the two class references and overrides the inherited IRoot factory, so that factory builds
 * a TRootStream.
 */
using System;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Design.ComponentDesigner;

namespace Elrevia.Vcl.Design.Interop
{
	partial class TRootStream : TStreamAdapter, IDatedStream
	{

		[CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		protected internal partial class MetaClass : TStreamAdapter.__n5b38d09f552d3a984790b0f2
		{

			public MetaClass()
				: base()
			{
				this.FInstanceTypeHandle = typeof(TRootStream).TypeHandle;
				// FClassParent points at the parent metaclass's singleton, which forms the class
				// chain from TRootStream up to TStreamAdapter.
				this.FClassParent = TStreamAdapter.__n5b38d09f552d3a984790b0f2.Instance;
			}

			static MetaClass()
			{
				TRootStream.MetaClass.Instance = new TRootStream.MetaClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TRootStream).TypeHandle);
			}

			public override object __n44d8890f883820620ec58307([System.Runtime.InteropServices.In] IRoot ARoot)
			{
				object result = new TRootStream(ARoot);
				return result;
			}

		}

	}

}
