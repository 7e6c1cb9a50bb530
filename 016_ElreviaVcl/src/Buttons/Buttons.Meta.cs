using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Buttons
{
	internal partial class TGlyphCache
	{
		/// <summary>TGlyphCache's class reference, as its class methods name it.</summary>
		[CLSCompliant(false), ComVisible(false)]
		public class sc : ClassReference
		{
			public sc() { FInstanceTypeHandle = typeof(TGlyphCache).TypeHandle; }
		}
	}

	internal partial class TButtonGlyph
	{
		/// <summary>TButtonGlyph's class reference, as its class methods name it.</summary>
		[CLSCompliant(false), ComVisible(false)]
		public class sg : ClassReference
		{
			public sg() { FInstanceTypeHandle = typeof(TButtonGlyph).TypeHandle; }
		}
	}
}
