/*
 * Bundles the list being aligned, a control's index in it, its TAlign value and a Scratch integer.
 */
using System.Runtime.InteropServices;

using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Messages;

namespace Elrevia.Vcl.Controls
{
	[StructLayout(LayoutKind.Auto)]
	public struct TAlignInfo
	{
		public TList AlignList;
		public int ControlIndex;
		public TAlign Align;
		public int Scratch;
	}
}
