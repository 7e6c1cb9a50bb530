/*
 * Exposes one static slot for the routine that builds a designer form around a TWinControl root.
 */
namespace Elrevia.Vcl.Design.WCtlForm;

using Elrevia.Delphi;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Dialogs;
using Elrevia.Vcl.ExtCtrls;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Vcl.Design.DesignEditors;
using Elrevia.Vcl.Design.VCLEditors;
using Elrevia.Vcl.Design.ComponentDesigner;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Variants;

public class Unit
{
  /// <summary>
  /// This stays null until VclFormContainer's IDERegister stores WinControlCreateDesignerForm in
  /// it.
  /// </summary>
  public static Elrevia.Vcl.Design.VCLEditors.TCreateDesignerFormProc CreateDesignerFormProc;
}
