/*
 * Makes THandler objects through a class reference with one shared instance in amd and a
 * parameterless creation method.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Delphi.Classes;
using Elrevia.Delphi.Consts;
using Elrevia.Delphi.RTL;
using Elrevia.Delphi.SysUtils;
using Elrevia.Delphi.System;
using Elrevia.Delphi.Types;
using Elrevia.Vcl;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Design;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Vcl.Types.Graphics;
using Elrevia.Vcl.Utils;

namespace Elrevia.Vcl.Design
{
	[TUnitName("Elrevia.Vcl.Design.Events")]
	public partial class THandler
	{
		[CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
		public partial class HandlerFactory : Elrevia.Delphi.ClassReference
		{
			public HandlerFactory() :
				base()
			{
				FInstanceTypeHandle = typeof(THandler).TypeHandle;
			}
			
			static HandlerFactory()
			{
				amd = new THandler.HandlerFactory();
				// Forces THandler's static constructor; it runs only the first time, whatever
				// triggers it.
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(THandler).TypeHandle);
			}
			
			/// <summary>
			/// Each call returns a fresh THandler typed as object, which callers cast back.
			/// </summary>
			public virtual object CreateInstance()
			{
				object a = new THandler();
				return a;
			}
		}
	}
}
