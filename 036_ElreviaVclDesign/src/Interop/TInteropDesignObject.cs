/*
 * Defines TInteropDesignObject's metaclass, which records its type handle and builds a design
 * object from a persistent given as MarshalByRefObject.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Vcl.Design.ComponentDesigner;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Design.Interop
{
	partial class TInteropDesignObject : IInteropDesignObject, IGetPersistent
	{

		[ComVisible(false)]
		[CLSCompliant(false)]
		protected internal partial class MetaClass : ClassReference
		{

			public MetaClass()
				: base()
			{
				this.FInstanceTypeHandle = typeof(TInteropDesignObject).TypeHandle;
			}

			static MetaClass()
			{
				TInteropDesignObject.MetaClass.Instance = new TInteropDesignObject.MetaClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TInteropDesignObject).TypeHandle);
			}

			/// <summary>
			/// The persistent is typed only as MarshalByRefObject, so any remotable object passes
			/// here; no narrower check happens before construction.
			/// </summary>
			public virtual object __n44d8890f883820620ec58307(System.MarshalByRefObject APersistent)
			{
				object result = new TInteropDesignObject(APersistent);
				return result;
			}

		}

	}

}
