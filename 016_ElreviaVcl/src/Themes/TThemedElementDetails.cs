/*
 * Holds a TThemedElement with its integer Part and State values; LayoutKind.Auto leaves the field
 * order up to the runtime.
 */
using System.Runtime.InteropServices;

using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Messages;

namespace Elrevia.Vcl.Themes
{
	[StructLayout(LayoutKind.Auto)]
	public struct TThemedElementDetails
	{
		public TThemedElement Element;
		public int Part;
		public int State;
	}
}
