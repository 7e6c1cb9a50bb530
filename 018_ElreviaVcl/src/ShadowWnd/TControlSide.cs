/*
 * Declares TControlSide, a byte-sized enum that names two sides, right (0) and bottom (1),
 * alongside the empty dk enum.
 */
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.ActnMenus;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Windows;

namespace Elrevia.Vcl.ShadowWnd
{
    /// <summary>
    /// Stored in one byte, and csRight is the default value 0.
    /// </summary>
    public enum TControlSide : byte
    {
        csRight = 0,
        csBottom = 1
    }
}

namespace Elrevia.Vcl.ShadowWnd
{
    /// <summary>
    /// The reserved argument of the shadow window's constructor that takes a side; it carries no
    /// value and only tells that constructor apart.
    /// </summary>
    public enum dk
    {
    }
}
