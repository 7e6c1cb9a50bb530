/*
 * The internal windowed counterpart of the control-item interface. GetWinControl returns the
 * TWinControl behind an item for code that needs windowed-control access.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Consts;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Design;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.Messages;
using System.Runtime.InteropServices.ComTypes;
using System.Windows.Forms;
using Elrevia.Vcl.Design.VCLEditors;
using Elrevia.Vcl.Grids;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.Types;

namespace Elrevia.Vcl.Design.VCLSurface
{
    internal interface IWinControlItem
    {
        TWinControl GetWinControl();
    }
}
