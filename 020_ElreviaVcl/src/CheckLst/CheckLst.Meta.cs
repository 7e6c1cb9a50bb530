using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl.CheckLst
{
	// The class references of the CheckLst unit's two helper classes, which their class-level
	// members (ClassName, InheritsFrom ...) take as Self.

	partial class TCheckListBoxDataWrapper
	{
		[CLSCompliant(false), ComVisible(false)]
		public class bg : ClassReference
		{
			public bg() { FInstanceTypeHandle = typeof(TCheckListBoxDataWrapper).TypeHandle; }
		}
	}

	partial class TSaveStateInfo
	{
		[CLSCompliant(false), ComVisible(false)]
		public class bh : ClassReference
		{
			public bh() { FInstanceTypeHandle = typeof(TSaveStateInfo).TypeHandle; }
		}
	}
}
