/*
 * Provides TInteropClass's metaclass, which holds TInteropClass's type handle and creates
 * instances around a class reference passed in as AClass.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Vcl.Design.DesignIntf;

namespace Elrevia.Vcl.Design.Interop
{

	partial class TInteropClass : IInteropClass
	{

		[CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		protected internal partial class MetaClass : ClassReference
		{
			public MetaClass()
				: base()
			{
				this.FInstanceTypeHandle = typeof(TInteropClass).TypeHandle;
			}

			static MetaClass()
			{
				// Instance is assigned before RunClassConstructor, so it is already set when
				// TInteropClass's static constructor runs from here.
				TInteropClass.MetaClass.Instance = new TInteropClass.MetaClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TInteropClass).TypeHandle);
			}

			public virtual object __n44d8890f883820620ec58307([TAliasType(typeof(TClass))] ClassReference AClass)
			{
				object result = new TInteropClass(AClass);
				return result;
			}

		}

	}

}
