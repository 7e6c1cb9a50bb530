using System;
using System.Runtime.InteropServices;
using Elrevia.Vcl.Classes;

namespace Elrevia.Vcl.ComCtrls
{
	/// <summary>
	/// One panel of a status bar, which no file held: written from the status bar's calls (text,
	/// width, alignment, bevel, style, reading order, the flag of a panel whose text waits for the
	/// next paint). Each change is told to the collection (Changed), which has the status bar
	/// update that panel's part.
	/// </summary>
	public partial class TStatusPanel : TCollectionItem
	{
		internal string FText = string.Empty;
		internal int FWidth = 50;
		internal TAlignment FAlignment;
		internal TStatusPanelBevel FBevel = TStatusPanelBevel.pbLowered;
		internal TStatusPanelStyle FStyle;
		internal Elrevia.Vcl.Classes.TBiDiMode FBiDiMode;
		internal bool FParentBiDiMode = true;
		/// <summary>The panel's text is sent on the next paint (UpdatePanel without Apply sets it).</summary>
		internal bool b;

		public TStatusPanel(TCollection Collection) : base(Collection)
		{
			ParentBiDiModeChanged();
		}

		public string Text { get { return FText; } set { if (FText != value) { FText = value; Changed(false); } } }
		public int Width { get { return FWidth; } set { if (FWidth != value) { FWidth = value; Changed(true); } } }
		public TAlignment Alignment { get { return FAlignment; } set { if (FAlignment != value) { FAlignment = value; Changed(false); } } }
		public TStatusPanelBevel Bevel { get { return FBevel; } set { if (FBevel != value) { FBevel = value; Changed(false); } } }
		public TStatusPanelStyle Style { get { return FStyle; } set { if (FStyle != value) { FStyle = value; Changed(false); } } }

		/// <summary>The status bar the panel's collection belongs to; null outside one.</summary>
		internal TCustomStatusBar StatusBar
		{
			get { TStatusPanels S = Collection as TStatusPanels; return S == null ? null : S.bhv; }
		}

		public Elrevia.Vcl.Classes.TBiDiMode BiDiMode
		{
			get { return FBiDiMode; }
			set { if (FBiDiMode != value) { FBiDiMode = value; FParentBiDiMode = false; Changed(false); } }
		}

		/// <summary>Whether the panel takes its status bar's reading order.</summary>
		public bool ParentBiDiMode
		{
			get { return FParentBiDiMode; }
			set { if (FParentBiDiMode != value) { FParentBiDiMode = value; ParentBiDiModeChanged(); } }
		}

		/// <summary>A panel that follows its status bar takes the bar's reading order.</summary>
		public void ParentBiDiModeChanged()
		{
			TCustomStatusBar Bar = StatusBar;
			if (FParentBiDiMode && Bar != null && FBiDiMode != Bar.BiDiMode)
			{
				FBiDiMode = Bar.BiDiMode;
				Changed(false);
			}
		}

		public bool UseRightToLeftAlignment()
		{
			return Elrevia.Vcl.Units.SysUtils.SysLocale.MiddleEast && FBiDiMode == Elrevia.Vcl.Classes.TBiDiMode.bdRightToLeft;
		}

		public bool UseRightToLeftReading()
		{
			return Elrevia.Vcl.Units.SysUtils.SysLocale.MiddleEast && FBiDiMode != Elrevia.Vcl.Classes.TBiDiMode.bdLeftToRight;
		}

		/// <summary>Takes another panel's text, width, alignment, bevel, style and reading order.</summary>
		public override void Assign(MarshalByRefObject Source)
		{
			TStatusPanel Panel = Source as TStatusPanel;
			if (Panel == null)
			{
				base.Assign(Source);
				return;
			}
			Text = Panel.Text;
			Width = Panel.Width;
			Alignment = Panel.Alignment;
			Bevel = Panel.Bevel;
			Style = Panel.Style;
			if (Panel.ParentBiDiMode)
				ParentBiDiMode = true;
			else
				BiDiMode = Panel.BiDiMode;
		}

		/// <summary>TStatusPanel's class reference: a status bar makes its panels through it.</summary>
		[CLSCompliant(false), ComVisible(false)]
		public class nn : TCollectionItem.MetaTCollectionItem
		{
			public static readonly nn csj = new nn();
			public nn() { FInstanceTypeHandle = typeof(TStatusPanel).TypeHandle; }
			public override object __Create(TCollection Collection) { return new TStatusPanel(Collection); }
			public virtual object __n44d8890f883820620ec58307(TCollection Collection) { return __Create(Collection); }
		}
	}
}
