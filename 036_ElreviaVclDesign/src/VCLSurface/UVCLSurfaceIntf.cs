/*
 * Declares a hint-message test over a tagMSG passed by reference, an image-list provider, and an
 * internal byte enum that names eight grab positions running clockwise from top-left.
 */
using Elrevia.Vcl;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.ImgList;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Windows;

namespace Elrevia.Vcl.Design.VCLSurface
{
    public interface IHintMessage
    {
        bool IsHintMsg(ref tagMSG Msg);
    }

    internal enum TGrabLocation : byte
    {
        gTopLeft,
        gTop,
        gTopRight,
        gRight,
        gBottomRight,
        gBottom,
        gBottomLeft,
        gLeft
    }

    public interface IImageListProvider
    {
        TCustomImageList GetImageList();
    }
}
