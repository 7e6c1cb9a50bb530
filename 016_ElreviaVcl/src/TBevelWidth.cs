/*
 * Bevel width as a UInt32 enum subrange from 1 to int.MaxValue. Casts into the enum are not
 * range-checked.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;
using Elrevia.Delphi;


namespace Elrevia.Vcl
{
	/// <summary>
	/// Summary description for TBevelWidth.
	/// </summary>
	/// 

	[TSubrange]
	[TUnitName("Elrevia.Vcl.Controls")]
	[TUInt32Subrange(1, int.MaxValue, typeof(uint))]
	public enum TBevelWidth : UInt32
	{
		MinValue=1,
		MaxValue=int.MaxValue
	}
	
}
