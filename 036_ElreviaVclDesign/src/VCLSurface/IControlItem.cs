using System.Drawing.Design;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.StdCtrls;
using System.ComponentModel.Design;
using System.Windows.Forms;
using Elrevia.Delphi.SysUtils;
using Elrevia.Vcl.Ole;
using Elrevia.Vcl.Buttons;
using Elrevia.Vcl.Classes.DotNetFile;
using Elrevia.Vcl.Classes.Resources;
using Elrevia.Vcl.Consts;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Design.ActnMenus;
using Elrevia.Vcl.Design.DotNetDesignerAPI;
using Elrevia.Vcl.Design.DotNetDesignerAPI.CodeGen.Template;
using Elrevia.Vcl.Design.Palette;
using Elrevia.Vcl.Design.VirtualTree;
using Elrevia.Vcl.ExtCtrls;
using Elrevia.Vcl.ComCtrls;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.ToolUtils;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.Messages;
using System.Runtime.InteropServices.ComTypes;
using System.Security;
using System.Security.Permissions;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Vcl.ActnList;
using Elrevia.Vcl.Design.ComponentDesigner;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Vcl.Design.GenericSiteCore;
using Elrevia.Vcl.Design.Interop;
using Elrevia.Vcl.Design.MessageQueue;
using Elrevia.Vcl.Design.PropertyIntf;
using Elrevia.Vcl.Design.Reflection;
using Elrevia.Vcl.Design.RenameComp;
using Elrevia.Vcl.Design.Tree;
using Elrevia.Vcl.Design.TypeManager;
using Elrevia.Vcl.Design.VCLEditors;
using Elrevia.Vcl.Grids;
using Elrevia.Vcl.ExceptionInfo;
using Elrevia.Vcl.Dialogs;

namespace Elrevia.Vcl.Design.VCLSurface
{
    /// <summary>
    /// Implemented by design-surface items that wrap a VCL control, so callers can reach the
    /// underlying control without knowing the item's concrete type.
    /// </summary>
    internal interface IControlItem
    {
        /// <summary>
        /// Returns the wrapped control; callers should not assume it is a windowed control.
        /// </summary>
        TControl GetControl();
    }
}
