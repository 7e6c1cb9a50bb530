using System;
using System.Runtime.InteropServices;
using Elrevia.Vcl.Windows;

namespace Elrevia.Vcl.Graphics
{
    /// <summary>
    /// What the Buttons unit asks of a bitmap: whether its transparent colour is fixed, a
    /// monochrome image, letting go of its device context, and loading a named resource.
    /// </summary>
    public partial class TBitmap
    {
        internal TTransparentMode FTransparentMode = TTransparentMode.tmAuto;

        public TTransparentMode TransparentMode
        {
            get { return FTransparentMode; }
            set { FTransparentMode = value; }
        }

        /// <summary>
        /// Whether the image is one bit a pixel. Setting it copies the image into a monochrome (or
        /// screen-compatible) bitmap of the same size: pixels of the background colour turn white.
        /// </summary>
        public bool Monochrome
        {
            get
            {
                tagBITMAP bm;
                if (FImage.FHandle == 0)
                    return FImage.FDIB.dsBm.bmBitsPixel == 1;
                Elrevia.Vcl.Windows.Unit.GetObject(FImage.FHandle, Marshal.SizeOf(typeof(tagBITMAP)), out bm);
                return bm.bmPlanes == 1 && bm.bmBitsPixel == 1;
            }
            set
            {
                if (value == Monochrome)
                    return;
                int width = Width, height = Height;
                uint old = FImage.FHandle;
                uint image = 0;
                if (width > 0 && height > 0)
                {
                    uint screen = Elrevia.Vcl.Windows.Unit.GetDC(0);
                    image = value ? Elrevia.Vcl.Windows.Unit.CreateBitmap(width, height, 1, 1, IntPtr.Zero)
                        : Elrevia.Vcl.Windows.Unit.CreateCompatibleBitmap(screen, width, height);
                    Elrevia.Vcl.Windows.Unit.ReleaseDC(0, screen);
                    if (old != 0)
                    {
                        uint dc = Elrevia.Vcl.Windows.Unit.CreateCompatibleDC(0);
                        uint prev = Elrevia.Vcl.Windows.Unit.SelectObject(dc, image);
                        Canvas.Lock();
                        try
                        {
                            Elrevia.Vcl.Windows.Unit.BitBlt(dc, 0, 0, width, height, Canvas.Handle, 0, 0, Unit.cmSrcCopy);
                        }
                        finally
                        {
                            Canvas.Unlock();
                            Elrevia.Vcl.Windows.Unit.SelectObject(dc, prev);
                            Elrevia.Vcl.Windows.Unit.DeleteDC(dc);
                        }
                    }
                }
                NewImage(width, height);
                FImage.FDIB.dsBm.bmBitsPixel = (ushort)(value ? 1 : 0);
                FImage.FHandle = image;
                Changed(this);
            }
        }

        /// <summary>Lets go of the canvas's device context; the image stays.</summary>
        public void Dormant()
        {
            if (FCanvas != null)
                FCanvas.FreeContext();
        }

        /// <summary>
        /// Takes the bitmap named ResName from the resources BaseName of the assembly. A name with
        /// no such resource raises.
        /// </summary>
        public void LoadFromResourceName(string ResName, string BaseName, System.Reflection.Assembly Instance, System.Globalization.CultureInfo Culture = null)
        {
            System.Drawing.Bitmap bitmap = (System.Drawing.Bitmap)new System.Resources.ResourceManager(BaseName, Instance).GetObject(ResName, Culture);
            Handle = (uint)bitmap.GetHbitmap().ToInt32();
        }
    }
}
