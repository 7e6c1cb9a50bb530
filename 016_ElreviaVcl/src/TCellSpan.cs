/*
 * Cell span as a uint subrange from 1 to Int32.MaxValue. Casts into the enum are not checked
 * against it.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;
using Elrevia.Delphi;


namespace Elrevia.Vcl.ExtCtrls
{
	/// <summary>
	/// Summary description for TCellSpan.
	/// </summary>
	/// 
	[TUnitName("Elrevia.Vcl.ExtCtrls")]
	[TSubrange]
	[TUInt32Subrange(1, Int32.MaxValue, typeof(uint))]
	public enum TCellSpan : uint
	{
		MinValue = 1,
		MaxValue = Int32.MaxValue
	}
	
}
