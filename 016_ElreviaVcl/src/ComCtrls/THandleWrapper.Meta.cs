using System;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl.ComCtrls
{
	internal partial class THandleWrapper
	{
		/// <summary>THandleWrapper's class reference, as its class methods name it.</summary>
		[CLSCompliant(false), ComVisible(false)]
		public class iz : Elrevia.Delphi.ClassReference
		{
			public iz() { FInstanceTypeHandle = typeof(THandleWrapper).TypeHandle; }
		}
	}
}
