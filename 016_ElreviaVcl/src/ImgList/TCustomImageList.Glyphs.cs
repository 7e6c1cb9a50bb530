using Elrevia.Vcl.Graphics;

namespace Elrevia.Vcl.ImgList
{
    /// <summary>
    /// Adding and replacing images, as the Buttons unit's glyph lists call them. The native list
    /// (comctl32) is made when the first image comes.
    /// </summary>
    public partial class TCustomImageList
    {
        /// <summary>Makes the native list of this size (colour, with masks) if there is none.</summary>
        public void HandleNeeded()
        {
            if (FHandle == 0)
                FHandle = Elrevia.Vcl.CommCtrl.Unit.ImageList_Create(FWidth, FHeight, 0xFE | 0x1, 4, 4);
        }

        /// <summary>Adds an image with its mask (either may be null: an empty image); its index.</summary>
        public int Add(TBitmap Image, TBitmap Mask)
        {
            HandleNeeded();
            int Result = Elrevia.Vcl.CommCtrl.Unit.ImageList_Add(FHandle, Image != null ? Image.Handle : 0u, Mask != null ? Mask.Handle : 0u);
            Change();
            return Result;
        }

        /// <summary>Copies image Index into Image, sized to the list (the XP style's glyph shadows); false when Index is no image.</summary>
        public bool GetBitmap(int Index, TBitmap Image)
        {
            bool Result = Image != null && Index >= 0 && Index < Count;
            if (Result)
            {
                Image.Width = FWidth;
                Image.Height = FHeight;
                Draw(Image.Canvas, 0, 0, Index, true);
            }
            return Result;
        }

        /// <summary>Puts NewImage at Index, its MaskColor pixels transparent.</summary>
        public void ReplaceMasked(int Index, TBitmap NewImage, TColor MaskColor)
        {
            HandleNeeded();
            int Temp = Elrevia.Vcl.CommCtrl.Unit.ImageList_AddMasked(FHandle, NewImage.Handle, (uint)Elrevia.Vcl.Graphics.Unit.ColorToRGB(MaskColor));
            // ILCF_MOVE: the new image takes Index's place; the extra slot is then removed.
            Elrevia.Vcl.CommCtrl.Unit.ImageList_Copy(FHandle, Index, FHandle, Temp, 0);
            Elrevia.Vcl.CommCtrl.Unit.ImageList_Remove(FHandle, Temp);
            Change();
        }
    }
}
