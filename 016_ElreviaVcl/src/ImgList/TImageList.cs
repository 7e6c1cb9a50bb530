using System;
using System.ComponentModel;
using Elrevia.Vcl.ImgList;

namespace Elrevia.Vcl.Controls
{
    /// <summary>
    /// The image list component of the Controls unit (kept here beside the ImgList unit): a drag
    /// image list with nothing of its own. Written from its callers (the forms of 018 and 063,
    /// the image list editor and registration of 087): its two constructors and its class
    /// reference.
    /// </summary>
    public class TImageList : TDragImageList
    {
        public TImageList(Component AOwner) : base(AOwner)
        {
        }

        public TImageList(int AWidth, int AHeight, TImageType ADraw = default(TImageType)) : base(AWidth, AHeight, ADraw)
        {
        }

        [CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public class MetaTImageList : DragImageListMeta
        {
            public static readonly MetaTImageList Instance = new MetaTImageList();

            public MetaTImageList()
            {
                FInstanceTypeHandle = typeof(TImageList).TypeHandle;
                FClassParent = TDragImageList.coa;
            }

            public override object __n44d8890f883820620ec58307(Component AOwner)
            {
                return new TImageList(AOwner);
            }

            public override object __nac2c6e581de7d46666fbfc87(int AWidth, int AHeight, TImageType ADraw = default(TImageType))
            {
                return new TImageList(AWidth, AHeight, ADraw);
            }
        }
    }
}
