/*
 * Property-editor attributes appear both as ordinals and as a flag set, where ordinal n maps to
 * bit 1 << n. IProperty.GetAttributes returns the set.
 */
using System;
using System.Runtime;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Design.DesignIntf
{
	public enum TPropertyAttribute : byte
	{
		paValueList,
		paSubProperties,
		paDialog,
		paMultiSelect,
		paAutoUpdate,
		paSortList,
		paReadOnly,
		paRevertable,
		paFullWidthName,
		paVolatileSubProperties,
		paVCL,
		paNotNestable,
		paDisplayReadOnly,
		paCustomDropDown,
		paValueEditable
	}

	/// <summary>
	/// Fifteen flags reach 0x4000, so a byte cannot hold them; for example, paValueList |
	/// paSortList = 0x0001 | 0x0020 = 0x0021.
	/// </summary>
	[Serializable]
	[Flags]
	[TSetElementType(typeof(TPropertyAttribute))]
	public enum TPropertyAttributes : ushort
	{
		paValueList = 0x0001,
		paSubProperties = 0x0002,
		paDialog = 0x0004,
		paMultiSelect = 0x0008,
		paAutoUpdate = 0x0010,
		paSortList = 0x0020,
		paReadOnly = 0x0040,
		paRevertable = 0x0080,
		paFullWidthName = 0x0100,
		paVolatileSubProperties = 0x0200,
		paVCL = 0x0400,
		paNotNestable = 0x0800,
		paDisplayReadOnly = 0x1000,
		paCustomDropDown = 0x2000,
		paValueEditable = 0x4000,
	}


}
