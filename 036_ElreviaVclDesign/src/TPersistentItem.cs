/*
 * Wraps a given object in a TPersistentItem, the IPersistentItem implementation, through a class
 * reference kept in amq.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Delphi.Consts;
using Elrevia.Delphi.RTL;
using Elrevia.Delphi.SysUtils;
using Elrevia.Vcl;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Design;
using Elrevia.Vcl.Design.DesignIntf;

namespace Elrevia.Vcl.Design
{
	[TUnitName("Elrevia.Vcl.Design.Designer")]
	public partial class TPersistentItem : IPersistentItem
	{
		[System.Runtime.InteropServices.ComVisible(false), CLSCompliant(false)]
		public partial class PersistentItemFactory : Elrevia.Delphi.ClassReference
		{
			public PersistentItemFactory() :
				base()
			{
				FInstanceTypeHandle = typeof(TPersistentItem).TypeHandle;
			}
			
			static PersistentItemFactory()
			{
				amq = new TPersistentItem.PersistentItemFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPersistentItem).TypeHandle);
			}
			
			/// <summary>
			/// Instance is typed as System.MarshalByRefObject, so any such object can be wrapped;
			/// the factory does not check its actual class or whether it is null.
			/// </summary>
			public virtual object CreateInstance(System.MarshalByRefObject Instance)
			{
				object b = new TPersistentItem(Instance);
				return b;
			}
		}
	}
}
