/*
 * Creates TNullTools objects, an ITools implementation, through a class reference that keeps one
 * shared instance in ams and makes new tool objects without arguments.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Delphi.Classes;
using Elrevia.Delphi.Consts;
using Elrevia.Delphi.Old;
using Elrevia.Delphi.RTL;
using Elrevia.Delphi.SysUtils;
using Elrevia.Delphi.System;
using Elrevia.Delphi.Types;
using Elrevia.Vcl.ToolsAPI;
using Elrevia.Vcl.Types.Graphics;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl;
using Elrevia.Vcl.Utils;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Design;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Vcl.Designintf;

namespace Elrevia.Vcl.Design
{
	[TUnitName("Elrevia.Vcl.Design.Designer")]
	public partial class TNullTools : ITools
	{
		[System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
		public partial class NullToolsFactory : Elrevia.Delphi.ClassReference
		{
			public NullToolsFactory() :
				base()
			{
				// Only the type handle is set; unlike the property-editor references, this
				// constructor sets no parent link.
				FInstanceTypeHandle = typeof(TNullTools).TypeHandle;
			}
			
			static NullToolsFactory()
			{
				ams = new TNullTools.NullToolsFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TNullTools).TypeHandle);
			}
			
			/// <summary>
			/// Each call builds a new TNullTools, whose ITools type matches the Tools parameter of
			/// DesignerClass.CreateInstance.
			/// </summary>
			public virtual object CreateInstance()
			{
				object a = new TNullTools();
				return a;
			}
		}
	}
}
