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
using Elrevia.Vcl.Design.ComponentDesigner;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Vcl.Design.DesignEditors;
using Elrevia.Delphi;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.TypInfo;
using Elrevia.Vcl.Variants;
using Elrevia.Vcl.Windows;
public partial class Unit
{
}
}
