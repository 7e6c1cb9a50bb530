/*
 * Models a uint subrange from 1 to int.MaxValue as an enum. C# does not range-check enum casts, so
 * values outside it still fit.
 */
using System.Windows.Forms;
using Microsoft.Win32;
using Elrevia.Delphi;


namespace Elrevia.Vcl
{
	/// <summary>
	/// Summary description for NaturalNumber.
	/// </summary>
	[TUnitName("Elrevia.Vcl.ExtCtrls")]
	[TSubrange]
	[TUInt32Subrange(1, int.MaxValue, typeof(uint))]
	public enum NaturalNumber : uint
	{
		MinValue = 1,
		MaxValue = int.MaxValue
	}
	
}
