/*
 * Gives the form framework a class reference for TMenuTemplateDefaultDialog, so the dialog can be
 * built by class. The static constructor creates the single reference object and then runs the
 * dialog's type initializer, and the two overrides forward to the dialog's two constructors.
 */
using System;
using System.ComponentModel;

using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Graphics;

namespace Elrevia.Vcl.Design.MenuTemplateDefault
{
  public partial class TMenuTemplateDefaultDialog : Forms.TForm
  {
    [System.Runtime.InteropServices.ComVisible(false)]
    [System.CLSCompliant(false)]
    public partial class MtDeDlgClass : Elrevia.Vcl.Forms.TForm.FormClassInfo
    {
      /// <summary>
      /// Hides the inherited field, so the base FormClassInfo.InstanceClass stays the parent
      /// reference read below.
      /// </summary>
      public static new Elrevia.Delphi.ClassReference InstanceClass;
      public MtDeDlgClass()
      {
        FInstanceTypeHandle = typeof(TMenuTemplateDefaultDialog).TypeHandle;
        FClassParent = Elrevia.Vcl.Forms.TForm.FormClassInfo.InstanceClass;
      }

      static MtDeDlgClass()
      {
        InstanceClass = new TMenuTemplateDefaultDialog.MtDeDlgClass();
        // Runs after InstanceClass is set, so the dialog's static setup already sees the
        // reference.
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TMenuTemplateDefaultDialog).TypeHandle);
      }

      public override object CreateInstance(Component AOwner)
      {
        return new TMenuTemplateDefaultDialog(AOwner);
      }

      public override object CreateInstanceWithOptions(Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.DefaultParameterValue(default(Elrevia.Vcl.Forms.va))] Elrevia.Vcl.Forms.va Flags)
      {
        return new TMenuTemplateDefaultDialog(AOwner, Dummy, Flags);
      }
    }
  }
}
