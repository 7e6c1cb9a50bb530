using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Vcl.ActnList;
using Elrevia.Vcl.Classes;

namespace Elrevia.Vcl.ActnMan
{
    // What the ActnMan unit's files use and no file held, written from their callers.

    /// <summary>The manager's events that may hand it other classes for its bars and items.</summary>
    public delegate void TGetBarsClassEvent(TCustomActionManager Sender, TActionBars.ap ActionBarsClass);
    public delegate void TGetBarItemClassEvent(TCustomActionManager Sender, ref TActionBarItem.aq ActionBarItemClass);
    public delegate void TGetClientsClassEvent(TCustomActionManager Sender, ref TActionClients.am ActionClientsClass);
    public delegate void TGetClientItemClassEvent(TCustomActionManager Sender, ref TActionClientItem.ax ActionClientItemClass);

    /// <summary>What a colour map runs on each bar it colours.</summary>
    public delegate void TColorMapUpdateProc(TCustomActionBar ActionBar, TCustomActionBarColorMap Colors);

    /// <summary>The filer a stored-test reads the ancestor from.</summary>
    public struct TAncestorHelper
    {
        public TFiler Filer;
    }

    public partial class TCustomActionManager
    {
        internal TGetBarItemClassEvent FOnGetBarItemClass;
        internal TGetBarsClassEvent FOnGetBarsClass;
        internal TGetClientsClassEvent FOnGetClientsClass;
        internal TGetClientItemClassEvent FOnGetClientItemClass;
        internal TActionBars FActionBars;
        internal TActionBars FActionBarsDefault;
        internal TActionListCollection FLinkedActionLists;

        public partial class ao { public static ao kb; }
    }

    public partial class TActionManager { public partial class ar { public static ar ke; } }
    public partial class TCustomActionBar { public partial class ak { public static ak jx; } }
    public partial class TActionClient { public partial class al { public static al jy; } }
    public partial class TActionBarItem { public partial class aq { public static aq kd; } }
    public partial class TActionListItem { public partial class au { public static au kg; } }
    public abstract partial class TActionBarStyle { public partial class av { public static av kh; } }
    public partial class TActionBars { public partial class ap { public static ap kc; } }
    public partial class TActionClients { public partial class am { public static am jz; } }
    public partial class TActionClientsCollection { public partial class an { public static an ka; } }

    /// <summary>
    /// InternalRethinkHotkeys' locals: the letters still free, the captions placed and pending,
    /// and the best pass so far.
    /// </summary>
    internal struct w
    {
        public string Available;
        public TStringList Did;
        public TStringList Doing;
        public TStringList Best;
        public int BestCount;
        public string BestAvailable;
    }

    public partial class TActionClientItem
    {
        /// <summary>TActionClientItem's class reference: the manager makes its items through it.</summary>
        [CLSCompliant(false), ComVisible(false)]
        public class ax : TActionClient.al
        {
            public static readonly ax kj = new ax();
            public ax()
            {
                FInstanceTypeHandle = typeof(TActionClientItem).TypeHandle;
                FClassParent = TActionClient.al.jy;
            }
            public override object __Create(TCollection Collection) { return new TActionClientItem(Collection); }
        }
    }
}

namespace Elrevia.Vcl.ActnMan
{
    // The fields that the ActnMan unit's classes read under hashed names and no file declared.

    public partial class TActionClient
    {
        /// <summary>The caption (TActionClientItem.Caption).</summary>
        internal string fo;
        /// <summary>The nested items, made on first read of Items.</summary>
        internal TActionClients fr;
        /// <summary>The context items, made on first read of ContextItems.</summary>
        internal TActionClients fn;
    }

    public partial class TActionClientsCollection
    {
        /// <summary>The item whose Items this collection is; null for the bars.</summary>
        internal TActionClient fz;
        /// <summary>AutoHotKeys.</summary>
        internal bool fy;
        /// <summary>Customizable.</summary>
        internal bool b;
    }

    public partial class TActionClients
    {
        internal TCaptionOptions fv;
        /// <summary>SmallIcons.</summary>
        internal bool fw;
        /// <summary>HideUnused.</summary>
        internal bool fx;
    }

    public partial class TActionBars
    {
        /// <summary>ShowHints.</summary>
        internal bool gs;
        /// <summary>SessionCount.</summary>
        internal int gr;
    }

    public partial class TActionListCollection { public partial class at { public static at kf; } }
}
