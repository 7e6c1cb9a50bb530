using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Graphics;

namespace Elrevia.Vcl.Buttons
{
	// The fields and class references the Buttons unit's classes use under these names; no file
	// held them.

	internal partial class TGlyphList
	{
		/// <summary>The slots in use; a deleted glyph's slot is free for the next one.</summary>
		internal TBits FUsed;

		/// <summary>The slots in use (the list keeps freed images until they are reused).</summary>
		internal int FCount;

		public void Free()
		{
			TObjectHelper.Free(this);
		}
	}

	internal partial class TButtonGlyph
	{
		/// <summary>The glyph strip as set: one cell per state, side by side.</summary>
		internal TBitmap bye;

		/// <summary>The shared list of this cell size that holds the state images built so far.</summary>
		internal TGlyphList byf;
	}

	public partial class Unit
	{
		/// <summary>The preset kinds' glyphs, loaded on first use (GetBitBtnGlyph).</summary>
		internal static TBitmap[] dhs;
	}

	public partial class TSpeedButton
	{
		public partial class sf
		{
			public static sf cwx;
		}
	}

	public partial class TSpeedButtonActionLink
	{
		/// <summary>The speed button the link follows (AssignClient sets it).</summary>
		internal new TSpeedButton FClient;

		/// <summary>The class reference of TSpeedButtonActionLink.</summary>
		[CLSCompliant(false), ComVisible(false)]
		public class se : TControlActionLink.gc
		{
			public static readonly se cww = new se();
			public se() { FInstanceTypeHandle = typeof(TSpeedButtonActionLink).TypeHandle; }
		}
	}
}

namespace Elrevia.Vcl.Buttons
{
	public partial class TBitBtn
	{
		internal object FGlyph;
		internal Elrevia.Vcl.Graphics.TCanvas FCanvas;
		internal TButtonStyle FStyle;
		internal TBitBtnKind FKind;
		internal TButtonLayout FLayout;
		internal int FSpacing;
		internal int FMargin;

		/// <summary>Whether the button is drawn as the default one (CMFocusChanged sets it).</summary>
		internal bool fIsDefault;

		/// <summary>Whether the glyph was set by hand after a kind gave it its preset one.</summary>
		internal bool FGlyphWasChanged;

		/// <summary>Whether the mouse is over the button (drawn hot under themes).</summary>
		internal bool mouseOver;
	}
}
