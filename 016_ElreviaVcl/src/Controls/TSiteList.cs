using Elrevia.Delphi;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Types;

namespace Elrevia.Vcl.Controls
{
    /// <summary>
    /// The dock sites under the mouse that accept a client (GetDockSiteAtPos). No file held the
    /// class; written from its calls: AddSite, Count, Clear, GetTopSite, Free.
    /// </summary>
    public class TSiteList : TList
    {
        /// <summary>A site and the outermost control that holds it, whose window the z-order ranks.</summary>
        internal class TSiteInfo
        {
            public TWinControl Site;
            public TWinControl TopParent;
        }

        public void AddSite(TWinControl ASite)
        {
            TSiteInfo Info = new TSiteInfo();
            Info.Site = ASite;
            Info.TopParent = ASite;
            while (Info.TopParent.Parent != null)
                Info.TopParent = Info.TopParent.Parent;
            Add(Info);
        }

        public new void Clear()
        {
            base.Clear();
        }

        /// <summary>
        /// The site on top: of the sites in the frontmost top-level window (the one reached first
        /// going down the z-order), the one nested deepest, as a site inside another lies over it.
        /// With one site there is nothing to rank.
        /// </summary>
        public TWinControl GetTopSite()
        {
            if (Count == 0)
                return null;
            if (Count == 1)
                return ((TSiteInfo)this[0]).Site;
            TWinControl Result = null;
            // GW_HWNDFIRST (0) then GW_HWNDNEXT (2) walk the top-level windows front to back.
            uint Wnd = Elrevia.Vcl.Windows.Unit.GetWindow(((TSiteInfo)this[0]).TopParent.Handle, 0);
            while (Wnd != 0 && Result == null)
            {
                int Depth = -1;
                for (int i = 0; i < Count; i++)
                {
                    TSiteInfo Info = (TSiteInfo)this[i];
                    if (Info.TopParent.Handle != Wnd)
                        continue;
                    int D = 0;
                    for (TWinControl P = Info.Site.Parent; P != null; P = P.Parent)
                        D++;
                    if (D > Depth)
                    {
                        Depth = D;
                        Result = Info.Site;
                    }
                }
                Wnd = Elrevia.Vcl.Windows.Unit.GetWindow(Wnd, 2);
            }
            return Result;
        }
    }

    /// <summary>
    /// The windows CheckTargetWindow compares while it walks this thread's top-level windows from
    /// front to back: Found is set when the window under the mouse comes before the target's.
    /// </summary>
    internal class TCheckTargetInfo
    {
        public uint ClientWnd;
        public uint TargetWnd;
        public uint CurrentWnd;
        public TPoint MousePos;
        public bool Found;

        /// <summary>
        /// Stops the walk at the target's window (nothing in front) or at the window under the
        /// mouse (it is in front); the dragged client's own window does not count.
        /// </summary>
        public LongBool IsBeforeTargetWindow(uint Window, int Data)
        {
            if (Window == ClientWnd)
                return (LongBool)1;
            if (Window == TargetWnd)
                return (LongBool)0;
            if (Window == CurrentWnd)
            {
                Found = true;
                return (LongBool)0;
            }
            return (LongBool)1;
        }
    }
}
