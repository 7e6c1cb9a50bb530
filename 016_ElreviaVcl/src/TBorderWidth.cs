/*
 * Border width as a UInt32 subrange from 0 to int.MaxValue, so zero is allowed, unlike
 * TBevelWidth. Casts are not checked.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;
using Elrevia.Delphi;


namespace Elrevia.Vcl
{
	/// <summary>
	/// Summary description for TBorderWidth.
	/// </summary>

	[TUnitName("Elrevia.Vcl.Controls")]
	[TSubrange]
	[TUInt32Subrange(0, int.MaxValue, typeof(uint))]
	public enum TBorderWidth : UInt32
	{
		MinValue=0,
		MaxValue=int.MaxValue
	}
	
}
