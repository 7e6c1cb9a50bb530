using System;
using System.Runtime.InteropServices;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.ImgList;
using Elrevia.Vcl.Types;
using DelphiUnit = Elrevia.Delphi.Units.System;

namespace Elrevia.Vcl.ComCtrls
{
    /// <summary>
    /// The tab control's fields under the hashed names its members use, written from them (each
    /// is read and set by the property or handler beside its name).
    /// </summary>
    public partial class TCustomTabControl
    {
        internal TCanvas bgg;                 // Canvas, lent the DC of an owner-drawn tab
        internal bool bgh;                    // HotTrack
        internal TChangeLink bgi;             // the image list's change link
        internal TCustomImageList bgj;        // Images
        internal bool bgk;                    // MultiLine
        internal bool bgl;                    // MultiSelect
        internal bool bgm;                    // OwnerDraw
        internal bool bgn;                    // RaggedRight
        internal int bgo;                     // the tab index kept over a new window
        internal TStringList bgp;             // the tabs kept over a new window
        internal bool bgq;                    // ScrollOpposite
        internal TTabStyle bgr;               // Style
        internal TTabPosition bgs;            // TabPosition
        internal TStrings bgt;                // Tabs
        internal TSmallPoint bgu;             // TabWidth (X) and TabHeight (Y)
        internal bool bgv;                    // TabsChanged is held back
        internal TRect bgw;                   // the last good display rectangle
        internal TNotifyEvent bgx;            // OnChange
        internal TTabChangingEvent bgy;       // OnChanging
        internal TDrawTabEvent bgz;           // OnDrawTab
        internal TTabGetImageEvent bha;       // OnGetImageIndex

        public static ni cse;
    }

    /// <summary>
    /// A tab control's tabs (its Tabs): no file held the class; written from its callers. The
    /// captions, images and objects live only in the native tab control (comctl32 TCM_ messages),
    /// so each call asks the control's window; an object is held by a GC handle whose value is
    /// the item's data. A change makes the control lay its pages out again.
    /// </summary>
    public class TTabStrings : TStrings
    {
        internal TCustomTabControl bhb;

        const uint TCIF_TEXT = 1, TCIF_IMAGE = 2, TCIF_PARAM = 8;

        static void Fail(string Res, params object[] Args)
        {
            Unit.a(Elrevia.Vcl.Units.SysUtils.Format(DelphiUnit.LoadResString(typeof(Elrevia.Vcl.ComStrs.Unit), Res), Args));
        }

        public override int Count
        {
            get { return Unit.a(bhb.Handle, Elrevia.Vcl.CommCtrl.Unit.TCM_GETITEMCOUNT, 0, 0); }
        }

        public override string Get(int Index)
        {
            Elrevia.Vcl.CommCtrl.tagTCITEMA Item = new Elrevia.Vcl.CommCtrl.tagTCITEMA();
            Item.mask = TCIF_TEXT;
            Item.cchTextMax = 4096;
            Item.pszText = Marshal.AllocHGlobal(Item.cchTextMax * 2);
            try
            {
                if (Elrevia.Vcl.Messages.Unit.SendStructMessage(bhb.Handle, Elrevia.Vcl.CommCtrl.Unit.TCM_GETITEMW, Index, Item) == 0)
                    Fail(Elrevia.Vcl.ComStrs.Unit.sTabFailRetrieve, Index);
                return Marshal.PtrToStringUni(Item.pszText);
            }
            finally
            {
                Marshal.FreeHGlobal(Item.pszText);
            }
        }

        public override object GetObject(int Index)
        {
            Elrevia.Vcl.CommCtrl.tagTCITEMA Item = new Elrevia.Vcl.CommCtrl.tagTCITEMA();
            Item.mask = TCIF_PARAM;
            if (Elrevia.Vcl.Messages.Unit.SendGetStructMessage(bhb.Handle, Elrevia.Vcl.CommCtrl.Unit.TCM_GETITEMW, Index, ref Item, true) == 0)
                Fail(Elrevia.Vcl.ComStrs.Unit.sTabFailGetObject, Index);
            return Item.lParam == 0 ? null : GCHandle.FromIntPtr((IntPtr)Item.lParam).Target;
        }

        public override void Put(int Index, string S)
        {
            Elrevia.Vcl.CommCtrl.tagTCITEMA Item = new Elrevia.Vcl.CommCtrl.tagTCITEMA();
            Item.mask = TCIF_TEXT | TCIF_IMAGE;
            Item.pszText = Marshal.StringToHGlobalUni(S);
            Item.iImage = bhb.GetImageIndex(Index);
            try
            {
                if (Elrevia.Vcl.Messages.Unit.SendStructMessage(bhb.Handle, Elrevia.Vcl.CommCtrl.Unit.TCM_SETITEMW, Index, Item) == 0)
                    Fail(Elrevia.Vcl.ComStrs.Unit.sTabFailSet, S, Index);
            }
            finally
            {
                Marshal.FreeHGlobal(Item.pszText);
            }
            bhb.TabsChanged();
        }

        public override void PutObject(int Index, object AObject)
        {
            FreeObject(Index);
            Elrevia.Vcl.CommCtrl.tagTCITEMA Item = new Elrevia.Vcl.CommCtrl.tagTCITEMA();
            Item.mask = TCIF_PARAM;
            Item.lParam = AObject == null ? 0 : (int)GCHandle.ToIntPtr(GCHandle.Alloc(AObject));
            if (Elrevia.Vcl.Messages.Unit.SendStructMessage(bhb.Handle, Elrevia.Vcl.CommCtrl.Unit.TCM_SETITEMW, Index, Item) == 0)
                Fail(Elrevia.Vcl.ComStrs.Unit.sTabFailSetObject, Index);
        }

        public override void Insert(int Index, string S)
        {
            Elrevia.Vcl.CommCtrl.tagTCITEMA Item = new Elrevia.Vcl.CommCtrl.tagTCITEMA();
            Item.mask = TCIF_TEXT | TCIF_IMAGE;
            Item.pszText = Marshal.StringToHGlobalUni(S);
            Item.iImage = bhb.GetImageIndex(Index);
            try
            {
                if (Elrevia.Vcl.Messages.Unit.SendStructMessage(bhb.Handle, Elrevia.Vcl.CommCtrl.Unit.TCM_INSERTITEMW, Index, Item) < 0)
                    Fail(Elrevia.Vcl.ComStrs.Unit.sTabFailSet, S, Index);
            }
            finally
            {
                Marshal.FreeHGlobal(Item.pszText);
            }
            bhb.TabsChanged();
        }

        public override void Delete(int Index)
        {
            FreeObject(Index);
            if (Unit.a(bhb.Handle, Elrevia.Vcl.CommCtrl.Unit.TCM_DELETEITEM, Index, 0) == 0)
                Fail(Elrevia.Vcl.ComStrs.Unit.sTabFailDelete, Index);
            bhb.TabsChanged();
        }

        public override void Clear()
        {
            for (int I = Count - 1; I >= 0; I--)
                FreeObject(I);
            if (Unit.a(bhb.Handle, Elrevia.Vcl.CommCtrl.Unit.TCM_DELETEALLITEMS, 0, 0) == 0)
                Fail(Elrevia.Vcl.ComStrs.Unit.sTabFailClear);
            bhb.TabsChanged();
        }

        /// <summary>While the list is updated, the control holds back its layout; after, it lays out once.</summary>
        protected override void SetUpdateState(bool Updating)
        {
            bhb.bgv = Updating;
            Elrevia.Vcl.Windows.Unit.SendMessage(bhb.Handle, 11 /*WM_SETREDRAW*/, Updating ? 0 : 1, 0);
            if (!Updating)
            {
                bhb.Invalidate();
                bhb.TabsChanged();
            }
        }

        void FreeObject(int Index)
        {
            Elrevia.Vcl.CommCtrl.tagTCITEMA Item = new Elrevia.Vcl.CommCtrl.tagTCITEMA();
            Item.mask = TCIF_PARAM;
            if (Elrevia.Vcl.Messages.Unit.SendGetStructMessage(bhb.Handle, Elrevia.Vcl.CommCtrl.Unit.TCM_GETITEMW, Index, ref Item, true) != 0 && Item.lParam != 0)
                GCHandle.FromIntPtr((IntPtr)Item.lParam).Free();
        }
    }

    public partial class Unit
    {
        // The tab control's window styles: the tab position (TCS_BOTTOM 2, TCS_VERTICAL 0x80,
        // TCS_RIGHT 2) by reading order, left and right swapped right to left; the style
        // (TCS_BUTTONS 0x100, TCS_FLATBUTTONS 8); TCS_RAGGEDRIGHT 0x800 for RaggedRight.
        internal static readonly uint[,] dbx = { { 0, 0x2, 0x80, 0x82 }, { 0, 0x2, 0x82, 0x80 } };
        internal static readonly uint[] dby = { 0, 0x100, 0x108 };
        internal static readonly uint[] dbz = { 0, 0x800 };
        internal const ushort dbu = Elrevia.Vcl.CommCtrl.Unit.TCM_SETITEM;

        /// <summary>TabControlError (the flat Units/ComCtrls.cs's body): a tab control's refusal, as EListError.</summary>
        internal static void a([System.Runtime.InteropServices.In] string S)
        {
            throw new EListError(S);
        }
    }
}
