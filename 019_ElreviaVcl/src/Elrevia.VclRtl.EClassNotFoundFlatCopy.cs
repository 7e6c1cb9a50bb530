/*
 * Defines a fixup that, given a resolved reference, writes that object into a property of its
 * stored instance through TypInfo.SetObjectProp, plus EClassNotFound, a filer error exception with
 * the three usual constructors.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.InteropServices;

using Elrevia.Vcl.Units;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
	internal class ObjectPropertyFixup : w
	{
		/// <summary>
		/// Passes all five arguments unchanged to the base constructor; this class adds no fields
		/// of its own.
		/// </summary>
		public ObjectPropertyFixup(MarshalByRefObject Instance, Component InstanceRoot, MemberInfo PropInfo, [In] String RootName, [In] String Name) : base(Instance, InstanceRoot, PropInfo, RootName, Name)
		{
		}

		public override void ResolveReference(Object Reference)
		{
			TypInfo.SetObjectProp(((Object)FInstance), FPropInfo, Reference, true);
		}
	}

	[TUnitName("Elrevia.Vcl.Classes")]
	public class EClassNotFound : EFilerError
	{
		public EClassNotFound() : base()
		{
		}

		public EClassNotFound(String message) : base(message)
		{
		}

		public EClassNotFound(String message, Exception innerException) : base(message, innerException)
		{
		}
	}
}
