/*
 * Ties TMenuTemplateSaveDialog to a class reference, so code holding only that reference can
 * construct it. Loading the nested class builds the one reference object, stores it, and forces
 * the dialog's type initializer. The factory overrides choose either the owner-only constructor or
 * the owner, Dummy and Flags constructor.
 */
using System;
using System.ComponentModel;

using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.SysUtils;

namespace Elrevia.Vcl.Design.MenuTemplateSave
{
  public partial class TMenuTemplateSaveDialog : Forms.TForm
  {
    [System.Runtime.InteropServices.ComVisible(false)]
    [System.CLSCompliant(false)]
    public partial class MtSvDlgClass : Elrevia.Vcl.Forms.TForm.FormClassInfo
    {
      public static new Elrevia.Delphi.ClassReference InstanceClass;
      public MtSvDlgClass()
      {
        // Records the save dialog's type handle as the type this reference creates, and takes the
        // plain form reference as its parent.
        FInstanceTypeHandle = typeof(TMenuTemplateSaveDialog).TypeHandle;
        FClassParent = Elrevia.Vcl.Forms.TForm.FormClassInfo.InstanceClass;
      }

      static MtSvDlgClass()
      {
        InstanceClass = new TMenuTemplateSaveDialog.MtSvDlgClass();
        // Placed after the assignment so the dialog's static members run with InstanceClass
        // already filled in.
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TMenuTemplateSaveDialog).TypeHandle);
      }

      public override object CreateInstance(Component AOwner)
      {
        return new TMenuTemplateSaveDialog(AOwner);
      }

      public override object CreateInstanceWithOptions(Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.DefaultParameterValue(default(Elrevia.Vcl.Forms.va))] Elrevia.Vcl.Forms.va Flags)
      {
        return new TMenuTemplateSaveDialog(AOwner, Dummy, Flags);
      }
    }
  }
}
