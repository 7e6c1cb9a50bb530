/*
 * Declares an abstract list control base that adds a multi-select flag and a selected-item count,
 * forwarded to SetMultiSelect and GetSelCount, plus a nested ClassInfo that holds runtime type
 * metadata for it.
 */
using Elrevia.Delphi;
using Elrevia.Vcl.Controls;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl
{
	/// <summary>
	/// TCustomMultiSelectListControl provides Multi-Selection of List items
	/// </summary>
	[TUnitName("Elrevia.Vcl.Controls")]
	public abstract partial class TCustomMultiSelectListControl : TCustomListControl
	{
		static TCustomMultiSelectListControl()
		{
			// Makes the Elrevia.Vcl.Units.Controls class constructor run before any member of this
			// type is used.
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Controls).TypeHandle);
		}

		public TCustomMultiSelectListControl(Component AOwner) : base(AOwner)
		{

		}

		[Browsable(false)]
		public bool MultiSelect
		{
			get
			{
				bool TCustomMultiSelectListControl_MultiSelect = FMultiSelect;
				return TCustomMultiSelectListControl_MultiSelect;
			}
			set
			{
				// Writes go through SetMultiSelect, while reads return FMultiSelect as it is.
				SetMultiSelect(value);
			}
		}

		[Browsable(false)]
		public int SelCount
		{
			get
			{
				int TCustomMultiSelectListControl_SelCount = GetSelCount();
				return TCustomMultiSelectListControl_SelCount;
			}
		}

		[CLSCompliant(false)]
		[ComVisible(false)]
		public class ClassInfo : TCustomListControl.qp
		{
			static ClassInfo()
			{
				awl = new ClassInfo();
				// Runs the outer class's static constructor after awl is assigned, so the unit
				// initialization there also happens.
				RuntimeHelpers.RunClassConstructor(typeof(TCustomMultiSelectListControl).TypeHandle);
			}

			public ClassInfo()
			{
				FInstanceTypeHandle = typeof(TCustomMultiSelectListControl).TypeHandle;
				FClassParent = TCustomListControl.qp.avy;
			}

			public override object CreateInstance(Component AOwner)
			{
				// The described type is abstract, and this returns null instead of creating an
				// instance.
				object result = null;
				return result;
			}
		}
	}
}
