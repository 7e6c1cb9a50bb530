namespace Elrevia.Vcl.Design.ComponentReg
{
using System.Drawing.Design;
using System.Security.Policy;
using System.Runtime.Serialization.Formatters.Binary;
using WinForms = System.Windows.Forms;
using Elrevia.Studio.Host;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Vcl;
using Elrevia.Vcl.Design.Interop;
using Elrevia.Vcl.Design.ActiveDesigner;
using Elrevia.Vcl.Design.ComponentDesigner;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Vcl.Design.DesignEditors;
using Elrevia.Vcl.Design.VCLDesignEditors;
using Elrevia.Delphi;
using Elrevia.Delphi.Constants;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Design.ColnEditors;
using Elrevia.Vcl.Design.Converter;
using Elrevia.Vcl.Design.FormDesign;
using Elrevia.Vcl.Design.UnitManager;
using Elrevia.Vcl.Design.ThreadCall;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Sizegrips;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.TypInfo;
using Elrevia.Vcl.Variants;
using Elrevia.Vcl.Windows;
public partial class Unit
{
}
}
