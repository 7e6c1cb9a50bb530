/*
 * Holds design-time editor entry points for tree view items and image lists, together with the
 * static initializers of several sibling editor units. EditTreeViewItems and EditImageList follow
 * the same path. Each creates a form owned by Application, copies the target's content into a
 * working copy on that form, and runs the form modally. When the result is 1 and the form's Apply
 * button is still enabled, it pushes the pending changes back through ApplyClick, and it always
 * frees the form in a finally block. ImgEdit also keeps the editor's last window bounds in a
 * static field, so they carry over from one call to the next. Each static constructor makes its
 * dependency units initialize first, in the order listed.
 */
namespace Elrevia.Vcl.Design.NodeEdit
{
    using Elrevia.Delphi;
    using Elrevia.Vcl.Controls;
    using Elrevia.Vcl.Graphics;
    using Elrevia.Vcl.ComCtrls;
    using Elrevia.Vcl.StdCtrls;
    using Elrevia.Vcl.WinUtils;
    using Elrevia.Vcl.Dialogs;
    using Elrevia.Vcl.ExtCtrls;
    using Elrevia.Vcl.Forms;
    using Elrevia.Vcl.Messages;
    using Elrevia.Vcl.ImgList;
    using System.ComponentModel;
    using System;
    public partial class Unit
    {
        
        internal static int BM_LOAD;
        
        internal static int BM_SAVE;
        
        internal static int BM_REMOVE;
        
        internal static int BM_COUNT;
        /// <summary>
        /// Returns true when the modal result is 1. Changes reach AItems only through ApplyClick,
        /// either from inside the form or from the call at the end of this method. A cancelled form
        /// leaves AItems as ApplyClick last left it.
        /// </summary>
        public static bool EditTreeViewItems(TTreeNodes AItems)
        {
            TTreeViewItems TreeViewItems;
            TTreeView TreeView;
            bool EditTreeViewItems = default(bool);
            TreeViewItems = new TTreeViewItems(((Component)(Elrevia.Vcl.Forms.Unit.Application)));
            try {
                // AItems must be owned by a TTreeView: for any other owner the as cast gives null
                // and the SortType read throws. The sort type is copied before any nodes are
                // copied in, so the copy is built under the same sort setting as the source tree.
                TreeViewItems.TreeView.SortType = (AItems.Owner as TTreeView).SortType;
                // FItems is set before the next line, which reads Items from the same form.
                TreeViewItems.FItems = AItems;
                TreeViewItems.TreeView.Items.Assign(TreeViewItems.Items);
                TreeView = TreeViewItems.TreeView;
                // For a tree with nodes, selects the first node and calls TreeViewChange directly
                // with a null sender, so the form shows that node's data when it opens. An empty
                // tree opens with no selection.
                if ((TreeView.Items.Count > 0)) {
                    TreeView.Selected = TreeView.Items.GetFirstNode();
                    TreeViewItems.TreeViewChange(null, TreeView.Selected);
                }
                TreeViewItems.SetupImages();
                EditTreeViewItems = (TreeViewItems.ShowModal() == 1);
                // If Apply is already disabled, no changes are pending and nothing more is applied
                // here.
                if ((EditTreeViewItems && TreeViewItems.Apply.Enabled)) {
                    TreeViewItems.ApplyClick(null);
                }
            }
            finally {
                // Runs even if a step above throws, so the form is always released.
                TreeViewItems.Free();
            }
            return EditTreeViewItems;
        }
        /// <summary>
        /// Focuses the edit first, then selects all of its text, so typing replaces the whole
        /// value.
        /// </summary>
        internal static void SelectEditText(TEdit Edit)
        {
            Edit.SetFocus();
            Edit.SelectAll();
        }
        /// <summary>
        /// Makes each listed unit's static constructor run in order, then calls the empty init.
        /// Calling any static method of this class, including init, also triggers this constructor.
        /// </summary>
        static Unit()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Windows.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Messages.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Graphics.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Controls.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Forms.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Dialogs.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.StdCtrls.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ComCtrls.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Consts.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ImgList.Unit).TypeHandle);
            NodeEdit.Unit.init();
        }
        public static void init()
        {
        }
    }
}
namespace Elrevia.Vcl.Design.StringsEdit
{
    using Elrevia.Delphi.System;
    using Elrevia.Vcl.Controls;
    using Elrevia.Vcl.Graphics;
    using Elrevia.Vcl.ComCtrls;
    using Elrevia.Vcl.Grids;
    using Elrevia.Vcl.Menus;
    using Elrevia.Vcl.StdCtrls;
    using Elrevia.Vcl.WinUtils;
    using Elrevia.Vcl.Dialogs;
    using Elrevia.Vcl.ExtCtrls;
    using Elrevia.Vcl.Variants;
    using Elrevia.Vcl.Forms;
    using Elrevia.Vcl.Messages;
    using Elrevia.Vcl.ActnPopup;
    using Elrevia.Vcl.ImgList;
    using System.ComponentModel;
    using System;
    /// <summary>
    /// Carries only unit initialization: its static constructor orders the listed units' setup.
    /// </summary>
    public class Unit
    {
        /// <summary>
        /// Includes StrEdit, whose own constructor in turn asks for this class. The runtime does
        /// not re-run a constructor already in progress on the same thread, so whichever of the two
        /// is touched first finishes last.
        /// </summary>
        static Unit()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Windows.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Messages.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Variants.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Graphics.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Controls.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Forms.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Dialogs.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.StrEdit.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Menus.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.StdCtrls.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ExtCtrls.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ComCtrls.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ActnPopup.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.DesignConst.Unit).TypeHandle);
            StringsEdit.Unit.init();
        }
        public static void init()
        {
        }
    }
}
namespace Elrevia.Vcl.Design.ValueEdit
{
    using Elrevia.Delphi.System;
    using Elrevia.Vcl.Controls;
    using Elrevia.Vcl.Graphics;
    using Elrevia.Vcl.Grids;
    using Elrevia.Vcl.Menus;
    using Elrevia.Vcl.StdCtrls;
    using Elrevia.Vcl.WinUtils;
    using Elrevia.Vcl.Dialogs;
    using Elrevia.Vcl.ExtCtrls;
    using Elrevia.Vcl.Variants;
    using Elrevia.Vcl.Forms;
    using Elrevia.Vcl.Messages;
    using Elrevia.Vcl.ValEdit;
    using System.ComponentModel;
    using System;
    /// <summary>
    /// Carries only unit initialization, like StringsEdit, and also pulls in the StrEdit unit.
    /// </summary>
    public class Unit
    {
        /// <summary>
        /// Requests StrEdit's constructor, which requests this one back. The in-progress rule for
        /// static constructors keeps that cycle from looping.
        /// </summary>
        static Unit()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Windows.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Messages.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Variants.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Graphics.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Controls.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Forms.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Dialogs.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.StrEdit.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Menus.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.StdCtrls.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ExtCtrls.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Grids.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ValEdit.Unit).TypeHandle);
            ValueEdit.Unit.init();
        }
        public static void init()
        {
        }
    }
}
namespace Elrevia.Vcl.Design.StrEdit
{
    using Elrevia.Delphi.System;
    using Elrevia.Vcl.Controls;
    using Elrevia.Vcl.Graphics;
    using Elrevia.Vcl.StdCtrls;
    using Elrevia.Vcl.WinUtils;
    using Elrevia.Vcl.Dialogs;
    using Elrevia.Vcl.ExtCtrls;
    using Elrevia.Vcl.Forms;
    using Elrevia.Vcl.Menus;
    using Elrevia.Vcl.Messages;
    using Elrevia.Vcl.Buttons;
    using Elrevia.Vcl.ComCtrls;
    using Elrevia.Vcl.ActnPopup;
    using Elrevia.Vcl.ActiveX;
    using Elrevia.Vcl.SysUtils;
    using Elrevia.Vcl.TypInfo;
    using Elrevia.Vcl.Design.IStreams;
    using System.ComponentModel;
    using System;
    using Elrevia.Vcl.Design.DesignEditors;
    using Elrevia.Vcl.Design.DesignIntf;
    public partial class Unit
    {
        
        /// <summary>
        /// Not assigned in this constructor, so until set elsewhere it reads as 0, as do the other
        /// three SM_ fields.
        /// </summary>
        internal static int SM_LOAD;
        
        internal static int SM_SAVE;
        
        internal static int SM_REMOVE;
        
        internal static int SM_COUNT;
        /// <summary>
        /// Runs StringsEdit and ValueEdit last among the dependencies. Both of them request this
        /// class again, and those nested requests return at once because this constructor is
        /// already running.
        /// </summary>
        static Unit()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Windows.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Graphics.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Forms.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Controls.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Buttons.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Dialogs.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.DesignEditors.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.DesignIntf.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.StdCtrls.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ExtCtrls.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ComCtrls.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Menus.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ActnPopup.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ActiveX.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.DesignConst.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.IStreams.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.StFilSys.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.TypInfo.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.StringsEdit.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.ValueEdit.Unit).TypeHandle);
            StrEdit.Unit.init();
        }
        public static void init()
        {
        }
    }
}
namespace Elrevia.Vcl.Design.ImgEdit
{
    using Elrevia.Delphi.System;
    using Elrevia.Vcl.Controls;
    using Elrevia.Vcl.Graphics;
    using Elrevia.Vcl.Types;
    using Elrevia.Vcl.ComCtrls;
    using Elrevia.Vcl.StdCtrls;
    using Elrevia.Vcl.WinUtils;
    using Elrevia.Vcl.Dialogs;
    using Elrevia.Vcl.ExtCtrls;
    using Elrevia.Vcl.Variants;
    using Elrevia.Vcl.ExtDlgs;
    using Elrevia.Vcl.Forms;
    using Elrevia.Vcl.TypInfo;
    using Elrevia.Vcl.Messages;
    using Elrevia.Vcl.Buttons;
    using Elrevia.Vcl.SysUtils;
    using Elrevia.Vcl.CommCtrl;
    using System.ComponentModel;
    using System;
    using Elrevia.Vcl.ImgList;
    public class Unit
    {
        
        /// <summary>
        /// Holds the image list editor's bounds from its last run, shared across calls. All four
        /// edges start at 0, and a width of 0 means no editor has been shown yet.
        /// </summary>
        internal static TRect Zero;
        
        /// <summary>
        /// Set to two entries by the static constructor.
        /// </summary>
        internal static readonly TColor[] TransparentColors;
        /// <summary>
        /// Redraws image Index of DrawingImageList into two bitmaps at the list's own size:
        /// DestDrawing gets a normal draw and DestMask gets the mask draw. Both are drawn at 0,0
        /// with no scaling. For a 16x16 list, both bitmaps become 16x16 and R is (0,0,16,16).
        /// </summary>
        internal static void TransparentStretchBlt(TImageList DrawingImageList, int Index, TBitmap DestDrawing, TBitmap DestMask)
        {
            TCanvas Canvas;
            TCanvas MaskCanvas;
            TRect R = Elrevia.Vcl.Types.Unit.Rect(0, 0, DrawingImageList.Width, DrawingImageList.Height);
            ((TGraphic)(DestDrawing)).Width = DrawingImageList.Width;
            ((TGraphic)(DestDrawing)).Height = DrawingImageList.Height;
            ((TGraphic)(DestMask)).Width = DrawingImageList.Width;
            ((TGraphic)(DestMask)).Height = DrawingImageList.Height;
            // The bitmaps are resized before their canvases are read and filled, so FillRect
            // covers the whole new area.
            Canvas = DestDrawing.Canvas;
            Canvas.Brush.Color = ((TColor)(0xFFFFFF));
            Canvas.FillRect(R);
            // ImageList_Draw with ILD_NORMAL paints the image over the 0xFFFFFF fill, so pixels
            // the image leaves untouched keep that fill color.
            Elrevia.Vcl.CommCtrl.Unit.ImageList_Draw(DrawingImageList.Handle, Index, Canvas.Handle, 0, 0, Elrevia.Vcl.CommCtrl.Unit.ILD_NORMAL);
            MaskCanvas = DestMask.Canvas;
            MaskCanvas.Brush.Color = ((TColor)(0xFFFFFF));
            MaskCanvas.FillRect(R);
            // ILD_MASK draws the image's mask rather than its colors, over the same 0xFFFFFF fill
            // as the drawing bitmap.
            Elrevia.Vcl.CommCtrl.Unit.ImageList_Draw(DrawingImageList.Handle, Index, MaskCanvas.Handle, 0, 0, Elrevia.Vcl.CommCtrl.Unit.ILD_MASK);
        }
        /// <summary>
        /// Returns true when the modal result is 1. During setup, the nested try shows the
        /// hourglass cursor and the outer try frees the form. AImageList is changed only through
        /// ApplyClick. The editor's bounds are saved in Zero after every run, accepted or not.
        /// </summary>
        public static bool EditImageList(TImageList AImageList)
        {
            TImageListEditor ImageListEditor;
            int i;
            TImageInfo ImageInfo;
            TImageList ImageList;
            TImageList ScaledList;
            object[] VarRecs = new object[3];
            bool EditImageList = default(bool);
            ImageListEditor = new TImageListEditor(((Component)(Elrevia.Vcl.Forms.Unit.Application)));
            try {
                Elrevia.Vcl.Forms.Unit.Screen.Cursor = Elrevia.Vcl.Controls.Unit.crHourGlass;
                try {
                    // ComponentImageList is set first, because the next line reads ComponentList
                    // from the same form.
                    ImageListEditor.ComponentImageList = AImageList;
                    ImageListEditor.WorkList.Assign(ImageListEditor.ComponentList);
                    ImageList = ImageListEditor.WorkList;
                    // Saves the working copy's own settings before the lines below replace them
                    // with the values used for editing, so the originals stay on the form.
                    ImageListEditor.OldMasked = ImageList.Masked;
                    ImageListEditor.OldBkColor = ImageList.BkColor;
                    ImageListEditor.OldBlendColor = ImageList.BlendColor;
                    ImageListEditor.OldDrawingStyle = ImageList.DrawingStyle;
                    ImageListEditor.OldImageType = ImageList.ImageType;
                    ImageList.Masked = true;
                    ImageList.BkColor = ((TColor)(-16777196));
                    ImageList.BlendColor = ((TColor)(0x20000000));
                    ImageList.DrawingStyle = Elrevia.Vcl.ImgList.TDrawingStyle.dsTransparent;
                    ImageList.ImageType = Elrevia.Vcl.ImgList.TImageType.itImage;
                    // ScaledList starts as a copy of WorkList and is then resampled toward 24x24.
                    // If either side is over 24 it is downsampled; if both sides are under 24 it
                    // is upsampled; otherwise it stays as copied. For example, 32x16 is
                    // downsampled, 16x16 is upsampled, and 24x16 is left unchanged.
                    ScaledList = ImageListEditor.ScaledList;
                    ScaledList.Assign(ImageListEditor.WorkList);
                    if ((ScaledList.Width > 24) || (ScaledList.Height > 24)) {
                        ImageListEditor.DownsampleComponentBitmaps(ImageListEditor.WorkList, ImageListEditor.ScaledList, 24, 24);
                    }
                    else {
                        if ((ScaledList.Width < 24) && (ScaledList.Height < 24)) {
                            ImageListEditor.UpsampleComponentBitmaps(ImageListEditor.WorkList, ImageListEditor.ScaledList, 24, 24);
                        }
                    }
                    // Empties the form's own list, then sizes ImageBitmap to that list's
                    // dimensions.
                    ImageListEditor.ImageList.Clear();
                    ImageListEditor.ImageBitmap.Height = ImageListEditor.ImageList.Height;
                    ImageListEditor.ImageBitmap.Width = ImageListEditor.ImageList.Width;
                    // Builds one TImageInfo per image of ComponentList, the component's list
                    // rather than the working or scaled copy. Each entry is created with index -1,
                    // marked unmodified and unselected, filled by TransparentStretchBlt with image
                    // i, and then given its transparent color before Change is called. An empty
                    // list creates no entries.
                    for (i = 0; (i <= (ImageListEditor.ComponentList.Count - 1)); i = (i + 1)) {
                        ImageInfo = new TImageInfo(ImageListEditor.InfoList, ImageListEditor, -1);
                        ImageInfo.FModified = false;
                        ImageInfo.FSelected = false;
                        Unit.TransparentStretchBlt(ImageListEditor.ComponentList, i, ImageInfo.Bitmap, ImageInfo.Mask);
                        ImageInfo.TransparentColor = ((TColor)(0x20000000));
                        ImageInfo.Change();
                    }
                    // Focus goes to the image view when CanPaste reports true, and to the Add
                    // control otherwise.
                    if (ImageListEditor.CanPaste()) {
                        ImageListEditor.ActiveControl = ImageListEditor.ImageView;
                    }
                    else {
                        ImageListEditor.ActiveControl = ImageListEditor.Add;
                    }
                    ImageListEditor.CreateBackgrounds();
                    ImageListEditor.SelectImage(0);
                    ImageListEditor.UpdateInfo(0, 0);
                    // Disabled after every setup call above, so the form opens with nothing
                    // pending to apply.
                    ImageListEditor.Apply.Enabled = false;
                }
                finally {
                    // Sets the cursor to crDefault rather than to its earlier value, and does so
                    // even if setup throws.
                    Elrevia.Vcl.Forms.Unit.Screen.Cursor = Elrevia.Vcl.Controls.Unit.crDefault;
                }
                // The caption is formatted from three arguments: the owner's name, DotSep and the
                // list's name.
                VarRecs[0] = Elrevia.Vcl.Classes.TComponentHelper.get_Name(Elrevia.Vcl.Classes.TComponentHelper.get_Owner(((Component)(AImageList))));
                VarRecs[1] = Elrevia.Vcl.TypInfo.Unit.DotSep;
                VarRecs[2] = AImageList.Name;
                ImageListEditor.Caption = Elrevia.Vcl.Units.SysUtils.Format(Elrevia.Vcl.Design.DsnConst.Unit.SImageListEditorCaption, VarRecs);
                // Restores the saved bounds only when their width is positive. On the first call
                // Zero is all zeros, so its width is 0 and the form keeps its own bounds.
                if (((Unit.Zero.Right - Unit.Zero.Left) > 0)) {
                    ImageListEditor.BoundsRect = Unit.Zero;
                }
                EditImageList = (ImageListEditor.ShowModal() == 1);
                // Stored whether the form was accepted or cancelled, so the next editor opens
                // where this one was closed.
                Unit.Zero = ImageListEditor.BoundsRect;
                if ((EditImageList && ImageListEditor.Apply.Enabled)) {
                    ImageListEditor.ApplyClick(null);
                }
            }
            finally {
                // Runs even if setup or ShowModal throws, so the form is always released.
                ImageListEditor.Free();
            }
            return EditImageList;
        }
        /// <summary>
        /// Sets Zero and TransparentColors before running the dependency constructors, so both hold
        /// their values before any code in those units could read them.
        /// </summary>
        static Unit()
        {
            TRect ZeroRect = new TRect();
            ZeroRect.Left = 0;
            ZeroRect.Top = 0;
            ZeroRect.Right = 0;
            ZeroRect.Bottom = 0;
            Unit.Zero = ZeroRect;
            TColor[] Colors = new TColor[2];
            Colors[0] = ((TColor)(0xFFFFFF));
            Colors[1] = ((TColor)(0x0));
            Unit.TransparentColors = Colors;
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Windows.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Messages.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Graphics.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Forms.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.StdCtrls.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ExtCtrls.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Controls.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Dialogs.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ComCtrls.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ImgList.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ExtDlgs.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.CommCtrl.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.TypInfo.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.DsnConst.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Types.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.WinUtils.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Variants.Unit).TypeHandle);
            ImgEdit.Unit.init();
        }
        public static void init()
        {
        }
    }
}
namespace Elrevia.Vcl.Design.FiltEdit
{
    using Elrevia.Delphi.System;
    using Elrevia.Vcl.Controls;
    using Elrevia.Vcl.Graphics;
    using Elrevia.Vcl.Grids;
    using Elrevia.Vcl.Menus;
    using Elrevia.Vcl.StdCtrls;
    using Elrevia.Vcl.WinUtils;
    using Elrevia.Vcl.Dialogs;
    using Elrevia.Vcl.ExtCtrls;
    using Elrevia.Vcl.Forms;
    using Elrevia.Vcl.Messages;
    using Elrevia.Vcl.Buttons;
    using Elrevia.Vcl.Tabs;
    using Elrevia.Vcl.SysUtils;
    using Elrevia.Vcl.TypInfo;
    using System.ComponentModel;
    using System;
    using Elrevia.Vcl.Design.DesignEditors;
    using Elrevia.Vcl.Design.DesignIntf;
    public class Unit
    {
        
        /// <summary>
        /// Shared static state for this unit; the constructor below does not set it.
        /// </summary>
        internal static TStringGrid Grid;
        /// <summary>
        /// Makes each listed unit's static constructor run in order, then calls the empty init.
        /// </summary>
        static Unit()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Windows.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Messages.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Graphics.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Forms.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Controls.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Tabs.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Buttons.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.DesignIntf.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.DesignEditors.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Grids.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.StdCtrls.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ExtCtrls.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.DsnConst.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.LibHelp.Unit).TypeHandle);
            FiltEdit.Unit.init();
        }
        public static void init()
        {
        }
    }
}
namespace Elrevia.Vcl.Design.PicEdit
{
    using Elrevia.Delphi.System;
    using Elrevia.Vcl.Controls;
    using Elrevia.Vcl.Graphics;
    using Elrevia.Vcl.WinUtils;
    using Elrevia.Vcl.StdCtrls;
    using Elrevia.Vcl.Dialogs;
    using Elrevia.Vcl.ExtCtrls;
    using Elrevia.Vcl.Variants;
    using Elrevia.Vcl.Forms;
    using Elrevia.Vcl.Messages;
    using Elrevia.Vcl.Buttons;
    using Elrevia.Vcl.ExtDlgs;
    using Elrevia.Vcl.TypInfo;
    using Elrevia.Vcl.SysUtils;
    using System.ComponentModel;
    using System;
    using Elrevia.Vcl.Design.DesignEditors;
    using Elrevia.Vcl.Design.DesignIntf;
    using Elrevia.Vcl.Types;
    /// <summary>
    /// Carries only unit initialization for the picture editor unit.
    /// </summary>
    public class Unit
    {
        /// <summary>
        /// Makes each listed unit's static constructor run in the order given, ending with Types,
        /// then calls the empty init.
        /// </summary>
        static Unit()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Windows.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Graphics.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Forms.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Controls.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Dialogs.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Buttons.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.DesignIntf.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.DesignEditors.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.StdCtrls.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ExtCtrls.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ExtDlgs.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Variants.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.TypInfo.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.DesignConst.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.LibHelp.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Types.Unit).TypeHandle);
            PicEdit.Unit.init();
        }
        public static void init()
        {
        }
    }
}
