/*
 * Creates ComponentPairing objects through a class-reference object that records the pairing type,
 * keeps one shared factory in ami and builds each pairing from an update object plus a descendent
 * and an ancestor component.
 */
using System;
using System.ComponentModel;
using Elrevia.Delphi;
using Elrevia.Delphi.Classes;
using Elrevia.Delphi.RTL;
using Elrevia.Delphi.SysUtils;
using Elrevia.Delphi.System;
using Elrevia.Delphi.Types;
using Elrevia.Vcl.Design;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Vcl.Types.Graphics;

namespace Elrevia.Vcl.Design
{
	internal partial class ComponentPairing : System.IDisposable
	{
		[System.Runtime.InteropServices.ComVisible(false), CLSCompliant(false)]
		public partial class ComponentPairingFactory : Elrevia.Delphi.ClassReference
		{
			public ComponentPairingFactory() :
				base()
			{
				FInstanceTypeHandle = typeof(ComponentPairing).TypeHandle;
			}
			
			static ComponentPairingFactory()
			{
				ami = new ComponentPairing.ComponentPairingFactory();
				// Forces ComponentPairing's static constructor to finish before the shared factory
				// is used; it runs at most once, so repeat calls cost nothing.
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ComponentPairing).TypeHandle);
			}
			
			/// <summary>
			/// Hands its three arguments unchecked to the ComponentPairing constructor and returns
			/// the result typed as object.
			/// </summary>
			public virtual object CreateInstance(TUpdateObject UpdateObject, System.ComponentModel.Component Descendent, System.ComponentModel.Component Ancestor)
			{
				object c = new ComponentPairing(UpdateObject, Descendent, Ancestor);
				return c;
			}
		}
	}
}
