/*
 * Holds a control's window creation parameters: caption, styles, position, size, parent handle,
 * window class data, window procedure and class name.
 */
using System;
using System.Runtime.InteropServices;

using Elrevia.Vcl.Windows;


namespace Elrevia.Vcl.Controls 
{
    [StructLayout(LayoutKind.Auto)]
    public struct TCreateParams
    {
        public String Caption;
        public uint Style;
        public uint ExStyle;
        public int X;
        public int Y;
        public int Width;
        public int Height;
        public uint WndParent;
        public IntPtr Param;
        public TWndClassInfo WindowClass;
        public TFNWndProc WndProc;
        public string WinClassName;
    }
}
