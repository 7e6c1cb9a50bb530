namespace Elrevia.Vcl.ImgList
{
    public partial class TCustomImageList
    {
        /// <summary>A new image size empties the list: its native list is dropped and made again
        /// at the new size when next needed.</summary>
        public void SetSize(int AWidth, int AHeight)
        {
            if (AWidth == FWidth && AHeight == FHeight)
                return;
            FWidth = AWidth;
            FHeight = AHeight;
            Clear();
        }

        /// <summary>Removes every image.</summary>
        public void Clear()
        {
            if (FHandle != 0)
                Elrevia.Vcl.CommCtrl.Unit.ImageList_Destroy(FHandle);
            FHandle = 0;
            Change();
        }

        public void Free()
        {
            Dispose();
        }
    }
}
