namespace Elrevia.Vcl.ImgList
{
    public partial class TCustomImageList
    {
        protected internal bool Disposed_;

        /// <summary>
        /// Destroys the native list with the component, once; the glyph lists of the Buttons unit
        /// free their own state first.
        /// </summary>
        public new virtual void Dispose()
        {
            if (Disposed_)
                return;
            if (FHandle != 0)
                Elrevia.Vcl.CommCtrl.Unit.ImageList_Destroy(FHandle);
            FHandle = 0;
            base.Dispose();
            Disposed_ = true;
        }
    }
}
