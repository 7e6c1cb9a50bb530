/*
 * Constraint size as a UInt32 subrange from 0 to Int32.MaxValue. Casts into it are not
 * range-checked.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;
using Elrevia.Delphi;


namespace Elrevia.Vcl
{
	/// <summary>
	/// Summary description for TConstraintSize.
	/// </summary>

	[TUnitName("Elrevia.Vcl.Controls")]
	[TSubrange]
	[TUInt32Subrange(0, Int32.MaxValue, typeof(uint))]
	public enum TConstraintSize : UInt32
	{
		MinValue = 0,
		MaxValue = Int32.MaxValue
	}
	
}
