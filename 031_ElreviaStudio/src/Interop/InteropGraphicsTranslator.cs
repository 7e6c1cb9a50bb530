/*
 * COM-visible helper that converts colors between Win32 and System.Drawing form and wraps a device
 * context in a Graphics.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Drawing;
using System.Drawing.Imaging;
using Elrevia.Studio.ToolsAPI;

namespace Elrevia.Studio.Interop
{
  [ComVisible(true), Guid("526E059C-BBCF-410F-8432-357C375E7BAB")]
  [ClassInterface(ClassInterfaceType.None)]
  public class InteropGraphicsTranslator : IInteropGraphicsTranslator
  {
    //IInteropGraphicsTranslator
    public Color Win32ColorToColor(int color)
    {
      // Reads the int as a COLORREF with red in the low byte, so 0x0000FF gives red.
      return ColorTranslator.FromWin32(color);
    }

    public int ColorToWin32Color(Color color)
    {
      return ColorTranslator.ToWin32(color);
    }

    public Graphics GraphicsFromHDC(IntPtr hDC)
    {
      return Graphics.FromHdc(hDC);
    }
  }
}
