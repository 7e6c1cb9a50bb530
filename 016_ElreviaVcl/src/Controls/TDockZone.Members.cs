using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Controls
{
	/// <summary>The zone's docked control and its class reference, under the names its members use.</summary>
	public partial class TDockZone
	{
		internal TControl asb;

		[CLSCompliant(false), ComVisible(false)]
		public class js : ClassReference
		{
			public js() { FInstanceTypeHandle = typeof(TDockZone).TypeHandle; }
		}
	}
}
