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

namespace Elrevia.Vcl.ActnMan
{
    /// <summary>
    /// The item messages (CM_ITEMSELECTED ...): a view of the message whose LParam holds a handle
    /// of the control that sends it (the dispatcher makes it from the TMessage, as other crackers).
    /// </summary>
    public class TCMItemMsg : Elrevia.Vcl.Messages.TWMNoParams
    {
        public TCMItemMsg(Elrevia.Vcl.Messages.TMessage Message) : base(Message)
        {
        }

        public TCustomActionControl Sender
        {
            get { return LParam == 0 ? null : GCHandle.FromIntPtr((System.IntPtr)LParam).Target as TCustomActionControl; }
        }
    }

    /// <summary>
    /// The registered styles (Unit.ActionBarStyles): each name with its style object; its body stood
    /// only in the flat set (ActnMan.cs), which stays out.
    /// </summary>
    public class TActionBarStyleList : TStringList
    {
        public TActionBarStyle this[int Index] => GetStyle(Index);

        internal TActionBarStyle GetStyle(int Index)
        {
            if (Unit.ActionBarStyles == null) throw new Exception(Elrevia.Vcl.Consts.Unit.SActionBarStyleMissing);
            return (TActionBarStyle)Unit.ActionBarStyles.get_Objects(Index);
        }
    }
}

namespace Elrevia.Vcl.ActnMan
{
    public partial class TCustomActionBarColorMap
    {
        internal Elrevia.Vcl.Classes.TList FActionBarList;
        internal bool Disposed_;
        internal TNotifyEvent FOnColorChange;
        internal Elrevia.Vcl.Graphics.TColor FBtnFrameColor, FBtnSelectedColor, FBtnSelectedFont, FColor, FDesignFocus,
            FDisabledColor, FDisabledFontColor, FDisabledFontShadow, FFontColor, FFrameBottomRightInner,
            FFrameBottomRightOuter, FFrameTopLeftInner, FFrameTopLeftOuter, FHighlightColor, FHotColor, FHotFontColor,
            FMenuColor, FSelectedColor, FSelectedFontColor, FShadowColor, FUnusedColor;

        public partial class bd { public static bd kp; }
    }

    public partial class Unit
    {
        // The colour map's hashed calls: a is the bar's colour, b its font colour.
        internal static void a(TCustomActionBar actionBar, TCustomActionBarColorMap colorMap) => UpdateBarColor(actionBar, colorMap);
        internal static void b(TCustomActionBar actionBar, TCustomActionBarColorMap colorMap) => UpdateBarFontColor(actionBar, colorMap);
    }
}

namespace Elrevia.Vcl.ActnMan
{
    public partial class TCustomActionManager
    {
        /// <summary>
        /// The bars' collection made through the class events, the default priority schedule
        /// (sorted, each value cached as SetPrioritySchedule does).
        /// </summary>
        public TCustomActionManager(System.ComponentModel.Component AOwner) : base(AOwner)
        {
            FActionBars = CreateActionBars();
            FPrioritySchedule = new TStringList();
            TStringList schedule = new TStringList();
            schedule.Text = Unit.cDefaultSchedule;
            SetPrioritySchedule(schedule);
        }

        /// <summary>The style is streamed by its registered name.</summary>
        internal void ReadStyleName(TReader Reader)
        {
            string name = Reader.ReadString();
            if (Unit.ActionBarStyles != null) {
                int index = Unit.ActionBarStyles.IndexOf(name);
                if (index != -1) Style = Unit.ActionBarStyles[index];
            }
        }

        internal void WriteStyleName(TWriter Writer)
        {
            Writer.WriteString(Style.GetStyleName());
        }
    }
}

namespace Elrevia.Vcl.ActnMan
{
    public partial class TActionClientLink
    {
        /// <summary>IsHelpContextLinked for the item's stored-test (the override is protected across assemblies).</summary>
        internal bool HelpContextLinked() => IsHelpContextLinked();
    }

    public partial class TCustomActionBar
    {
        // What its action controls ask of their bar, whose members are protected in 016/019.
        internal bool FDesignMode;
        /// <summary>Whether the bar is designed: sited in the designer, or set so (a menu's popups take their menu's).</summary>
        public new bool DesignMode { get => GetDesignMode(); set => SetDesignMode(value); }
        protected internal virtual bool GetDesignMode() => FDesignMode || base.DesignMode;
        protected internal virtual void SetDesignMode(bool Value) { FDesignMode = Value; }
        internal new void Resize() => base.Resize();
    }

    public partial class TCustomActionControl
    {
        /// <summary>BeginAutoDrag for the combo control's list, which drags its item (protected in 016).</summary>
        internal void DoBeginAutoDrag() => BeginAutoDrag();
    }
}

namespace Elrevia.Vcl.ActnMan
{
    public partial class TCustomActionControl
    {
        /// <summary>
        /// A drop on the control (DragDrop, and a combo control passing its own on): a dragged item
        /// moves to this control's place among its item's clients, dropped actions become new items
        /// there; the designer is told.
        /// </summary>
        public void DoDragDrop(object Source, int X, int Y)
        {
            if (FActionClient == null) return;
            int index = FActionClient.Index;
            if (Source is TActionItemDragObject itemDrag) {
                if (itemDrag.ClientItem != null && !Equals(itemDrag.ClientItem, FActionClient)) {
                    itemDrag.ClientItem.Collection = FActionClient.ActionClients;
                    itemDrag.ClientItem.Index = index;
                }
            } else if (Source is TActionDragObject actionDrag) {
                for (int I = 0; I < actionDrag.ActionCount; I++)
                    ((TActionClientItem)FActionClient.ActionClients.Insert(index + I)).Action = actionDrag[I];
            }
            DropPoint = false;
            Unit.NotifyDesigner(ActionBar);
        }
    }
}
