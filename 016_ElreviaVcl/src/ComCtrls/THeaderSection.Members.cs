using System;
using System.ComponentModel;
using Elrevia.Vcl.Classes;

namespace Elrevia.Vcl.ComCtrls
{
	/// <summary>
	/// What a header section holds and its header control reads (text, width and its limits,
	/// alignment, style, image, click, auto size, reading order): written from the header
	/// control's calls. Each change is told to the collection (Changed), which has the header
	/// control update that section's native item.
	/// </summary>
	public partial class THeaderSection
	{
		internal string FText;
		internal int FWidth = 50;
		internal int FMinWidth;
		internal int FMaxWidth = 10000;
		internal TAlignment FAlignment;
		internal THeaderSectionStyle FStyle;
		internal bool FAllowClick = true;
		internal bool FAutoSize;
		internal int FImageIndex = -1;
		internal Elrevia.Vcl.Classes.TBiDiMode FBiDiMode;
		internal bool FParentBiDiMode = true;

		public string Text { get { return FText; } set { if (FText != value) { FText = value; Changed(false); } } }

		/// <summary>The width, kept within MinWidth..MaxWidth.</summary>
		public int Width
		{
			get { return FWidth; }
			set
			{
				value = System.Math.Max(FMinWidth, System.Math.Min(FMaxWidth, value));
				if (FWidth != value) { FWidth = value; Changed(false); }
			}
		}

		/// <summary>The smallest width; a wider minimum widens the section.</summary>
		public int MinWidth
		{
			get { return FMinWidth; }
			set { FMinWidth = System.Math.Max(0, value); if (FMaxWidth < FMinWidth) FMaxWidth = FMinWidth; if (FWidth < FMinWidth) Width = FMinWidth; }
		}

		/// <summary>The largest width; a narrower maximum narrows the section.</summary>
		public int MaxWidth
		{
			get { return FMaxWidth; }
			set { FMaxWidth = System.Math.Max(FMinWidth, value); if (FWidth > FMaxWidth) Width = FMaxWidth; }
		}

		public TAlignment Alignment { get { return FAlignment; } set { if (FAlignment != value) { FAlignment = value; Changed(false); } } }
		public THeaderSectionStyle Style { get { return FStyle; } set { if (FStyle != value) { FStyle = value; Changed(false); } } }
		public bool AllowClick { get { return FAllowClick; } set { FAllowClick = value; } }
		public bool AutoSize { get { return FAutoSize; } set { if (FAutoSize != value) { FAutoSize = value; Changed(true); } } }
		public int ImageIndex { get { return FImageIndex; } set { if (FImageIndex != value) { FImageIndex = value; Changed(false); } } }

		/// <summary>The header control the section's collection belongs to; null outside one.</summary>
		internal TCustomHeaderControl HeaderControl
		{
			get { THeaderSections S = Collection as THeaderSections; return S == null ? null : (TCustomHeaderControl)S.Owner(); }
		}

		public Elrevia.Vcl.Classes.TBiDiMode BiDiMode
		{
			get { return FBiDiMode; }
			set { if (FBiDiMode != value) { FBiDiMode = value; FParentBiDiMode = false; Changed(false); } }
		}

		/// <summary>Whether the section takes its header control's reading order.</summary>
		public bool ParentBiDiMode
		{
			get { return FParentBiDiMode; }
			set { if (FParentBiDiMode != value) { FParentBiDiMode = value; ParentBiDiModeChanged(); } }
		}

		/// <summary>A section that follows its header takes the header's reading order.</summary>
		public void ParentBiDiModeChanged()
		{
			TCustomHeaderControl Header = HeaderControl;
			if (FParentBiDiMode && Header != null && FBiDiMode != Header.BiDiMode)
			{
				FBiDiMode = Header.BiDiMode;
				Changed(false);
			}
		}

		/// <summary>Right alignment on a Middle East locale with bdRightToLeft, as controls answer it.</summary>
		public bool UseRightToLeftAlignment()
		{
			return Elrevia.Vcl.Units.SysUtils.SysLocale.MiddleEast && FBiDiMode == Elrevia.Vcl.Classes.TBiDiMode.bdRightToLeft;
		}

		public bool UseRightToLeftReading()
		{
			return Elrevia.Vcl.Units.SysUtils.SysLocale.MiddleEast && FBiDiMode != Elrevia.Vcl.Classes.TBiDiMode.bdLeftToRight;
		}
	}

	public partial class THeaderSections
	{
		public partial class ns
		{
			public static ns cso;
		}
	}

	public partial class TCustomHeaderControl
	{
		public new partial class nt
		{
			public static nt csp;
		}
	}

	public partial class THeaderControl
	{
		public partial class nu
		{
			public static nu csq;
		}
	}
}
