using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Controls
{
	internal partial class TIntPtrToWndProc
	{
		/// <summary>TIntPtrToWndProc's class reference, as its class methods name it.</summary>
		[CLSCompliant(false), ComVisible(false)]
		public class ik : ClassReference
		{
			public ik()
			{
				FInstanceTypeHandle = typeof(TIntPtrToWndProc).TypeHandle;
			}
		}
	}
}
