namespace Elrevia.Vcl.ImgList
{
    public partial class TCustomImageList
    {
        /// <summary>Removes the image at Index (-1: every image) and tells the list's users (a docked client's tab icon when it leaves).</summary>
        public void Delete(int Index)
        {
            if (HandleAllocated())
                Elrevia.Vcl.CommCtrl.Unit.ImageList_Remove(FHandle, Index);
            Change();
        }
    }
}
