using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Vcl;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.SysConst;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Windows;


namespace Elrevia.Vcl.Forms
{
    /// <summary>
    /// Declaration for per window popups
    /// </summary>
    [StructLayout(LayoutKind.Auto)]
    public struct TPopupWnd
    {
        /// <summary>
        /// Define the ID of the popup
        /// </summary>
        public int ID;
        /// <summary>
        /// This maps to the control's handle
        /// </summary>
        public UInt32 ControlWnd;
    }

}
