/*
 * Provides the class reference through which TMenuSelectDialog is created by class. The nested
 * class's static constructor makes one reference object, keeps it in the field that hides the
 * inherited InstanceClass, and then runs the dialog's class constructor. The two overrides each
 * return a new dialog from the matching constructor.
 */
using System;
using System.ComponentModel;

using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.ImgList;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.SysUtils;

namespace Elrevia.Vcl.Design.MnuSelct
{
  public partial class TMenuSelectDialog : Forms.TForm
  {
    [System.Runtime.InteropServices.ComVisible(false)]
    [System.CLSCompliant(false)]
    public partial class MenuSelectDialogClass : Elrevia.Vcl.Forms.TForm.FormClassInfo
    {
      public static new Elrevia.Delphi.ClassReference InstanceClass;
      public MenuSelectDialogClass()
      {
        FInstanceTypeHandle = typeof(TMenuSelectDialog).TypeHandle;
        // The parent is the plain form reference held in the base class's InstanceClass, not this
        // class's hiding field.
        FClassParent = Elrevia.Vcl.Forms.TForm.FormClassInfo.InstanceClass;
      }

      static MenuSelectDialogClass()
      {
        InstanceClass = new TMenuSelectDialog.MenuSelectDialogClass();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TMenuSelectDialog).TypeHandle);
      }

      public override object CreateInstance(Component AOwner)
      {
        return new TMenuSelectDialog(AOwner);
      }

      public override object CreateInstanceWithOptions(Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.DefaultParameterValue(default(Elrevia.Vcl.Forms.va))] Elrevia.Vcl.Forms.va Flags)
      {
        // Dummy and Flags are forwarded unchanged. When omitted, Dummy is 0 and Flags takes its
        // type's default value.
        return new TMenuSelectDialog(AOwner, Dummy, Flags);
      }
    }
  }
}
