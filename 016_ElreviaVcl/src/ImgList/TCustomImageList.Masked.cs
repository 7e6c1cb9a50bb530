using Elrevia.Vcl.Graphics;

namespace Elrevia.Vcl.ImgList
{
    public partial class TCustomImageList
    {
        /// <summary>Adds Image with its MaskColor pixels transparent (the tab set's edge images); its index.</summary>
        public int AddMasked(TBitmap Image, TColor MaskColor)
        {
            HandleNeeded();
            int Result = Elrevia.Vcl.CommCtrl.Unit.ImageList_AddMasked(FHandle, Image.Handle, (uint)Elrevia.Vcl.Graphics.Unit.ColorToRGB(MaskColor));
            Change();
            return Result;
        }
    }
}
