/*
 * Creates TSimpleSelections objects, an ISelections implementation, through a class reference that
 * keeps one shared instance in amt and builds selection objects with no arguments.
 */
using System;
using System.ComponentModel;
using Elrevia.Delphi;
using Elrevia.Delphi.SysUtils;
using Elrevia.Vcl;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Design;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Vcl.Utils;

namespace Elrevia.Vcl.Design
{
	[TUnitName("Elrevia.Vcl.Design.Designer")]
	public partial class TSimpleSelections : ISelections
	{
		[System.Runtime.InteropServices.ComVisible(false), CLSCompliant(false)]
		public partial class SimpleSelectionsFactory : Elrevia.Delphi.ClassReference
		{
			public SimpleSelectionsFactory() :
				base()
			{
				FInstanceTypeHandle = typeof(TSimpleSelections).TypeHandle;
			}
			
			static SimpleSelectionsFactory()
			{
				amt = new TSimpleSelections.SimpleSelectionsFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TSimpleSelections).TypeHandle);
			}
			
			/// <summary>
			/// Creates a new TSimpleSelections on each call; its ISelections type matches the
			/// Selections parameter of DesignerClass.CreateInstance.
			/// </summary>
			public virtual object CreateInstance()
			{
				object c = new TSimpleSelections();
				return c;
			}
		}
	}
}
