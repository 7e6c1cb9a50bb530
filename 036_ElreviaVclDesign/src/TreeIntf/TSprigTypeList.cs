/*
 * Provides the TSprigTypeList metaclass: a ClassReference subclass whose singleton stores the
 * TSprigTypeList type handle and builds new lists with no arguments.
 */
using System;
using Elrevia.Delphi;
using System.Runtime.InteropServices;
using Elrevia.Vcl.ComCtrls;

namespace Elrevia.Vcl.Design.TreeIntf
{
	#region [ Elrevia.Vcl.Design.TreeIntf.TSprigTypeList ]
	public partial class TSprigTypeList : IDisposable
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class MetaClass : ClassReference
		{
			public MetaClass()
				: base()
			{
				this.FInstanceTypeHandle = typeof(TSprigTypeList).TypeHandle;
			}
			static MetaClass()
			{
				// Instance is assigned before the outer class's static constructor is forced.
				TSprigTypeList.MetaClass.Instance = new TSprigTypeList.MetaClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TSprigTypeList).TypeHandle);
			}
			public virtual object __n44d8890f883820620ec58307()
			{
				object result = new TSprigTypeList();
				return result;
			}
		}
	}

	#endregion
}
