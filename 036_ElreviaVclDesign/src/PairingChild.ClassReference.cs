/*
 * Creates PairingChild objects through a class reference that records their type, keeps one shared
 * instance in aml and builds each child for a given ParentPairing.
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
	internal partial class PairingChild : System.IDisposable
	{
		[System.Runtime.InteropServices.ComVisible(false), CLSCompliant(false)]
		public partial class ObjectType : Elrevia.Delphi.ClassReference
		{
			public ObjectType() :
				base()
			{
				FInstanceTypeHandle = typeof(PairingChild).TypeHandle;
			}
			
			static ObjectType()
			{
				aml = new PairingChild.ObjectType();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(PairingChild).TypeHandle);
			}
			
			/// <summary>
			/// Works in the reverse direction from ParentPairingFactory.CreateInstance, which
			/// builds a ParentPairing from a PairingChild; here a child is built from its pairing.
			/// </summary>
			public virtual object CreateInstance(ParentPairing APairing)
			{
				object c = new PairingChild(APairing);
				return c;
			}
		}
	}
}
