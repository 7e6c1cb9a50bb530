using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Graphics;

namespace Elrevia.Vcl.ImgList
{
    /// <summary>
    /// The list's drawing settings, copying and reordering, as 087's image list editor and its
    /// EditImageList call them: settings are kept beside the native list, images are moved and
    /// replaced in it.
    /// </summary>
    public partial class TCustomImageList
    {
        internal bool FMasked = true;
        internal TColor FBkColor = (TColor)0x1FFFFFFF;
        internal TColor FBlendColor = (TColor)(-16777203);
        internal TDrawingStyle FDrawingStyle = TDrawingStyle.dsNormal;
        internal TNotifyEvent FOnChange;

        public string Name { get { return TComponentHelper.get_Name(this); } }

        public bool Masked { get { return FMasked; } set { if (value != FMasked) { FMasked = value; Change(); } } }

        /// <summary>The background the list draws under its images (clNone: none).</summary>
        public TColor BkColor
        {
            get { return FBkColor; }
            set
            {
                FBkColor = value;
                if (FHandle != 0)
                    Elrevia.Vcl.CommCtrl.Unit.ImageList_SetBkColor(FHandle, value == (TColor)0x1FFFFFFF ? 0xFFFFFFFFu : (uint)Elrevia.Vcl.Graphics.Unit.ColorToRGB(value));
                Change();
            }
        }

        public TColor BlendColor { get { return FBlendColor; } set { FBlendColor = value; Change(); } }

        public TDrawingStyle DrawingStyle { get { return FDrawingStyle; } set { FDrawingStyle = value; Change(); } }

        public TImageType ImageType { get { return FImageType; } set { FImageType = value; Change(); } }

        /// <summary>Called, with this list, on each change of the list (beside the change links).</summary>
        public TNotifyEvent OnChange { get { return FOnChange; } set { FOnChange = value; } }

        /// <summary>Takes another image list's size, settings and images (a copy of its native list); anything else empties this one.</summary>
        public void Assign(object Source)
        {
            TCustomImageList List = Source as TCustomImageList;
            if (FHandle != 0)
                Elrevia.Vcl.CommCtrl.Unit.ImageList_Destroy(FHandle);
            FHandle = 0;
            if (List != null)
            {
                FWidth = List.FWidth;
                FHeight = List.FHeight;
                FMasked = List.FMasked;
                FBkColor = List.FBkColor;
                FBlendColor = List.FBlendColor;
                FDrawingStyle = List.FDrawingStyle;
                FImageType = List.FImageType;
                if (List.FHandle != 0)
                    FHandle = Elrevia.Vcl.CommCtrl.Unit.ImageList_Duplicate(List.FHandle);
            }
            Change();
        }

        /// <summary>Puts Image (and its Mask) in place of image Index.</summary>
        public void Replace(int Index, TBitmap Image, TBitmap Mask)
        {
            HandleNeeded();
            Elrevia.Vcl.CommCtrl.Unit.ImageList_Replace(FHandle, Index, Image != null ? Image.Handle : 0u, Mask != null ? Mask.Handle : 0u);
            Change();
        }

        /// <summary>Adds Image (and its Mask) at Index, the images from there on one place further.</summary>
        public void Insert(int Index, TBitmap Image, TBitmap Mask)
        {
            int Last = Add(Image, Mask);
            for (int I = Last; I > Index; I--)
                Elrevia.Vcl.CommCtrl.Unit.ImageList_Copy(FHandle, I, FHandle, I - 1, 1);
            Change();
        }

        /// <summary>Moves image CurIndex to NewIndex, the images between one place towards CurIndex.</summary>
        public void Move(int CurIndex, int NewIndex)
        {
            if (CurIndex == NewIndex || FHandle == 0)
                return;
            int Step = NewIndex > CurIndex ? 1 : -1;
            for (int I = CurIndex; I != NewIndex; I += Step)
                Elrevia.Vcl.CommCtrl.Unit.ImageList_Copy(FHandle, I + Step, FHandle, I, 1);
            Change();
        }
    }
}
