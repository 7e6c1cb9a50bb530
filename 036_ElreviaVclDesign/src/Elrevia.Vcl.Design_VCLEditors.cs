#pragma warning disable 1591, 1573, 219, 168, 3021, 162
#region Using directives

using System.ComponentModel;
#if !NET
using System.Drawing.Design;
#endif
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Windows.Forms;

using Elrevia.Vcl.Units;
using Elrevia.Vcl.Design.Units;
using Elrevia.Vcl;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Studio.ToolsAPI.ProjectDescribers;
using Elrevia.Studio.ToolsAPI.Reintroduced;
using Elrevia.Studio.ToolsAPI.ResourceDescribers;
using Elrevia.Delphi;
using Elrevia.Delphi.Design;
using Elrevia.Delphi.Design.Units;
using Elrevia.Delphi.Design.DeveloperStudio;
using Elrevia.Delphi.Design.DeveloperStudio.Units;
using Elrevia.Studio.ToolsAPI.Databinding;
using Elrevia.Studio.ToolsAPI.Reintroduced.ProjectBinding;
using System.Windows;
using Application = Elrevia.Vcl.Units.Forms.Application;



#endregion

namespace Elrevia.Vcl.Design
{
  #region Types

  [StructLayout(LayoutKind.Auto)]
  internal struct ActionCategory
  {
    public string Category;
    public ActionEntry[] Actions;
    static ActionCategory()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.VCLEditors).TypeHandle);
    }
  }
  [StructLayout(LayoutKind.Auto)]
  internal struct ActionEntry
  {
    public int GroupId;
    static ActionEntry()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.VCLEditors).TypeHandle);
    }
  }
  internal class ColorDialogEx : TColorDialog
  {
    private const int HELP_CONTEXT = 1;
    protected internal override bool MessageHook(ref TMessage Msg)
    {
      bool result = false;
      if (Msg.Msg == TCommonDialog.HelpMsg && HelpContext != 0)
      {
        Application.HelpCommand(HELP_CONTEXT, (int)HelpContext);
        result = true;
      }
      return result;
    }
    static ColorDialogEx()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.VCLEditors).TypeHandle);
    }
    public ColorDialogEx(System.ComponentModel.Component AOwner)
      : base(AOwner)
    {
      return;
    }
  }
  #endregion
}
#pragma warning restore 1591, 1573, 219, 168, 3021, 162
