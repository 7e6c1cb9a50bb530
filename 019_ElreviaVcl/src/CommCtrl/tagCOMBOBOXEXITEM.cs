using System.Runtime.InteropServices;

namespace Elrevia.Vcl.CommCtrl {
/// <summary>
/// An extended combo box item (CBEM_GETITEM, CBEM_INSERTITEM, CBEM_SETITEM) in the system's
/// character width, as the ComCtrls unit sends it (written from its callers; tagCOMBOBOXEXITEMA
/// is the ANSI form).
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
public struct tagCOMBOBOXEXITEM {
  public uint mask;
  public int iItem;
  [MarshalAs(UnmanagedType.LPTStr)] public string pszText;
  public int cchTextMax;
  public int iImage;
  public int iSelectedImage;
  public int iOverlay;
  public int iIndent;
  public int lParam;
}
}
