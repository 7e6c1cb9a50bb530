/*
 * Provides a dialog-style designer editor for a masked edit's text. Edit takes the first selected
 * component as a TMaskEdit, passes its edit mask and current text to Unit.EditMaskText, and writes
 * the result back only when that call succeeds and yields different text. TMaskTextForm is the
 * dialog form: it sets its help context when created and routes its Help button to the application
 * help.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Design.DesignEditors;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Mask;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Windows;
using System.ComponentModel;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi.System;
using Elrevia.Vcl.StdCtrls;
namespace Elrevia.Vcl.Design.MaskText
{
  public partial class TMaskTextProperty : TStringProperty
  {
    public TMaskTextProperty([In] IDesigner ADesigner, int APropCount) : base(ADesigner, APropCount)
    {
    }

    public override TPropertyAttributes GetAttributes()
    {
      // Reporting paDialog marks this property as one edited through a dialog, which is what Edit
      // provides.
      return TPropertyAttributes.paDialog;
    }

    public override void Edit()
    {
      TMaskEdit MaskEdit = GetComponent(0) as TMaskEdit;
      string NewText = MaskEdit.Text;
      // Null and empty text compare equal here, so replacing a null text with an empty one does
      // not count as a change, and Modified is not called for it.
      if (Unit.EditMaskText(MaskEdit.EditMask, ref NewText) && (NewText ?? "") != (MaskEdit.Text ?? ""))
      {
        MaskEdit.Text = NewText;
        Modified();
      }
    }
  }

  public class TMaskTextForm : TForm
  {
    public TMaskTextForm(Component AOwner) : base(AOwner)
    {
    }

    public TLabel Label3;
    public TMaskEdit TestEdit;
    public TLabel Label1;
    public TLabel EditMask;
    public TButton OKButton;
    public TButton CancelButton;
    public TButton HelpButton;

    public void FormCreate(object Sender)
    {
      HelpContext = (Elrevia.Vcl.Classes.THelpContext)26050;
    }

    public void HelpButtonClick(object Sender)
    {
      Elrevia.Vcl.Forms.Unit.Application.HelpCommand(1, (int)HelpContext);
    }
  }
}
