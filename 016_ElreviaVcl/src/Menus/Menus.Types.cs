using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.ActnList;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.ImgList;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Windows;

namespace Elrevia.Vcl.Menus
{
	/// <summary>
	/// The event types, records and class references the Menus unit's files use and no file
	/// declared, written from their callers.
	/// </summary>
	public delegate void TMenuChangeEvent(object Sender, TMenuItem Source, bool Rebuild);
	public delegate void TMenuDrawItemEvent(object Sender, TCanvas ACanvas, TRect ARect, bool Selected);
	public delegate void TAdvancedMenuDrawItemEvent(object Sender, TCanvas ACanvas, TRect ARect, TOwnerDrawState State);
	public delegate void TMenuMeasureItemEvent(object Sender, TCanvas ACanvas, ref int Width, ref int Height);
	/// <summary>Called for each item a menu walk visits; true stops the walk.</summary>
	public delegate bool TIterator(TMenuItem MenuItem);

	/// <summary>The owner-draw item's measuring, as a menu asks it of an item.</summary>
	internal interface IMenuItem
	{
		void MeasureItem(TCanvas ACanvas, ref int Width, ref int Height);
	}

	/// <summary>How clicking a short-cut item and its ancestors ended.</summary>
	internal enum uw : byte { crClicked, crDisabled, crShortCutMoved, crShortCutFreed }

	/// <summary>The short-cut being handled and the item found for it (TMenu.IsShortCut).</summary>
	internal struct ay
	{
		public TMenuItemHolder ShortCutItem;
		public TShortCut ShortCut;
	}

	/// <summary>One group of a menu walk (Unit.IterateMenu): the highest group index and the callback.</summary>
	internal struct aw
	{
		public byte IIndex;
		public TIterator Func;
	}

	/// <summary>The menu whose owner new items are given (Unit.InitMenuItems).</summary>
	internal struct db
	{
		public TMenu AMenu;
	}

	/// <summary>The state of drawing one item (TMenuItem.AdvancedDrawItem).</summary>
	internal struct bn
	{
		public TCanvas ACanvas;
		public TRect ARect;
		public TRect GlyphRect;
		public TRect SaveRect;
		public TOwnerDrawState State;
		public TPopupAlignment Alignment;
		public TMenu ParentMenu;
		public TCustomImageList ImageList;
		public Elrevia.Vcl.Graphics.TBitmap Glyph;
		public TColor OldBrushColor;
		public int DrawStyle;
		public bool TopLevel, Selected, DrawGlyph, DrawImage, Win98Plus, Win2K, WinXP;
	}

	/// <summary>The hot-key pool and the attempts of TMenuItem.InternalRethinkHotkeys.</summary>
	internal struct ax
	{
		public string LAvailable;
		public string LBestAvailable;
		public int LBestCount;
		public TStringList LDid, LDoing, LBest;
	}

	partial class TMenuItemHolder
	{
		public TMenuItem Value;
		[CLSCompliant(false), ComVisible(false)]
		public class ic : ClassReference
		{
			public ic() { FInstanceTypeHandle = typeof(TMenuItemHolder).TypeHandle; }
		}
	}

	partial class TMenuPopulator
	{
		[CLSCompliant(false), ComVisible(false)]
		public class ib : ClassReference
		{
			public ib() { FInstanceTypeHandle = typeof(TMenuPopulator).TypeHandle; }
		}
	}

	partial class TMenuFinder
	{
		[CLSCompliant(false), ComVisible(false)]
		public class MetaClass : ClassReference
		{
			public MetaClass() { FInstanceTypeHandle = typeof(TMenuFinder).TypeHandle; }
		}
	}

	partial class TOleMenuPopulator
	{
		[CLSCompliant(false), ComVisible(false)]
		public class MetaClass : ClassReference
		{
			public MetaClass() { FInstanceTypeHandle = typeof(TOleMenuPopulator).TypeHandle; }
		}
	}

	partial class TAccelTableBuilder
	{
		[CLSCompliant(false), ComVisible(false)]
		public class MetaClass : ClassReference
		{
			public MetaClass() { FInstanceTypeHandle = typeof(TAccelTableBuilder).TypeHandle; }
		}
	}

	partial class EMenuError
	{
		[CLSCompliant(false), ComVisible(false)]
		public class MetaClass : ClassReference
		{
			public MetaClass() { FInstanceTypeHandle = typeof(EMenuError).TypeHandle; }
		}
	}

	partial class TMenuActionLink
	{
		[CLSCompliant(false), ComVisible(false)]
		public class gg : TActionLink.jo
		{
			public static readonly gg clg = new gg();
			public gg() { FInstanceTypeHandle = typeof(TMenuActionLink).TypeHandle; }
			public virtual object __n44d8890f883820620ec58307(object AClient) => new TMenuActionLink(AClient);
		}
	}
}

namespace Elrevia.Vcl.Menus
{
	/// <summary>The menu item's state, under the names its members use.</summary>
	partial class TMenuItem
	{
		internal string acx;                                  // Caption
		internal TMenuHandle acy;                             // the native menu, made on first use
		internal bool acz, ada, adb, adf, adg, aed;           // Checked, Enabled, Default, RadioItem, Visible, AutoCheck
		internal TMenuItemAutoFlag adc, ade;                  // AutoHotkeys, AutoLineReduction
		internal byte adh;                                    // GroupIndex
		internal int adi;                                     // ImageIndex
		internal TMenuActionLink adj;
		internal TMenuBreak adk;
		internal Elrevia.Vcl.Graphics.TBitmap adl;            // Bitmap
		internal ushort adm;                                  // Command
		internal THelpContext adn;
		internal string ado;                                  // Hint
		internal TList adp;                                   // the sub-items
		internal TShortCut adq;
		internal TMenuItem adr, ads, adt;                     // Parent, the merged item, the item merged into
		internal TMenu adu;                                   // the menu whose Items this is
		internal bool adv;                                    // rebuild when loaded
		internal TChangeLink adw;                             // SubMenuImages' change link
		internal TCustomImageList adx;                        // SubMenuImages
		internal TMenuChangeEvent ady;
		internal TNotifyEvent adz;                            // OnClick
		internal TMenuDrawItemEvent aea;
		internal TAdvancedMenuDrawItemEvent aeb;
		internal TMenuMeasureItemEvent aec;
		private bool Disposed_;

		partial class MetaTMenuItem
		{
			public static MetaTMenuItem cle;
		}
	}

	/// <summary>The menu's state, under the names its members use.</summary>
	partial class TMenu
	{
		internal Elrevia.Vcl.Classes.TBiDiMode anq;
		internal TMenuItem anr;                               // Items
		internal uint ans;                                    // WindowHandle
		internal byte[] ant;                                  // the menu bar's last image
		internal bool anu, anv;                               // OwnerDraw, ParentBiDiMode
		internal TChangeLink anw;                             // Images' change link
		internal TCustomImageList anx;                        // Images
		internal TMenuChangeEvent any;                        // OnChange
		private bool Disposed_;

		partial class hs
		{
			public static hs cms;
		}

		/// <summary>TMenu's class reference (hs) under the name 084's menu editor registers with.</summary>
		public static class MenuClassInfo
		{
			public static hs Instance => hs.cms;
		}
	}

	partial class TPopupMenu
	{
		internal TPoint FPopupPoint;
		internal TPopupAlignment FAlignment;
		internal bool FAutoPopup;
		internal Component FPopupComponent;
		internal TTrackButton FTrackButton;
		internal TMenuAnimation FMenuAnimation;
		internal TNotifyEvent FOnPopup;
		private bool Disposed_;

		partial class hu
		{
			public static hu PopupMenuClass;
		}
	}

	partial class TMainMenu
	{
		internal bool FAutoMerge;
		internal uint FOle2MenuHandle;

		partial class hy
		{
			public static hy MainMenuClass;
		}

		/// <summary>TMainMenu's class reference (hy) under the name 084's menu editor registers with.</summary>
		public static class MainMenuClassInfo
		{
			public static hy Instance => hy.MainMenuClass;
		}
	}

	partial class TMenuFinder
	{
		public TMenuItem FoundItem;
	}

	partial class TMenuActionLink
	{
		protected TMenuItem FClient;

		/// <summary>IsOnExecuteLinked, as the item asks it.</summary>
		internal bool OnExecuteLinked() => IsOnExecuteLinked();
	}

	partial class TAccelTableBuilder
	{
		/// <summary>
		/// Counts (AccelIndex -1) or enters in AccelList the short-cut of the item and of its
		/// sub-items: the key is the short-cut's low byte, the Shift, Ctrl and Alt bits become the
		/// accelerator's flags, the command is the item's.
		/// </summary>
		public void ProcessAccels(TMenuItem Item)
		{
			ushort shortCut = (ushort)Item.ShortCut;
			if (shortCut != 0)
			{
				if (AccelIndex < 0)
					NumAccels++;
				else
				{
					ushort flags = 1;                         // FVIRTKEY
					if ((shortCut & 0x2000) != 0) flags |= 4; // FSHIFT
					if ((shortCut & 0x4000) != 0) flags |= 8; // FCONTROL
					if ((shortCut & 0x8000) != 0) flags |= 16; // FALT
					AccelList[AccelIndex].fVirt = flags;
					AccelList[AccelIndex].key = (ushort)(shortCut & 0xff);
					AccelList[AccelIndex].cmd = Item.Command;
					AccelIndex++;
				}
			}
			for (int I = 0; I < Item.Count; I++)
				ProcessAccels(Item[I]);
		}
	}
}
