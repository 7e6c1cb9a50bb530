using System;
using System.Runtime;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Design.Designer
{
	/// <summary>
	/// One edge a drag moves: the element type of TMoveAffects.
	/// </summary>
	public enum kk : byte
	{
		gaLeft, gaTop, gaRight, gaBottom
	}

	/// <summary>
	/// Flags name the edges a drag moves; all four together are 0x0F.
	/// </summary>
	[Serializable]
	[Flags]
	[TSetElementType(typeof(kk))]
	public enum TMoveAffects : byte
	{
		gaLeft = 0x01,
		gaTop = 0x02,
		gaRight = 0x04,
		gaBottom = 0x08
	}
}
