/*
 * Declares the value-list editor's event delegates and its display and key option enums. Each
 * ordinal enum is paired with a flags set whose bits are 1 shifted by the ordinal; keyDelete,
 * ordinal 2, is 4 in TKeyOptions.
 */
using System;

using Elrevia.Vcl.Classes;

namespace Elrevia.Vcl.ValEdit
{

	public delegate void TGetPickListEvent(Object Sender, string KeyName, TStrings Values);

	public enum TDisplayOption : byte {
		doColumnTitles , doAutoColResize , doKeyColFixed 
		} ;

	public enum TKeyOption : byte {
		keyEdit  , keyAdd  , keyDelete  , 
		keyUnique 
		} ;

	[System.Serializable]
	[Elrevia.Delphi.TSetElementType(typeof(TDisplayOption))]
	[System.Flags]
	public enum TDisplayOptions : byte {
		doColumnTitles  = 1, doAutoColResize  = 2, doKeyColFixed  = 4
		} ;

	[System.Serializable]
	[Elrevia.Delphi.TSetElementType(typeof(TKeyOption))]
	[System.Flags]
	public enum TKeyOptions : byte {
		keyEdit  = 1, keyAdd  = 2, keyDelete  = 4, keyUnique  = 8
		} ;

	public delegate void TOnValidateEvent(Object Sender, Int32 ACol, Int32 ARow, string KeyName, string KeyValue);

}
