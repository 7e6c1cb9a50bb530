/*
 * Defines seven autocomplete options and a byte flag set where each option's value is 1 shifted by
 * its ordinal. For example, acoUseTab is ordinal 4, so its flag is 16, and the seven flags fill
 * bits 0 to 6.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;
using Elrevia.Delphi;


namespace Elrevia.Vcl
{
	/// <summary>
	/// Summary description for TAutoCompleteOption.
	/// </summary>

	[TUnitName("Elrevia.Vcl.ComCtrls")]
	public enum TAutoCompleteOption : byte
	{
		acoAutoSuggest,
		acoAutoAppend,
		acoSearch,
		acoFilterPrefixes,
		acoUseTab,
		acoUpDownKeyDropsList,
		acoRtlReading
	}

	[Serializable]
	[TUnitName("Elrevia.Vcl.ComCtrls")]
	[TSetElementType(typeof(TAutoCompleteOption))]
	[Flags]
	public enum TAutoCompleteOptions: byte
	{
		acoAutoSuggest = 1,
		acoAutoAppend = 2,
		acoSearch = 4,
		acoFilterPrefixes = 8,
		acoUseTab = 16,
		acoUpDownKeyDropsList = 32,
		acoRtlReading = 64
	}
	
}
