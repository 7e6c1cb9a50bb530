/*
 * Edits TStrings properties at design time. TStringListProperty.Edit either shows an open
 * code-editor module for the property or runs a modal TStrEditDlg descendant. OK writes the
 * dialog's lines back. The code-editor button instead creates a text module from the lines through
 * TStringsModuleCreator. TStrEditDlg holds what both dialog kinds share, such as file load and
 * save, help, and bounds kept in Unit between openings. TValueEditDlg keeps its lines in a value
 * list editor.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Design.DesignConst;
using Elrevia.Vcl.Design.DesignEditors;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Vcl.Dialogs;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Buttons;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.ActnPopup;
using System;
using System.ComponentModel;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Vcl.Design.StringsEdit;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Delphi.System;
using Elrevia.Vcl.Consts;
using Elrevia.Vcl.Design.StFilSys;
using Elrevia.Vcl.Design.ValueEdit;
using Elrevia.Vcl.ValEdit;
using Elrevia.Vcl.TypInfo;
namespace Elrevia.Vcl.Design.StrEdit
{
  public partial class TStringListProperty : TClassProperty
  {
    public TStringListProperty([In] IDesigner ADesigner, int APropCount) : base(ADesigner, APropCount)
    {
    }

    protected internal virtual TStrEditDlg EditDialog()
    {
      return new TStringsEditDlg(Elrevia.Vcl.Forms.Unit.Application);
    }

    protected internal virtual TStrings GetStrings()
    {
      return GetObjValue() as TStrings;
    }

    protected internal virtual void SetStrings([In] TStrings Value)
    {
      SetObjValue(Value);
    }

    public override TPropertyAttributes GetAttributes()
    {
      // Adds the dialog attribute and removes sub-properties, so the list is edited through Edit
      // rather than expanded in place.
      return (base.GetAttributes() | TPropertyAttributes.paDialog) & ~TPropertyAttributes.paSubProperties;
    }

    public override void Edit()
    {
      TStrEditDlg Dialog;
      Component Instance = GetComponent(0) as Component;
      TStringStream Stream;
      TActiveTStringsProperty StringsProperty;
      string ModuleName = null;
      IOTAModule Module;
      IOTAEditor Editor;
      IOTAModuleServices ModuleServices = ElreviaIDE.GetService(typeof(IOTAModuleServices)) as IOTAModuleServices;
      // A module name can only be built when the component belongs to the designer root and that
      // root has a name. Otherwise ModuleName stays null.
      if (Instance != null
        && object.Equals(TComponentHelper.get_Owner(Instance), Designer.Root)
        && !string.IsNullOrEmpty(TComponentHelper.get_Name(Designer.Root)))
      {
        // For example, root Form1, component Memo1 and property Lines give those three names
        // joined by DotSep. The same name is used both to find an open module and to create one.
        ModuleName = string.Concat(new string[] {
          TComponentHelper.get_Name(Designer.Root),
          Elrevia.Vcl.TypInfo.Unit.DotSep,
          TComponentHelper.get_Name(Instance),
          Elrevia.Vcl.TypInfo.Unit.DotSep,
          GetName() });
        Module = ModuleServices.FindModule(ModuleName);
      }
      else
        Module = null;
      // If that property is already open as a module with at least one file, its first editor is
      // brought up and no dialog is shown.
      if (Module != null && Module.ModuleFileCount > 0)
        Module.ModuleFileEditors(0).Show();
      else
      {
        Dialog = EditDialog();
        try
        {
          Dialog.Lines = GetStrings();
          // Assigning Lines can raise the dialog's change handlers, which set FModified, so the
          // flag is reset afterwards and only the user's edits count.
          Dialog.FModified = false;
          Dialog.ActiveControl = Dialog.GetLinesControl();
          // The code-editor route needs a module name for CreateModule, so both of its controls
          // are enabled only when one was built.
          Dialog.CodeEditorItem.Enabled = !string.IsNullOrEmpty(ModuleName);
          Dialog.CodeWndBtn.Enabled = !string.IsNullOrEmpty(ModuleName);
          switch (Dialog.ShowModal())
          {
            case Elrevia.Vcl.Controls.Unit.mrOk:
              // mrOk writes the dialog's lines back through SetStrings. Any other result apart
              // from mrYes leaves the property unchanged.
              SetStrings(Dialog.Lines);
              break;
            case Elrevia.Vcl.Controls.Unit.mrYes:
              Elrevia.Vcl.Design.StFilSys.Unit.RegisterN();
              Stream = new TStringStream("");
              Dialog.Lines.SaveToStream(Stream);
              // The lines are saved into the stream and it is rewound before it is handed to the
              // creator, which then owns it.
              Stream.Position = 0L;
              // The same timestamp goes into the module's source file and into the strings
              // property's DiskAge, so the two agree.
              TDateTime Age = Elrevia.Vcl.Units.SysUtils.Now();
              Module = ModuleServices.CreateModule(new TStringsModuleCreator(ModuleName, Stream, Age));
              if (Module != null)
              {
                StringsProperty = Elrevia.Vcl.Design.StFilSys.Unit.StringsFileSystem.GetTStringsProperty(ModuleName, Instance, GetName());
                StringsProperty.DiskAge = Elrevia.Vcl.Units.SysUtils.DateTimeToFileDate(Age);
                Editor = Module.ModuleFileEditors(0);
                // The new module is marked modified only when the user actually changed lines in
                // the dialog.
                if (Dialog.FModified)
                  Editor.MarkModified();
                Editor.Show();
              }
              break;
          }
        }
        finally
        {
          // The dialog is freed on every path, including when ShowModal or module creation throws.
          Dialog.Free();
        }
      }
    }
  }

  /// <summary>
  /// Base dialog shared by the string list and value list editors; descendants supply the line
  /// storage and the control to focus.
  /// </summary>
  /// <summary>The unit's saved dialog bounds, shared by its string editors (zero: none saved); the
  /// rest of the unit class stands in NodeEdit/NodeEdit.cs.</summary>
  public partial class Unit
  {
    internal static int SavedWidth, SavedHeight, SavedLeft, SavedTop;
  }

  public abstract class TStrEditDlg : TForm
  {
    public TStrEditDlg(Component AOwner) : base(AOwner)
    {
    }

    public TOpenDialog OpenDialog;
    public TSaveDialog SaveDialog;
    public TPopupActionBar StringEditorMenu;
    public TMenuItem LoadItem;
    public TMenuItem SaveItem;
    public TMenuItem CodeEditorItem;
    public TButton CodeWndBtn;
    public TButton OKButton;
    public TButton CancelButton;
    public TButton HelpButton;
    protected internal bool FModified;
    protected internal abstract TStrings GetLines();

    [Browsable(false)]
    public TStrings Lines
    {
      get { return GetLines(); }
      [param: In]
      set { SetLines(value); }
    }

    protected internal abstract void SetLines([In] TStrings Value);
    protected internal abstract TWinControl GetLinesControl();

    public void FileOpen(object Sender)
    {
      if (OpenDialog.Execute())
        Lines.LoadFromFile(OpenDialog.FileName);
    }

    public void FileSave(object Sender)
    {
      // Save starts from the name of the last file opened, so saving back to that file needs no
      // browsing.
      SaveDialog.FileName = OpenDialog.FileName;
      if (SaveDialog.Execute())
        Lines.SaveToFile(SaveDialog.FileName);
    }

    public void HelpButtonClick(object Sender)
    {
      Elrevia.Vcl.Forms.Unit.Application.HelpCommand(1, (int) HelpContext);
    }

    public void CodeWndBtnClick(object Sender)
    {
      // Setting ModalResult closes the modal dialog, and Edit treats mrYes as the request to move
      // the lines into a code-editor module.
      ModalResult = (TModalResult) Elrevia.Vcl.Controls.Unit.mrYes;
    }

    public void FormDestroy(object Sender)
    {
      Unit.SavedWidth = Width;
      Unit.SavedHeight = Height;
      Unit.SavedLeft = Left;
      Unit.SavedTop = Top;
    }

    public void FormShow(object Sender)
    {
      // A zero stored value means none was saved. Unlike the tree editor, bounds are restored on
      // each show rather than on creation.
      if (Unit.SavedWidth != 0) Width = Unit.SavedWidth;
      if (Unit.SavedHeight != 0) Height = Unit.SavedHeight;
      if (Unit.SavedLeft != 0)
        Left = Unit.SavedLeft;
      else
        Left = (Elrevia.Vcl.Forms.Unit.Screen.Width - Width) / 2;
      if (Unit.SavedTop != 0)
        Top = Unit.SavedTop;
      else
        Top = (Elrevia.Vcl.Forms.Unit.Screen.Height - Height) / 2;
    }
  }

  /// <summary>
  /// Describes to the module services an existing text module in the strings file system. Its
  /// implementation file name is the property's module name, and its source is the stream's text
  /// stamped with the given age. It has no form and no interface file, and its source is shown.
  /// </summary>
  internal class TStringsModuleCreator : IOTACreator, IOTAModuleCreator, IDisposable
  {
    public TStringsModuleCreator([In] string FileName, TStringStream Stream, TDateTime Age)
    {
      FFileName = FileName;
      FStream = Stream;
      FAge = Age;
    }

    public virtual void Dispose()
    {
      // Disposed_ makes a second Dispose do nothing, so the owned stream is freed only once.
      if (!Disposed_)
      {
        FStream.Free();
        Disposed_ = true;
      }
    }

    internal string FFileName;
    internal TStringStream FStream;
    internal TDateTime FAge;
    protected internal bool Disposed_;

    string IOTACreator.CreatorType
    {
      get { return OTACreatorTypes.sText; }
    }

    bool IOTACreator.Existing
    {
      get { return true; }
    }

    string IOTACreator.FileSystem
    {
      get { return "Delphi.TStringsFileSystem"; }
    }

    IOTAModule IOTACreator.Owner
    {
      get { return null; }
    }

    bool IOTACreator.Unnamed
    {
      get { return false; }
    }

    string IOTAModuleCreator.AncestorName
    {
      get { return get_AncestorName(); }
    }

    string IOTAModuleCreator.ImplFileName
    {
      get { return get_ImplFileName(); }
    }

    string IOTAModuleCreator.IntfFileName
    {
      get { return get_IntfFileName(); }
    }

    string IOTAModuleCreator.FormName
    {
      get { return get_FormName(); }
    }

    bool IOTAModuleCreator.MainForm
    {
      get { return get_MainForm(); }
    }

    bool IOTAModuleCreator.ShowForm
    {
      get { return get_ShowForm(); }
    }

    bool IOTAModuleCreator.ShowSource
    {
      get { return get_ShowSource(); }
    }

    public string get_AncestorName()
    {
      return "";
    }

    public string get_ImplFileName()
    {
      return FFileName;
    }

    public string get_IntfFileName()
    {
      return "";
    }

    public string get_FormName()
    {
      return "";
    }

    public bool get_MainForm()
    {
      return false;
    }

    public bool get_ShowForm()
    {
      return false;
    }

    public bool get_ShowSource()
    {
      return true;
    }

    public IOTAFile NewFormFile(string FormIdent, string AncestorIdent)
    {
      return null;
    }

    public IOTAFile NewImplSource(string ModuleIdent, string FormIdent, string AncestorIdent)
    {
      // Builds the implementation source from the stream's whole text, which Edit filled with the
      // dialog's lines.
      return new TOTAFile(FStream.DataString, FAge) as IOTAFile;
    }

    public IOTAFile NewIntfSource(string ModuleIdent, string FormIdent, string AncestorIdent)
    {
      return null;
    }

    public void FormCreated(IOTAFormEditor FormEditor)
    {
    }
  }
}

namespace Elrevia.Vcl.Design.ValueEdit
{
  public class TValueEditDlg : Elrevia.Vcl.Design.StrEdit.TStrEditDlg
  {
    public TValueEditDlg(Component AOwner) : base(AOwner)
    {
    }

    protected internal override TStrings GetLines()
    {
      return ValueListEditor1.Strings;
    }

    protected internal override void SetLines([In] TStrings Value)
    {
      // Unlike the memo dialog, this hands Value to the editor's Strings property instead of
      // calling Assign on the editor's own list.
      ValueListEditor1.Strings = Value;
    }

    protected internal override TWinControl GetLinesControl()
    {
      return ValueListEditor1;
    }

    public TValueListEditor ValueListEditor1;

    public void ValueListEditor1StringsChange(object Sender)
    {
      // Only changes reported by the editor itself mark the dialog as modified.
      if (object.Equals(Sender, ValueListEditor1))
        FModified = true;
    }

    public void ValueListEditor1KeyDown(object Sender, ref ushort Key, TShiftState Shift)
    {
      // Escape triggers Cancel, so the dialog closes without writing anything back.
      if (Key == Elrevia.Vcl.Windows.Unit.VK_ESCAPE)
        CancelButton.Click();
    }
  }
}
