using System;
using Elrevia.Delphi;


#pragma warning disable 169
#pragma warning disable 219
#pragma warning disable 414
#pragma warning disable 1591


namespace Elrevia.Vcl.DfmConvert
{
	public class TConvert
	{
		[System.CLSCompliantAttribute(false)]
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		public class a : ClassReference
		{
			static a()
			{
				// Stores the single shared record before TConvert's class constructor is forced to
				// run.
				b = new TConvert.a();
				/*The following forces the class constructor of TConvert to be run.*/
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TConvert).TypeHandle);
			}
			public a()
			{
				// Ties this record to TConvert.
				FInstanceTypeHandle = typeof(TConvert).TypeHandle;
			}
			/// <summary>
			/// Creates a new TConvert on every call; nothing is cached.
			/// </summary>
			public virtual object __n44d8890f883820620ec58307()
			{
				return new TConvert();
			}
		}
	} /*class TConvert*/
} /*namespace Elrevia.Vcl.DfmConvert*/
