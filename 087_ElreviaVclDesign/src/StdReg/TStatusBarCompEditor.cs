using Microsoft.Win32;
using Elrevia.Vcl;
using Elrevia.Vcl.Design;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Vcl.Design.DesignEditors;
using Elrevia.Vcl.Design.FrmConst;
using Elrevia.Vcl.Design.PmConst;
using Elrevia.Vcl.Design.ConstDsgn;
using Elrevia.Vcl.Design.PmDsgn;
using Elrevia.Vcl.Design.Registry;
using Elrevia.Vcl.Design.VCLEditors;
using Elrevia.Vcl.Design.GraphicsEditor;
using Elrevia.Vcl.Design.DFixedSettingsEditor;
using Elrevia.Vcl.Design.DblClkEd;
using Elrevia.Vcl.Design.GInterfaces;
using Elrevia.Vcl.Design.TreeIntf;

namespace Elrevia.Vcl.Design.StdReg
{
  // StatusBar

  internal class TStatusBarCompEditor : TComponentEditor
  {
  }
}
