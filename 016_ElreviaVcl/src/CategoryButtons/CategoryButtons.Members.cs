using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.ImgList;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.GraphUtil;

namespace Elrevia.Vcl.CategoryButtons
{
    /// <summary>The category buttons' state, under the names its members use.</summary>
    public partial class TCategoryButtons
    {
        internal TCatButtonFlow cdk;                 // ButtonFlow
        internal int cdl;                             // the caption text height
        internal TButtonItem cdm;                     // the button pressed
        internal bool cdn;                            // the press was on a chevron
        internal TButtonItem cdo;                     // the button being dragged
        internal TButtonCategory cdp;                 // the category being dragged
        internal TPoint cdq;                          // where the drag started
        internal bool cdr;                            // a button drag is under way
        internal TDragImageList cds;                  // the drag image
        internal TGradientDirection cdt;              // GradientDirection
        internal int cdu;                             // a category's caption height (caption text plus 1)
        internal int cdv;                             // the space category frames and captions take across the flow
        internal TButtonItem cdw;                     // the button under the mouse last (hot)
        internal TChangeLink cdx;                     // the image list's change link
        internal TCustomImageList cdy;                // Images
        internal TButtonItem cdz, cea, ceb, cec;      // the buttons beside the insertion point
        internal bool ced;                            // a button is being moved (reordered or copied)
        internal int cee;                             // the scroll range
        internal int cef;                             // the scroll position
        internal int ceg;                             // the scroll page
        internal TButtonCategories ceh;               // Categories
        internal TCatButtonOptions cei;               // ButtonOptions
        internal int cej;                             // ButtonWidth
        internal Elrevia.Vcl.Forms.TBorderStyle cek;  // BorderStyle
        internal TButtonItem cel;                     // the selected item
        internal bool cem;                            // the mouse is in the control (a leave is tracked)
        internal TCatButtonEvent cen, cep, ceq;       // OnButtonClicked, OnSelectedItemChange, OnHotButton
        internal TCatButtonCopyEvent ceo;             // OnCopyButton
        internal TCatButtonGetHint cer;               // OnGetHint
        internal TCatButtonDrawIconEvent ces;         // OnDrawIcon
        internal TCatButtonDrawEvent cet, ceu, cev;   // OnDrawButton, OnBeforeDrawButton, OnAfterDrawButton
        internal TNotifyEvent cew, cfa;               // OnMouseLeave, OnClick
        internal TCatButtonReorderEvent cex;          // OnReorderButton
        internal TCategoryReorderEvent cey;           // OnReorderCategory
        internal TCategoryCollapseEvent cez;          // OnCategoryCollapase
        internal bool cfb;                            // the scroll bar is shown
        internal TColor cfc, cfd, cfe;                // HotButtonColor, SelectedButtonColor, RegularButtonColor
        internal int h;                               // ButtonHeight
        internal TButtonItem i;                       // the focused item

        /// <summary>Set while the control is read from a form file (its categories wait for the end).</summary>
        internal bool IsLoading
        {
            get { return (TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) != 0; }
        }

        public partial class ub
        {
            /// <summary>The class reference's one instance, set by its static constructor.</summary>
            public static ub cyt;
        }
    }

    public partial class TButtonCategories
    {
        internal TCategoryButtons fButtonGroup;
        /// <summary>The last ID handed to a new category.</summary>
        internal int fLastID;
    }

    public partial class TButtonCategory
    {
        /// <summary>Where the category starts and ends along the flow.</summary>
        internal int cfl, cfm;
    }

    public partial class TButtonCollection
    {
    }

    public partial class Unit
    {
        /// <summary>The scroll bar of a flow: SB_VERT for vertical, SB_HORZ for horizontal.</summary>
        internal static readonly int[] a = new int[] { 1, 0 };
        /// <summary>The next default colour a new category takes (0..9).</summary>
        internal static int dja;
    }

    /// <summary>The ten default category colours new categories take in turn: light tints
    /// (written here: no file held the table).</summary>
    internal static class ed
    {
        internal static readonly TColor[] a = new TColor[]
        {
            (TColor)0xF0E0D0, (TColor)0xD0F0E0, (TColor)0xE0D0F0, (TColor)0xD0E0F0, (TColor)0xF0D0E0,
            (TColor)0xE0F0D0, (TColor)0xD8E8F8, (TColor)0xF8E8D8, (TColor)0xE8F8D8, (TColor)0xE8D8F8
        };
    }
}
