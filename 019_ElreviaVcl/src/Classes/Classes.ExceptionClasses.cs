using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Classes
{
	// The class references of the Classes unit's EOutOfResources and EInvalidOperation, named as
	// their class methods name them.

	[CLSCompliant(false), ComVisible(false)]
	public class EOutOfResourcesClass : ClassReference
	{
		public EOutOfResourcesClass() { FInstanceTypeHandle = typeof(EOutOfResources).TypeHandle; }
	}

	[CLSCompliant(false), ComVisible(false)]
	public class EInvalidOperationClass : ClassReference
	{
		public EInvalidOperationClass() { FInstanceTypeHandle = typeof(EInvalidOperation).TypeHandle; }
	}
}
