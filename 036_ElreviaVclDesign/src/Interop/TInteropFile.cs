/*
 * Provides TInteropFile's metaclass: a singleton that holds the TInteropFile type handle and a
 * factory that takes an IFile.
 */
using System;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Studio.Interop;
using Elrevia.Vcl.Design.ComponentDesigner;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Design.Interop
{
	#region [ Elrevia.Vcl.Design.Interop.TInteropFile ]

	partial class TInteropFile : IInteropFile
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		protected internal partial class MetaClass : ClassReference
		{
			public MetaClass()
				: base()
			{
				// Records which concrete type this class reference describes.
				this.FInstanceTypeHandle = typeof(TInteropFile).TypeHandle;
			}
			static MetaClass()
			{
				TInteropFile.MetaClass.Instance = new TInteropFile.MetaClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TInteropFile).TypeHandle);
			}
			public virtual object __n44d8890f883820620ec58307([System.Runtime.InteropServices.In] IFile AFile)
			{
				// AFile is passed on as given; the [In] attribute only sets the marshalling
				// direction.
				object result = new TInteropFile(AFile);
				return result;
			}
		}
	}

	#endregion
}
