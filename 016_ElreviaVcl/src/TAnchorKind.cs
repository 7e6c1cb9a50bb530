/*
 * Defines four anchor sides and TAnchors, a byte flag set where each side's value is 1 shifted by
 * its ordinal. For example, akRight is ordinal 2, so its flag is 4.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;
using Elrevia.Delphi;


namespace Elrevia.Vcl
{
	/// <summary>
	/// Summary description for TAnchorKind.
	/// </summary>
	/// 
	[TUnitName("Elrevia.Vcl.Controls")]
	public enum TAnchorKind : byte
	{
		akLeft, 
		akTop, 
		akRight, 
		akBottom
	}

	[Serializable]
	[TUnitName("Elrevia.Vcl.Controls")]
	[TSetElementType(typeof(TAnchorKind))]
	[Flags]
	public enum TAnchors : byte
	{
		akLeft = 1, 
		akTop = 2, 
		akRight = 4, 
		akBottom = 8
	}
	
}
