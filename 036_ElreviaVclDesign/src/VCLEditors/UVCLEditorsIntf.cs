/*
 * Declares hooks a property editor may offer to paint and handle its own rows: drawing the name
 * and value, measuring and drawing entries of a value list, and handling mouse and hint events.
 * ICustomPropertyDrawing80 adds members that map an item rectangle to separate rectangles for the
 * name and the value.
 */
using System.Runtime.InteropServices;
using Elrevia.Vcl;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Consts;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Vcl.Design.ComponentDesigner;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.Types;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl.Design.VCLSurface;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.ActnList;
using Elrevia.Vcl.Buttons;
using Elrevia.Vcl.Dialogs;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.Windows;

namespace Elrevia.Vcl.Design.VCLEditors
{
    public interface ICustomPropertyDrawing
    {
        void PropDrawName(TCanvas ACanvas, [In] TRect ARect, bool ASelected);
        void PropDrawValue(TCanvas ACanvas, [In] TRect ARect, bool ASelected);
    }

    public interface ICustomPropertyDrawing80 : ICustomPropertyDrawing
    {
        TRect PropDrawNameRect([In] TRect ARect);

        TRect PropDrawValueRect([In] TRect ARect);
    }

    public interface ICustomPropertyListDrawing
    {
        /// <summary>
        /// AWidth and AHeight are passed by reference, so the caller's current size goes in and the
        /// implementation may change it in place.
        /// </summary>
        void ListMeasureWidth([In] string Value, TCanvas ACanvas, ref int AWidth);
        void ListMeasureHeight([In] string Value, TCanvas ACanvas, ref int AHeight);
        void ListDrawValue([In] string Value, TCanvas ACanvas, [In] TRect ARect, bool ASelected);
    }

    public interface ICustomPropertyMessage
    {
        /// <summary>
        /// Handled is passed by reference in each message method, so an implementation can set the
        /// caller's flag directly.
        /// </summary>
        void MouseDown(TMouseButton Button, TShiftState Shift, int X, int Y, bool InNameRect, [In] TRect ItemRect, ref bool Handled);
        void MouseMove(TShiftState Shift, int X, int Y, bool InNameRect, [In] TRect ItemRect, ref bool Handled);
        void MouseUp(TMouseButton Button, TShiftState Shift, int X, int Y, bool InNameRect, [In] TRect ItemRect, ref bool Handled);
        void HintShow(ref THintInfo HintInfo, bool InNameRect, [In] TRect ItemRect, ref bool Handled);
    }
}
