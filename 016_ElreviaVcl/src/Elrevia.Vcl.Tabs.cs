/*
 * Registers metadata for TTabList, linking it under TStringList's metadata and building a new list
 * for a given tab set.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl.Tabs
{
	[TUnitName("Elrevia.Vcl.Tabs")]
	public partial class TTabList : TStringList
	{
		[CLSCompliant(false)][ComVisible(false)]
		public partial class xRTTI : TStringList.xRTTI
		{
			public xRTTI()
			{
				FInstanceTypeHandle = typeof(TTabList).TypeHandle;
				FClassParent = TStringList.xRTTI.Instance;
			}
			static xRTTI()
			{
				Instance = new TTabList.xRTTI();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TTabList).TypeHandle);
			}

			/// <summary>
			/// Declared virtual, not override, this method adds a CreateInstance that takes the
			/// TTabSet passed on to the TTabList constructor.
			/// </summary>
			public virtual object CreateInstance([In] TTabSet ATabSet)
			{
				object obj = new TTabList(ATabSet);
				return obj;
			}
		}
	}
}
