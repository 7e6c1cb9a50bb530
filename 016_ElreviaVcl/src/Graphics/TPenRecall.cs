/*
 * Builds a TRecall for a pen by passing the base a newly constructed TPen together with the
 * caller's pen. The nested metaclass fr records TPenRecall as its instance type, with TRecall's
 * metaclass as its parent. Its static constructor creates the single ckr instance and forces
 * TPenRecall's static constructor to run.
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
	public class TPenRecall : TRecall
	{
		public TPenRecall(TPen APen) : base(new TPen(), APen)
		{
		}

		static TPenRecall()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
				typeof(Unit).TypeHandle);
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public class fr : TRecall.MetaTRecall
		{
			public fr()
			{
				FInstanceTypeHandle = typeof(TPenRecall).TypeHandle;
				FClassParent = TRecall.MetaTRecall.Instance;
			}

			internal static fr ckr;

			static fr()
			{
				ckr = new fr();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
					typeof(TPenRecall).TypeHandle);
			}

			public virtual Object __n44d8890f883820620ec58307(TPen APen)
			{
				return new TPenRecall(APen);
			}
		}
	}
}
