/*
 * Defines bevel cut, bevel edge and bevel kind, plus TBevelEdges, a byte flag set where each
 * edge's value is 1 shifted by its ordinal. For example, beBottom is ordinal 3, so its flag is 8.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;
using Elrevia.Delphi;


namespace Elrevia.Vcl
{
	/// <summary>
	/// Summary description for TBevelCut.
	/// </summary>
	[TUnitName("Elrevia.Vcl.Controls")]
	public enum TBevelCut : byte
	{
		bvNone,
		bvLowered,
		bvRaised,
		bvSpace
	}

	[TUnitName("Elrevia.Vcl.Controls")]
	public enum TBevelEdge : byte
	{
		beLeft,
		beTop,
		beRight,
		beBottom
	}

	[Serializable]
	[TUnitName("Elrevia.Vcl.Controls")]
	[TSetElementType(typeof(TBevelEdge))]
	[Flags]
	public enum TBevelEdges : byte
	{
		beLeft = 1,
		beTop = 2,
		beRight = 4,
		beBottom = 8
	}

	[TUnitName("Elrevia.Vcl.Controls")]
	public enum TBevelKind : byte
	{
		bkNone,
		bkTile,
		bkSoft,
		bkFlat
	}
	
}
