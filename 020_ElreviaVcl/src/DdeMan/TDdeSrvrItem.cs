/*
 * Represents one DDE server item inside a conversation. It keeps the item name and a DDEML string
 * handle for that name, builds data for requests from the linked server item's text, and posts
 * advise notifications. The handle is created in SetItem and freed in SetItem or Dispose. Handles
 * set through SetHszItem are mirrored in the manager's shared FHszList. Every DDEML call uses the
 * global instance id from Unit.ddeMgr.
 */
namespace Elrevia.Vcl.DdeMan {
    using System;
    using System.Text;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using System.ComponentModel;
    using Elrevia.Delphi;
    using Elrevia.Vcl;
    using Elrevia.Vcl.Windows;
    using Elrevia.Vcl.Classes;
    using Elrevia.Vcl.Clipbrd;
    using Elrevia.Vcl.CommCtrl;
    using Elrevia.Vcl.ComCtrls;
    using Elrevia.Vcl.Controls;
    using Elrevia.Vcl.DDEml;
    using Elrevia.Vcl.Dialogs;
    using Elrevia.Vcl.ExtCtrls;
    using Elrevia.Vcl.FileCtrl;
    using Elrevia.Vcl.Forms;
    using Elrevia.Vcl.Graphics;
    using Elrevia.Vcl.Grids;
    using Elrevia.Vcl.Imm;
    using Elrevia.Vcl.ImgList;
    using Elrevia.Vcl.Mask;
    using Elrevia.Vcl.Menus;
    using Elrevia.Vcl.MPlayer;
    using Elrevia.Vcl.ShlObj;
    using Elrevia.Vcl.ShellAPI;
    using Elrevia.Vcl.StdCtrls;
    using Elrevia.Vcl.TabNotBk;
    using Elrevia.Vcl.Types;
    using Elrevia.Vcl.Variants;

    internal partial class TDdeSrvrItem : System.ComponentModel.Component {

        /// <summary>
        /// A null cj is reported as 0, so 0 means "no string handle" everywhere in this class.
        /// </summary>
        internal int GetHszItem() {
            if ((cj != null)) {
                return ((int)(cj));
            }
            else {
                return 0;
            }
        }

        internal void SetHszItem([System.Runtime.InteropServices.InAttribute()] int value) {
            // The old handle leaves FHszList before the new one is added, so replacing a handle
            // leaves no stale entry. Passing 0 only clears it.
            if ((cj != null)) {
                Unit.ddeMgr.FDdeResources.FHszList.Remove(cj);
            }
            if ((value == 0)) {
                cj = null;
            }
            else {
                cj = value;
                Unit.ddeMgr.FDdeResources.FHszList.Add(cj);
            }
        }

        protected internal void SetItem([System.Runtime.InteropServices.InAttribute()] string Value) {
            ci = Value;
            // Any previous handle is freed first, so renaming the item does not leak a DDEML
            // string handle.
            if ((HszItem != 0)) {
                Elrevia.Vcl.DDEml.Unit.DdeFreeStringHandle(((uint)(Unit.ddeMgr.DdeInstId)), HszItem);
                SetHszItem(0);
            }
            int itemLength = ((this.ci == null) ? 0 : this.ci.Length);
            // A null or empty name leaves HszItem at 0 instead of creating a handle for an empty
            // string.
            if ((itemLength > 0)) {
                SetHszItem(Elrevia.Vcl.DDEml.Unit.DdeCreateStringHandleA(((uint)(Unit.ddeMgr.DdeInstId)), ci, 1004));
            }
        }

        public TDdeSrvrItem(System.ComponentModel.Component AOwner) {
            // ch is null when the owner is not a TDdeSrvrConv, so Conv must be assigned before
            // PostDataChange is called.
            ch = (AOwner as TDdeSrvrConv);
            Elrevia.Vcl.Classes.TComponentHelper.Create(this, AOwner);
        }

        public virtual new void Dispose() {
            // Disposed_ turns repeated calls into no-ops, so the handle is freed and removed from
            // FHszList only once.
            if ((Disposed_ == false)) {
                if ((HszItem != 0)) {
                    Elrevia.Vcl.DDEml.Unit.DdeFreeStringHandle(((uint)(Unit.ddeMgr.DdeInstId)), HszItem);
                    SetHszItem(0);
                }
                base.Dispose();
                Disposed_ = true;
            }
        }

        public int RequestData(ushort Fmt) {
            int Result = 0;
            StringBuilder ErrorString = new StringBuilder(4096);
            // The item name is read back from its handle into a 4096-character buffer. It is
            // stored in ci directly rather than through SetItem, so the existing handle is kept.
            Elrevia.Vcl.DDEml.Unit.DdeQueryStringA(((uint)(Unit.ddeMgr.DdeInstId)), HszItem, ErrorString, ((uint)(ErrorString.Capacity)), 1004);
            ci = ErrorString.ToString();
            // Only format 1 produces data. Any other format returns 0.
            if ((Fmt == 1)) {
                System.IntPtr Ptr;
                byte[] Buffer;
                // The text is sent with a trailing '\0' because DDEML text data is
                // null-terminated; with no linked server item the text sent is empty.
                Buffer = Elrevia.Delphi.Units.System.BytesOf((("" + Srvr?.Lines.Text) + '\0'));
                int bufferLength = ((Buffer == null) ? 0 : Buffer.Length);
                Ptr = System.Runtime.InteropServices.Marshal.AllocHGlobal(((int)(bufferLength)));
                try
                {
                    System.Runtime.InteropServices.Marshal.Copy(Buffer, 0, Ptr
                                    , ((int)(((Buffer == null) ? 0 : Buffer.Length))));
                    Result = Elrevia.Vcl.DDEml.Unit.DdeCreateDataHandle(((uint)(Unit.ddeMgr.DdeInstId)), Ptr, ((uint)(((Buffer == null) ? 0 : Buffer.Length)))
                                    , 0, HszItem, ((uint)(Fmt)), 0);
                }
                finally {
                    // The unmanaged buffer is freed right after DdeCreateDataHandle, which copies
                    // the bytes into its own data object. The returned handle therefore stays
                    // valid after the buffer is released.
                    System.Runtime.InteropServices.Marshal.FreeHGlobal(Ptr);
                }
            }
            return Result;
        }

        public void PostDataChange() {
            // Pairs the conversation's topic handle with this item's handle, so both Conv and Item
            // must be set before this is called.
            Elrevia.Vcl.DDEml.Unit.DdePostAdvise(((uint)(Unit.ddeMgr.DdeInstId)), ch.HszTopic, HszItem);
        }
        [System.ComponentModel.Browsable(false)]
        public TDdeSrvrConv Conv {
            get {
                return ch;
            }
            set {
                ch = value;
            }
        }
        [System.ComponentModel.Browsable(false)]
        public string Item {
            get {
                return ci;
            }
            set {
                SetItem(value);
            }
        }
        [System.ComponentModel.Browsable(false)]
        public TDdeServerItem Srvr {
            get {
                return ck;
            }
            set {
                ck = value;
            }
        }
        [System.ComponentModel.Browsable(false)]
        public int HszItem {
            get {
                return GetHszItem();
            }
        }
    }
}
