/*
 * Creates TSprigTypeList objects through a class reference that holds one shared instance in amw
 * and builds new lists without arguments.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Delphi.Classes;
using Elrevia.Delphi.Contnrs;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Design;
using Elrevia.Vcl.Design.DesignIntf;

namespace Elrevia.Vcl.Design
{
	[TUnitName("Elrevia.Vcl.Design.TreeIntf")]
	public partial class TSprigTypeList : System.IDisposable
	{
		[System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
		public partial class SprigTypeListFactory : Elrevia.Delphi.ClassReference
		{
			public SprigTypeListFactory() :
				base()
			{
				FInstanceTypeHandle = typeof(TSprigTypeList).TypeHandle;
			}
			
			static SprigTypeListFactory()
			{
				amw = new TSprigTypeList.SprigTypeListFactory();
				// Runs TSprigTypeList's static constructor once, after amw is stored.
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TSprigTypeList).TypeHandle);
			}
			
			/// <summary>
			/// Every call gives a separate list; the shared amw is the factory, not a list.
			/// </summary>
			public virtual object CreateInstance()
			{
				object c = new TSprigTypeList();
				return c;
			}
		}
	}
}
