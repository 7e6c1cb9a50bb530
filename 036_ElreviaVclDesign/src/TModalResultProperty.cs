/*
 * Yields TModalResultProperty editors through a class reference derived from and parented to
 * TIntegerProperty's reference, with one shared instance in alo.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Delphi.Classes;
using Elrevia.Delphi.Consts;
using Elrevia.Delphi.RTL;
using Elrevia.Delphi.SysUtils;
using Elrevia.Delphi.System;
using Elrevia.Delphi.Types;
using Elrevia.Vcl.ToolsAPI;
using Elrevia.Vcl.Types.Graphics;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl;
using Elrevia.Vcl.Design;
using Elrevia.Vcl.Design.DesignEditors;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Vcl.Controls;

namespace Elrevia.Vcl.Design
{
	[TUnitName("Elrevia.Vcl.Design.VCLEditors")]
	public partial class TModalResultProperty : TIntegerProperty
	{
		[System.Runtime.InteropServices.ComVisible(false), CLSCompliant(false)]
		public partial class ModalResultPropertyFactory : TIntegerProperty.IntegerPropertyFactory
		{
			public ModalResultPropertyFactory() :
				base()
			{
				FInstanceTypeHandle = typeof(TModalResultProperty).TypeHandle;
				// ajo is the integer-property reference that TabOrderPropertyFactory also uses as
				// its parent, so both integer editors share one parent.
				FClassParent = TIntegerProperty.IntegerPropertyFactory.ajo;
			}
			
			static ModalResultPropertyFactory()
			{
				alo = new TModalResultProperty.ModalResultPropertyFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TModalResultProperty).TypeHandle);
			}
			
			/// <summary>
			/// Overrides the integer-property factory method, so anything creating editors through
			/// a TIntegerProperty reference gets a TModalResultProperty from this one.
			/// </summary>
			public override object CreateInstance([System.Runtime.InteropServices.In]IDesigner ADesigner, int APropCount)
			{
				object d = new TModalResultProperty(ADesigner, APropCount);
				return d;
			}
		}
	}
}
