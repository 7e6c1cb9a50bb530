/*
 * Numeric constants for window messages, combo and list styles, system metrics, owner-draw states
 * and virtual keys, gathered in one internal class.
 */
namespace Elrevia.Vcl.StdCtrls
{
  /// <summary>The Win32 and control message numbers, styles and keys the combo box names (Win32 headers, the Controls unit's CN_/CM_ messages).</summary>
  internal static class GlobalTypes
  {
    public const int WM_ERASEBKGND = 0x0014;
    public const int WM_LBUTTONDOWN = 0x0201;
    public const int EM_REPLACESEL = 0x00C2;
    public const int EM_SETCUEBANNER = 0x1501;
    public const int CB_GETEDITSEL = 0x0140;
    public const int CB_SETEDITSEL = 0x0142;
    public const int CB_FINDSTRING = 0x014C;
    public const int CB_SETCURSEL = 0x014E;
    public const int CB_SHOWDROPDOWN = 0x014F;
    public const int CB_GETITEMHEIGHT = 0x0154;
    public const int CB_SETCUEBANNER = 0x1703;
    public const int CBS_AUTOHSCROLL = 0x0040;
    public const int CBS_HASSTRINGS = 0x0200;
    public const int WS_VSCROLL = 0x00200000;
    public const int SM_CXHSCROLL = 21;
    public const int ODS_DEFAULT = 0x0020;
    public const int ODS_COMBOBOXEDIT = 0x1000;
    public const int VK_BACK = 0x08;
    public const int VK_TAB = 0x09;
    public const int VK_ESCAPE = 0x1B;
    /// <summary>
    /// CM_ numbers are offsets from the 0xB000 base; this one is the ninth.
    /// </summary>
    public const int CM_PARENTCOLORCHANGED = 0xB000 + 9;
    /// <summary>
    /// Each CN_ number is 0xBC00 plus the Win32 message it reflects; this one adds
    /// WM_CTLCOLORMSGBOX (0x0132).
    /// </summary>
    public const int CN_CTLCOLORMSGBOX = 0xBC00 + 0x0132;
    public const int CN_CTLCOLORSTATIC = 0xBC00 + 0x0138;
    /// <summary>
    /// 0xBC00 plus WM_DRAWITEM (0x002B); the next line uses WM_MEASUREITEM (0x002C) in the same
    /// way.
    /// </summary>
    public const int CN_DRAWITEM = 0xBC00 + 0x002B;
    public const int CN_MEASUREITEM = 0xBC00 + 0x002C;
  }
}
