namespace Elrevia.Vcl.Design.ImgEdit
{
    using Elrevia.Vcl.Controls;
    using Elrevia.Vcl.Graphics;
    using Elrevia.Vcl.ImgList;

    /// <summary>
    /// The editor's members as the unit's EditImageList (NodeEdit/NodeEdit.cs, another version of
    /// this form) calls them, over this form's own lists and fields: the component's list, a work
    /// copy of it, the 24 by 24 thumbnails (the list view's images) and the component's drawing
    /// settings, kept to be given back by ApplyClick.
    /// </summary>
    public partial class TImageListEditor
    {
        internal TImageList FWorkList;

        /// <summary>The list view's state icon of an image: none for one read from the component, the first for a new one.</summary>
        internal static class StateIndexes
        {
            internal static readonly int[] Values = { -1, 0 };
        }

        public TImageList ComponentImageList
        {
            get { return FComponentList; }
            set { FComponentList = value; }
        }

        /// <summary>A copy of the component's list, owned by the form; made when first asked for.</summary>
        public TImageList WorkList
        {
            get
            {
                if (FWorkList == null)
                    FWorkList = new TImageList(this);
                return FWorkList;
            }
        }

        public TImageList ScaledList
        {
            get { return FImageListView; }
        }

        public bool OldMasked { get { return FMasked; } set { FMasked = value; } }
        public TColor OldBkColor { get { return FBkColor; } set { FBkColor = value; } }
        public TColor OldBlendColor { get { return FBlendColor; } set { FBlendColor = value; } }
        public TDrawingStyle OldDrawingStyle { get { return FDrawingStyle; } set { FDrawingStyle = value; } }
        public TImageType OldImageType { get { return FImageType; } set { FImageType = value; } }

        /// <summary>Larger images are stretched down to the thumbnail size.</summary>
        internal void DownsampleComponentBitmaps(TImageList Source, TImageList Dest, int NewWidth, int NewHeight)
        {
            StretchImageList(Source, Dest, NewWidth, NewHeight);
        }

        /// <summary>Smaller images are centred in the thumbnail size, not stretched.</summary>
        internal void UpsampleComponentBitmaps(TImageList Source, TImageList Dest, int NewWidth, int NewHeight)
        {
            CenterImageList(Source, Dest, NewWidth, NewHeight);
        }

        /// <summary>True while the clipboard holds a bitmap that could be pasted as an image.</summary>
        internal bool CanPaste()
        {
            // Clipboard format 2 is the Win32 bitmap (CF_BITMAP).
            return Elrevia.Vcl.Clipbrd.Unit.Clipboard().HasFormat(2);
        }

        /// <summary>The working bitmap and the preview start on the default colour.</summary>
        internal void CreateBackgrounds()
        {
            ClearBitmap(ImageBitmap, -1);
            ClearBitmap(MainImage.Picture.Bitmap, -1);
        }

        /// <summary>The list view shows one item per image, Count of them selected from Index, and the buttons follow.</summary>
        internal void UpdateInfo(int Index, int Count)
        {
            RefreshListItems();
            if (Count > 0)
                SelectListItems(Index, Count);
            UpdateButtons();
        }
    }
}
