/*
 * Declares an internal interface whose one method returns the TControl behind an item. Code that
 * handles items can then reach the control without knowing the item's concrete type. Because it is
 * internal, it can be used only within its own assembly.
 */
using System.Drawing.Design;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.StdCtrls;
using System.ComponentModel.Design;
using System.Windows.Forms;
using Elrevia.Vcl.Buttons;
using Elrevia.Vcl.Consts;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.ExtCtrls;
using Elrevia.Vcl.ComCtrls;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.Messages;
using System.Runtime.InteropServices.ComTypes;
using System.Security;
using System.Security.Permissions;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Vcl.ActnList;
using Elrevia.Vcl.Design.ComponentDesigner;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Vcl.Design.Interop;
using Elrevia.Vcl.Design.VCLEditors;
using Elrevia.Vcl.Grids;
using Elrevia.Vcl.Dialogs;

namespace Elrevia.Vcl.Design.VCLSurface
{
    internal interface IControlItem
    {
        TControl GetControl();
    }
}
