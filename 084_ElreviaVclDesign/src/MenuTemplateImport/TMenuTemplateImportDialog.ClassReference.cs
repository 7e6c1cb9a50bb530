/*
 * Registers TMenuTemplateImportDialog with the form framework through a class reference object
 * that is created once in the static constructor and kept in InstanceClass. Creation by class goes
 * through CreateInstance or CreateInstanceWithOptions, which call the matching dialog constructor
 * with their arguments unchanged.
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

namespace Elrevia.Vcl.Design.MenuTemplateImport
{
  public partial class TMenuTemplateImportDialog : Forms.TForm
  {
    [System.Runtime.InteropServices.ComVisible(false)]
    [System.CLSCompliant(false)]
    public partial class MtInDlgClass : Elrevia.Vcl.Forms.TForm.FormClassInfo
    {
      public static new Elrevia.Delphi.ClassReference InstanceClass;
      public MtInDlgClass()
      {
        FInstanceTypeHandle = typeof(TMenuTemplateImportDialog).TypeHandle;
        // The parent link is the plain form class reference, which this class's own InstanceClass
        // field hides but does not replace.
        FClassParent = Elrevia.Vcl.Forms.TForm.FormClassInfo.InstanceClass;
      }

      static MtInDlgClass()
      {
        InstanceClass = new TMenuTemplateImportDialog.MtInDlgClass();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TMenuTemplateImportDialog).TypeHandle);
      }

      public override object CreateInstance(Component AOwner)
      {
        return new TMenuTemplateImportDialog(AOwner);
      }

      /// <summary>
      /// Dummy defaults to 0, and both it and Flags go to the dialog constructor untouched.
      /// </summary>
      public override object CreateInstanceWithOptions(Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.DefaultParameterValue(default(Elrevia.Vcl.Forms.va))] Elrevia.Vcl.Forms.va Flags)
      {
        return new TMenuTemplateImportDialog(AOwner, Dummy, Flags);
      }
    }
  }
}
