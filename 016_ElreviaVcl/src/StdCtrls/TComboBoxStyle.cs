/*
 * Byte-sized enumeration of five combo box styles, from csDropDown 0 through csOwnerDrawVariable
 * 4.
 */
using RTL = Elrevia.Delphi.System;

namespace Elrevia.Vcl.StdCtrls {
	public enum TComboBoxStyle : byte {
		csDropDown,
		csSimple,
		csDropDownList,
		csOwnerDrawFixed,
		csOwnerDrawVariable
	}
}
