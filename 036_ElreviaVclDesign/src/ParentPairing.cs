/*
 * Creates ParentPairing objects through a class reference that records the type, keeps one shared
 * instance in amk and builds each pairing from a PairingChild.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Delphi.Classes;
using Elrevia.Delphi.RTL;
using Elrevia.Delphi.SysUtils;
using Elrevia.Delphi.System;
using Elrevia.Delphi.Types;
using Elrevia.Vcl.Design;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Vcl.Types.Graphics;
using Elrevia.Vcl.Utils;

namespace Elrevia.Vcl.Design
{
	internal partial class ParentPairing : System.IDisposable
	{
		[CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
		public partial class ParentPairingFactory : Elrevia.Delphi.ClassReference
		{
			public ParentPairingFactory() :
				base()
			{
				FInstanceTypeHandle = typeof(ParentPairing).TypeHandle;
			}
			
			static ParentPairingFactory()
			{
				amk = new ParentPairing.ParentPairingFactory();
				// Triggers ParentPairing's static constructor now, instead of waiting until the
				// class itself is first touched.
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ParentPairing).TypeHandle);
			}
			
			/// <summary>
			/// AParent is a PairingChild, so a pairing is always built from an existing child; a
			/// null AParent is passed on unchanged.
			/// </summary>
			public virtual object CreateInstance(PairingChild AParent)
			{
				object e = new ParentPairing(AParent);
				return e;
			}
		}
	}
}
