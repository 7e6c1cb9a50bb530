/*
 * Supplies TSprigIndex's metaclass, derived directly from ClassReference, which holds the type
 * handle and a parameterless factory. The static constructor creates the singleton and then forces
 * TSprigIndex's static initialisation.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Design.TreeIntf
{
	#region [ Elrevia.Vcl.Design.TreeIntf.TSprigIndex ]
	public partial class TSprigIndex : IDisposable
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class MetaClass : ClassReference
		{
			public MetaClass()
				: base()
			{
				this.FInstanceTypeHandle = typeof(TSprigIndex).TypeHandle;
			}
			static MetaClass()
			{
				TSprigIndex.MetaClass.Instance = new TSprigIndex.MetaClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TSprigIndex).TypeHandle);
			}
			public virtual object __n44d8890f883820620ec58307()
			{
				object result = new TSprigIndex();
				return result;
			}
		}
	}

	#endregion
}
