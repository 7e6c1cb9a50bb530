/*
 * Creates TEvent objects through a class reference with one shared instance in ame and a
 * parameterless method that makes a new event object each time.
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
	public partial class TEvent : System.IDisposable
	{
		[System.Runtime.InteropServices.ComVisible(false), CLSCompliant(false)]
		public partial class EventFactory : Elrevia.Delphi.ClassReference
		{
			public EventFactory() :
				base()
			{
				FInstanceTypeHandle = typeof(TEvent).TypeHandle;
			}
			
			static EventFactory()
			{
				ame = new TEvent.EventFactory();
				// Runs TEvent's static constructor now rather than on TEvent's first use.
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TEvent).TypeHandle);
			}
			
			/// <summary>
			/// Takes no arguments; every call creates a separate TEvent.
			/// </summary>
			public virtual object CreateInstance()
			{
				object a = new TEvent();
				return a;
			}
		}
	}
}
