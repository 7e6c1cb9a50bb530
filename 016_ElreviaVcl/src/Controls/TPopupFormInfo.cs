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


namespace Elrevia.Vcl.Controls
{
    /// <summary>
    /// Sequential layout keeps the fields in declared order, so reordering them changes the
    /// struct's memory layout.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct TPopupFormInfo
    {
		/// <summary>
		/// ID of the popup
		/// </summary>
        public int PopupID;
		/// <summary>
		/// Window handle
		/// </summary>
        public UInt32 PopupWnd;
		/// <summary>
		/// Is popup yes/no
		/// </summary>
        public bool IsPopup;
    }
}
