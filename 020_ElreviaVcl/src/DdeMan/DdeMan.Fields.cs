using System.Collections;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Forms;

namespace Elrevia.Vcl.DdeMan
{
    /// <summary>
    /// The DdeMan unit's fields that no file declared, under the names its members use: the one
    /// DDE manager the unit's start makes and every conversation and item reaches.
    /// </summary>
    public partial class Unit
    {
        internal static TDdeMgr ddeMgr;

        /// <summary>
        /// Puts S on the open clipboard in Format, as single-byte characters ending in a zero (as
        /// GetPasteLinkInfo reads the link back), in global memory allocated with Flags. No file
        /// held it; written from the server item's CopyToClipboard, which puts its text and its
        /// link (application, topic, item) there.
        /// </summary>
        internal static void CopyAsXChars(string S, uint Format, uint Flags)
        {
            byte[] Bytes = System.Text.Encoding.Default.GetBytes((S ?? "") + "\0");
            int Handle = Elrevia.Vcl.Windows.Unit.GlobalAlloc(Flags, (uint)Bytes.Length);
            System.Runtime.InteropServices.Marshal.Copy(Bytes, 0, Elrevia.Vcl.Windows.Unit.GlobalLock(Handle), Bytes.Length);
            Elrevia.Vcl.Windows.Unit.GlobalUnlock(Handle);
            Elrevia.Vcl.Windows.Unit.SetClipboardData(Format, Handle);
        }
    }

    /// <summary>The handles' owner under the names the manager reads them by: the DDEML instance and the service name.</summary>
    public partial class TDdeResources
    {
        internal int DdeInstance { get { return FDdeInstId; } set { FDdeInstId = value; } }
        internal int DdeNameHandle { get { return FServiceHsz; } set { FServiceHsz = value; } }
    }

    /// <summary>
    /// The manager's state: its application (service) name, the link clipboard format, the DDEML
    /// callback kept alive while DDEML holds it, the handles it owns (TDdeResources), the server
    /// conversations it made and those closed but not yet freed, the server conversation
    /// components by name, and the open server and client conversations by handle.
    /// </summary>
    public partial class TDdeMgr
    {
        internal string FAppName;
        internal ushort FLinkClipFmt;
        internal Elrevia.Vcl.DDEml.PFNCALLBACK FCallback;
        internal TDdeResources FDdeResources;
        internal TList FConvList;
        internal TList FDeadConvList;
        internal TList FDdeClientConvList;
        internal Hashtable FSrvrConvList;
        internal Hashtable FClntConvList;
        internal bool Disposed_;
    }

    /// <summary>
    /// A server conversation's fields: its topic, topic string handle and conversation handle
    /// (kept boxed, null for none), the form or server conversation component its topic names,
    /// and its items.
    /// </summary>
    internal partial class TDdeSrvrConv
    {
        internal string bu;
        internal object bv;
        internal TForm bw;
        internal TDdeServerConv bx;
        internal object bz;
        internal TList ca;
        internal bool Disposed_;
        protected internal partial class TDdeSrvrConv_INTERNAL_CLASS { internal static TDdeSrvrConv_INTERNAL_CLASS hw; }
    }

    /// <summary>A server item's conversation, its item name, string handle (boxed) and server item component.</summary>
    internal partial class TDdeSrvrItem
    {
        internal TDdeSrvrConv ch;
        internal string ci;
        internal object cj;
        internal TDdeServerItem ck;
        internal bool Disposed_;

        public void Free() => Elrevia.Delphi.TObjectHelper.Free(this);

        public void FreeNotification(System.ComponentModel.Component AComponent) => TComponentHelper.FreeNotification(this, AComponent);
    }

    /// <summary>A client item's conversation, item component, item name and its DDE item (name handle, conversation, format).</summary>
    internal partial class TDdeCliItem
    {
        internal TDdeClientConv FCliConv;
        internal TDdeClientItem FCtrl;
        internal TCliItemInfo FHszItem;
        internal string FItem;
        internal bool Disposed_;
        protected internal partial class MetaClass { internal static MetaClass ib; }
    }

    /// <summary>The server conversation component's events.</summary>
    public partial class TDdeServerConv
    {
        internal TNotifyEvent FOnOpen;
        internal TNotifyEvent FOnClose;
        internal TMacroEvent FOnExecuteMacro;
        internal bool Disposed_;
        public partial class DdeServerConvClass { public static DdeServerConvClass cq; }
    }
}
