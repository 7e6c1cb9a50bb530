/*
 * Builds a TRecall for a brush by passing the base a newly constructed TBrush together with the
 * caller's brush. The nested metaclass fs records TBrushRecall as its instance type, with
 * TRecall's metaclass as its parent. Its static constructor creates the single cks instance and
 * forces TBrushRecall's static constructor to run.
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
	public class TBrushRecall : TRecall
	{
		public TBrushRecall(TBrush ABrush) : base(new TBrush(), ABrush)
		{
		}

		static TBrushRecall()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
				typeof(Unit).TypeHandle);
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public class fs : TRecall.MetaTRecall
		{
			public fs()
			{
				FInstanceTypeHandle = typeof(TBrushRecall).TypeHandle;
				FClassParent = TRecall.MetaTRecall.Instance;
			}

			internal static fs cks;

			static fs()
			{
				cks = new fs();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
					typeof(TBrushRecall).TypeHandle);
			}

			public virtual Object __n44d8890f883820620ec58307(TBrush ABrush)
			{
				return new TBrushRecall(ABrush);
			}
		}
	}
}
