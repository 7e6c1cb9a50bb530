using System;
using System.Drawing;
using System.Runtime.InteropServices;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.SysUtils;
using Elrevia.Delphi;
using Elrevia.Delphi.System;

namespace Elrevia.Vcl.Graphics
{
	public class TFontRecall : TRecall
	{
		/// <summary>
		/// Keeps a copy in a new TFont of the given font's settings so they can be put back on it
		/// later.
		/// </summary>
		public TFontRecall(TFont AFont) : base(new TFont(), AFont)
		{
		}

		static TFontRecall()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
				typeof(Unit).TypeHandle);
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public class fq : TRecall.__n6f1eea14fce63513f40303e5
		{
			public fq()
			{
				FInstanceTypeHandle = typeof(TFontRecall).TypeHandle;
				FClassParent = TRecall.__n6f1eea14fce63513f40303e5.__nb235c1e93c71e7796b98d39c;
			}

			/// <summary>
			/// Stores the single class-reference instance in ckq, then makes sure TFontRecall's own
			/// static setup has run.
			/// </summary>
			static fq()
			{
				ckq = new fq();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
					typeof(TFontRecall).TypeHandle);
			}

			public override Object __n44d8890f883820620ec58307(TFont AFont)
			{
				return new TFontRecall(AFont);
			}
		}
	}
}
