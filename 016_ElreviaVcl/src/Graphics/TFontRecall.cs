/*
 * Builds a TRecall for a font by passing the base a newly constructed TFont together with the
 * caller's font. The nested metaclass fq records TFontRecall as its instance type, with TRecall's
 * metaclass as its parent. Its static constructor creates the single ckq instance and forces
 * TFontRecall's static constructor to run.
 */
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
		public class fq : TRecall.MetaTRecall
		{
			public fq()
			{
				FInstanceTypeHandle = typeof(TFontRecall).TypeHandle;
				FClassParent = TRecall.MetaTRecall.Instance;
			}

			internal static fq ckq;

			static fq()
			{
				ckq = new fq();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
					typeof(TFontRecall).TypeHandle);
			}

			public virtual Object __n44d8890f883820620ec58307(TFont AFont)
			{
				return new TFontRecall(AFont);
			}
		}
	}
}
