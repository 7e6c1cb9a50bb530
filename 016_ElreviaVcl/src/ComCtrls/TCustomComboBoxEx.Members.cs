using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.ImgList;
using Elrevia.Vcl.ListActns;
using Elrevia.Vcl.StdCtrls;

namespace Elrevia.Vcl.ComCtrls
{
    // The extended combo box's fields under the hashed names its members use, and the class
    // references its strings, items and action link are made through: written from their callers.
    public partial class TCustomComboBoxEx
    {
        /// <summary>The edit box's autocomplete object (made in CreateWnd) and its options.</summary>
        internal Elrevia.Vcl.ShlObj.IAutoComplete bbl;
        internal TAutoCompleteOptions bbm;
        /// <summary>The combo child of the outer window, and its window procedure before subclassing.</summary>
        internal uint bbn;
        internal IntPtr bbo;
        /// <summary>The combo child's window procedure (ComboExWndProc).</summary>
        internal TComboExInstance bbp;
        /// <summary>The images and the link that tells their changes.</summary>
        internal TChangeLink bbq;
        internal TCustomImageList bbr;
        /// <summary>The items kept while the window is remade (DestroyWnd to CreateWnd), and whether they are being put back.</summary>
        internal TCollection bbs;
        internal bool bbt;
        internal TComboBoxExStyle bbu;
        internal TComboBoxExStyles bbv;
        /// <summary>The items (its strings' collection).</summary>
        internal TComboExItems bbw;
        internal TNotifyEvent bbx, bby;

        public partial class mn
        {
            public static mn crj;
        }
    }

    public partial class TComboBoxExStrings
    {
        /// <summary>The items the strings stand for.</summary>
        internal TComboExItems bcb;

        /// <summary>The strings count their items, not the window's (the base asks the window).</summary>
        public override int Count { get { return GetCount(); } }

        /// <summary>TComboBoxExStrings' class reference (the extended combo box's items class).</summary>
        [CLSCompliant(false), ComVisible(false)]
        public class mt : TCustomComboBoxStrings.lv
        {
            public static readonly mt crp = new mt();
            public mt() { FInstanceTypeHandle = typeof(TComboBoxExStrings).TypeHandle; }
        }
    }

    public partial class TComboExItem
    {
        /// <summary>TComboExItem's class reference: the extended combo box's items are made through it.</summary>
        [CLSCompliant(false), ComVisible(false)]
        public class mq : TListControlItem.me
        {
            public static readonly mq crm = new mq();
            public mq() { FInstanceTypeHandle = typeof(TComboExItem).TypeHandle; FClassParent = TListControlItem.me.crb; }
            public override object __Create(TCollection Collection) { return new TComboExItem(Collection); }
        }
    }

    public partial class TComboExItems
    {
        public partial class mp
        {
            public static mp crl;
        }
    }

    internal partial class TComboBoxExEnumerator
    {
        /// <summary>The items whose captions are enumerated, and the position of the next one.</summary>
        internal TComboExItems FItems;
        internal int FIndex;

        protected internal partial class mr
        {
            public static mr crn;
        }
    }

    public partial class TComboBoxExActionLink
    {
        /// <summary>TComboBoxExActionLink's class reference (the extended combo box's action link class).</summary>
        [CLSCompliant(false), ComVisible(false)]
        public class ms : TWinControlActionLink.jr
        {
            public static readonly ms cro = new ms();
            public ms() { FInstanceTypeHandle = typeof(TComboBoxExActionLink).TypeHandle; }
        }
    }

    public partial class Unit
    {
        /// <summary>The item messages in the system's character width (ANSI or Unicode).</summary>
        internal static readonly int CBEM_GETITEM = Marshal.SystemDefaultCharSize == 1 ? 1028 : 1037;
        internal static readonly int CBEM_INSERTITEM = Marshal.SystemDefaultCharSize == 1 ? 1025 : 1035;
        internal static readonly int CBEM_SETITEM = Marshal.SystemDefaultCharSize == 1 ? 1029 : 1036;
        /// <summary>The native extended styles by TComboBoxExStyleEx (case sensitive, no edit image, no edit image indent, no size limit, path word break).</summary>
        internal static readonly uint[] ab = { 0x10, 0x1, 0x2, 0x8, 0x4 };
        /// <summary>The combo styles by TComboBoxExStyle (drop down, simple, drop down list).</summary>
        internal static readonly uint[] ac = { 0x2, 0x1, 0x3 };
        /// <summary>CoInitializeEx's address in ole32 (zero where it is missing), and whether it was looked up.</summary>
        internal static IntPtr ddt;
        internal static bool ddu;

        /// <summary>Sends a message whose parameters are plain numbers.</summary>
        internal static int SendUnpackMessage([Elrevia.Vcl.Windows.HWND] uint Handle, uint Msg, int WParam, int LParam)
        {
            return a(Handle, Msg, WParam, LParam);
        }
    }
}
