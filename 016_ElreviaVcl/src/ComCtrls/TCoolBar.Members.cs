using System.Collections;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.ImgList;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Forms;

namespace Elrevia.Vcl.ComCtrls
{
    /// <summary>
    /// The cool bar's, its band's and its bands collection's fields, their class references, and
    /// the hashed members they call one another by, written from them (each field is read and set
    /// by the property or handler beside its name).
    /// </summary>
    public partial class TCoolBar
    {
        /// <summary>The band that ResizeBand and IsBandCurrent work on.</summary>
        internal struct cv
        {
            public TCoolBand Band;
        }

        internal TCoolBands FBands;                   // Bands
        internal TBorderStyle FBandBorderStyle;       // BandBorderStyle
        internal TCoolBandMaximize FBandMaximize;     // BandMaximize
        internal TBitmap FBitmap;                     // Bitmap
        internal TFont FCaptionFont;                  // the caption font (the system's)
        internal int FCaptionFontHeight;              // the caption font's height
        internal TBitmap FNativeBitmap;               // the bitmap handed to the native bar
        internal bool FFixedSize;                     // FixedSize
        internal bool FFixedOrder;                    // FixedOrder
        internal TCustomImageList FImages;            // Images
        internal TChangeLink FImageChangeLink;        // the image list's change link
        internal bool FShowText;                      // ShowText
        internal bool FVertical;                      // Vertical
        internal TSmallPoint FMouseDownPos;           // where the left button went down
        internal int FUpdateCount;                    // BeginUpdate depth
        internal TNotifyEvent FOnChange;              // OnChange

        /// <summary>A band's height: the height of the row it is in.</summary>
        internal int a(int index) { return GetRowHeight(index); }
        /// <summary>A band changed: it is sent to the native bar again.</summary>
        internal void c(int index) { UpdateBand(index); }
        /// <summary>The bands as a whole changed: all are sent again.</summary>
        internal void i() { RefreshBands(); }
    }

    public partial class TCoolBand
    {
        internal TWinControl FControl;                // Control
        internal TBitmap FBitmap;                     // Bitmap
        internal TBitmap FNativeBitmap;               // the bitmap handed to the native band
        internal int FNativePosition;                 // the native band's position (high bit: it wrapped)

        internal void a(TWinControl Value) { SetControl(Value); }

        /// <summary>TCoolBand's class reference: the bands collection makes its bands through it.</summary>
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class ov : TCollectionItem.MetaTCollectionItem
        {
            public static readonly ov ctp = new ov();
            public ov() { FInstanceTypeHandle = typeof(TCoolBand).TypeHandle; }
            public override object __Create(TCollection Collection) { return new TCoolBand(Collection); }
        }
    }

    public partial class TCoolBands
    {
        internal TCoolBar FCoolBar;                   // CoolBar
        internal Hashtable FCoolBandHashTable;
        internal bool FUpdateSuppressed;              // changes are not told to the bar
        internal uint FNativeCount;                   // the native bar's band count, read after a rebuild

        /// <summary>Update for the band and the bar (Update itself is protected, as 019's TCollection declares it).</summary>
        internal void UpdateItem(TCollectionItem Item) { Update(Item); }

        public partial class ox
        {
            public static ox ctr;
        }
    }

    public partial class Unit
    {
        // Rebar band styles: RBBS_CHILDEDGE by border style, RBBS_BREAK, RBBS_FIXEDBMP,
        // RBBS_FIXEDSIZE, RBBS_NOGRIPPER; bar styles: RBS_BANDBORDERS, RBS_FIXEDORDER,
        // RBS_VARHEIGHT unless FixedSize, CCS_VERT.
        internal static readonly uint[] M = { 0, 0x4 };
        internal static readonly uint[] N = { 0, 0x1 };
        internal static readonly uint[] O = { 0, 0x20 };
        internal static readonly uint[] P = { 0, 0x2 };
        internal static readonly uint[] Q = { 0, 0x100 };
        internal static readonly uint[] R = { 0, 0x400 };
        internal static readonly uint[] S = { 0, 0x800 };
        internal static readonly uint[] T = { 0x200, 0 };
        internal static readonly uint[] U = { 0, 0x80 };
        // RB_INSERTBAND, RB_SETBANDINFO, RB_GETBANDINFO (Unicode forms).
        internal const int p = 1034;
        internal const int q = 1035;
        internal const int r = 1052;
    }
}
