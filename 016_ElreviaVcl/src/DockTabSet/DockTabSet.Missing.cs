using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Contnrs;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.CaptionedDockTree;
using Elrevia.Vcl.ExtCtrls;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.ImgList;
using Elrevia.Vcl.Types;

namespace Elrevia.Vcl.DockTabSet
{
	/// <summary>
	/// The state of the DockTabSet unit's classes that no file declared, written from the code that
	/// uses it (Elrevia.Vcl.DockTabSet.cs, TTabDockPanel.cs, DockTabSet/TDockClientInfo.cs).
	/// </summary>
	public partial class Unit
	{
		/// <summary>The tab set whose panel was shown last: showing another's panel hides it.</summary>
		public static TDockTabSet LastDockTabSet;
	}

	public partial class TDockTabSet
	{
		/// <summary>One TDockClientInfo per docked client, owned by the list.</summary>
		internal TObjectList FDockClients;
		/// <summary>The client whose panel is shown, or null.</summary>
		internal TDockClientInfo FCurrentClient;
		/// <summary>The site a client's pin button docks it back into.</summary>
		internal TWinControl FDestDockSite;
		/// <summary>The tab icons, made from the docked forms' icons.</summary>
		internal TImageList FInternalImages;
		/// <summary>Fires on hover and opens the tab under the mouse.</summary>
		internal TTimer FAutoPopTimer;
		/// <summary>The tab the hover timer was armed for, -1 for none.</summary>
		internal int FAutoPopIndex;
		internal bool FAutoSelect;
		/// <summary>Whether a shown panel takes the focus (not when it pops up on hover).</summary>
		internal bool FShouldFocus;
		internal TNotifyEvent FOnTabAdded;
		internal TNotifyEvent FOnTabRemoved;

		public partial class MetaClass
		{
			public static MetaClass bep;
		}
	}

	public partial class TTabDockPanel
	{
		internal TDockClientInfo FDockClientInfo;
		internal TPanel FSplitterPanel;
		internal TPanel FDockCaptionPanel;
		internal TPaintBox FDockCaption;
		internal TDockCaptionDrawer FDockCaptionDrawer;
		internal TTimer FAutoHideTimer;
		internal TBitmap FBitmapPrintChache;
		internal int FAnimateSpeed;
		internal int FGrabberSize;
		internal int FSplitterWidth;
		internal bool FIsNotXP;
		internal bool FInAnimation;
		internal bool FFirstErase;
		internal uint FMouseDownTime;
		/// <summary>Where a drag of the caption or the splitter started.</summary>
		internal TPoint FDownPos;
		internal TRect FStartingBounds;
	}

	public partial class TDockClientInfo
	{
		public partial class uo
		{
			public static uo oc;
		}
	}

	public partial class ETabDockException
	{
		public partial class MetaETabDockException
		{
			public static MetaETabDockException beq;
		}
	}
}
