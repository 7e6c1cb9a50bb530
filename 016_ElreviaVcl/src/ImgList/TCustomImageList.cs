using System.ComponentModel;

namespace Elrevia.Vcl.ImgList
{
    /// <summary>
    /// A list of same-sized images that actions, menus and controls draw by index. Only the type
    /// is written so far; its drawing members wait for the Win32 image list (ImgList.Unit).
    /// </summary>
    public partial class TCustomImageList : Component
    {
    }
}
