/*
 * Runs a dialog for browsing and editing named database connections through a connection-admin
 * object obtained when the form is shown. FormShow loads the driver names with an all-drivers
 * entry at index 0, fills the connection list and, when an SQLConnection is attached, selects that
 * connection's entry. Clicking a connection first writes back any grid values recorded as edited
 * in FModifiedConnection, then loads the new connection's parameters into the grid. Toolbar, menu
 * and popup actions add, delete, rename and test connections through the admin object. OK writes
 * the grid back and reloads the attached connection's parameters.
 */
using System;
using SysUtils = Elrevia.Vcl.Units.SysUtils;
using Classes = Elrevia.Vcl.Classes.Unit;
using Windows = Elrevia.Vcl.Windows.Unit;
using Messages = Elrevia.Vcl.Messages.Unit;
using Variants = Elrevia.Vcl.Variants.Unit;
using Davignintf = Elrevia.Vcl.Design.DesignIntf.Unit;
using Dadesignconst = Elrevia.Vcl.Design.DesignConst.Unit;
using Database = Elrevia.Vcl.Db.Unit;
using Graphics = Elrevia.Vcl.Graphics.Unit;
using Controls = Elrevia.Vcl.Controls.Unit;
using Forms = Elrevia.Vcl.Forms.Unit;
using Dialogs = Elrevia.Vcl.Dialogs.Unit;
using StdCtrls = Elrevia.Vcl.StdCtrls.Unit;
using TypInfo = Elrevia.Vcl.TypInfo.Unit;

using Elrevia.Vcl;
using Elrevia.Delphi;
using Elrevia.Vcl.Design.DesignEditors;
using System.ComponentModel;
using Elrevia.Vcl.Db;
using Elrevia.Vcl.ExtCtrls;
using Elrevia.Vcl.ValEdit;
using Elrevia.Vcl.ComCtrls;
using Elrevia.Vcl.Design.AddConn;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.ActnList;
using Elrevia.Vcl.StdActns;
using Elrevia.Vcl.ImgList;
using Elrevia.Vcl.DBConnAdmin;
using Elrevia.Vcl.SqlExpr;

namespace Elrevia.Vcl.Design.DBConnEd
{
	public partial class TConnEditForm : Elrevia.Vcl.Forms.TForm
	{
		public Elrevia.Vcl.ExtCtrls.TPanel LeftPanel;
		public Elrevia.Vcl.ExtCtrls.TSplitter SettingsSplitter;
		public Elrevia.Vcl.ExtCtrls.TPanel SettingsPanel;
		public Elrevia.Vcl.ExtCtrls.TPanel ButtonPanel;
		public Elrevia.Vcl.StdCtrls.TButton OKBtn;
		public Elrevia.Vcl.StdCtrls.TButton CancelBtn;
		public Elrevia.Vcl.StdCtrls.TButton HelpBtn;
		public Elrevia.Vcl.StdCtrls.TLabel ConnectionsLabel;
		public Elrevia.Vcl.StdCtrls.TLabel DriverLabel;
		public Elrevia.Vcl.StdCtrls.TComboBox Driver;
		public Elrevia.Vcl.StdCtrls.TListBox ConnectionList;
		public Elrevia.Vcl.ValEdit.TValueListEditor ConnectionValues;
		public Elrevia.Vcl.StdCtrls.TLabel SettingsLabel;
		public Elrevia.Vcl.ActnList.TActionList Actions;
		public Elrevia.Vcl.ActnList.TAction AddConnection;
		public Elrevia.Vcl.Controls.TImageList ImageList1;
		public Elrevia.Vcl.ActnList.TAction DeleteConnection;
		public Elrevia.Vcl.ActnList.TAction RenameConnection;
		public Elrevia.Vcl.ActnList.TAction TestConnection;
		public Elrevia.Vcl.ComCtrls.TToolBar ToolBar1;
		public Elrevia.Vcl.ComCtrls.TToolButton ToolButton1;
		public Elrevia.Vcl.ComCtrls.TToolButton ToolButton2;
		public Elrevia.Vcl.ComCtrls.TToolButton ToolButton4;
		public Elrevia.Vcl.ComCtrls.TToolButton ToolButton6;
		public Elrevia.Vcl.ComCtrls.TToolButton ToolButton8;
		public Elrevia.Vcl.ComCtrls.TToolButton ToolButton3;
		public Elrevia.Vcl.ComCtrls.TToolButton ToolButton5;
		public Elrevia.Vcl.Menus.TPopupMenu ConnectionPopup;
		public Elrevia.Vcl.Menus.TMenuItem Add1;
		public Elrevia.Vcl.Menus.TMenuItem Delete1;
		public Elrevia.Vcl.Menus.TMenuItem RenameConnection1;
		public Elrevia.Vcl.Menus.TMenuItem TestConnection1;
		public Elrevia.Vcl.ActnList.TAction EditDrivers;
		public Elrevia.Vcl.ComCtrls.TToolButton ToolButton7;
		public Elrevia.Vcl.ComCtrls.TToolButton ToolButton9;
		public Elrevia.Vcl.Menus.TMainMenu MainMenu;
		public Elrevia.Vcl.Menus.TMenuItem File1;
		public Elrevia.Vcl.Menus.TMenuItem Help1;
		public Elrevia.Vcl.Menus.TMenuItem Edit1;
		public Elrevia.Vcl.Menus.TMenuItem Exit1;
		public Elrevia.Vcl.ActnList.TAction FileExit;
		public Elrevia.Vcl.Menus.TMenuItem AddConnection1;
		public Elrevia.Vcl.Menus.TMenuItem Delete2;
		public Elrevia.Vcl.Menus.TMenuItem RenameConnection2;
		public Elrevia.Vcl.Menus.TMenuItem TestConnection2;
		public Elrevia.Vcl.Menus.TMenuItem N1;
		public Elrevia.Vcl.StdActns.TEditCopy EditCopy;
		public Elrevia.Vcl.Menus.TMenuItem Copy1;
		public Elrevia.Vcl.StdActns.TEditCut EditCut;
		public Elrevia.Vcl.StdActns.TEditPaste EditPaste;
		public Elrevia.Vcl.Menus.TMenuItem Cut1;
		public Elrevia.Vcl.Menus.TMenuItem Paste1;
		public Elrevia.Vcl.StdActns.TEditDelete EditDelete;
		public Elrevia.Vcl.Menus.TMenuItem Delete3;
		public Elrevia.Vcl.ActnList.TAction HelpAbout;

  /// <summary>
  /// Admin object obtained in FormShow; the handlers that read or write connections go through it,
  /// so it is null before the form is shown and after FormDestroy.
  /// </summary>
  internal IConnectionAdmin FConnectionAdmin;
  /// <summary>
  /// Optional connection being edited in the designer; when set, the form preselects its entry,
  /// Test connects it, and OK reloads its parameters.
  /// </summary>
  internal TSQLConnection FSQLConnection;
  /// <summary>
  /// Name of the connection whose grid values were edited but not yet saved, set by ParamsChanged;
  /// an empty string means nothing is pending.
  /// </summary>
  internal string FModifiedConnection;
  public void FormCreate (System.Object Sender) {
  }

  public void DriverChange (System.Object Sender) {
    RefreshConnectionList(0);
  }

  public void ConnectionListClick (System.Object Sender) {
    // Saves pending edits for the previously edited connection before the grid is overwritten
    // below; without this step, edits made to one connection would be lost when another is
    // clicked.
    if (Elrevia.Vcl.Units.SysUtils.AnsiCompareText(FModifiedConnection, "") != 0)
      FConnectionAdmin.ModifyConnection(FModifiedConnection, ConnectionValues.Strings);
    // With no selection the grid is emptied rather than left showing the previous connection's
    // values.
    if (ConnectionList.ItemIndex >= 0)
      FConnectionAdmin.GetConnectionParams(SelectedConnection, ConnectionValues.Strings);
    else
      ConnectionValues.Strings.Clear();
    // Cleared after loading, so the freshly loaded values are not treated as pending edits.
    FModifiedConnection = "";
  }

  public void AddConnectionExecute (System.Object Sender) {
    System.String DriverName;

    // Index 0 holds the all-drivers entry inserted in FormShow, so with index 0 or 1 selected the
    // first real driver, Items[1], is proposed; with ItemIndex 3 the combo's own text is proposed.
    if (Driver.ItemIndex > 1)
      DriverName = Driver.Text;
    else
      DriverName = Driver.Items[1];
    System.String newName = null;
    // The dialog may change both the driver and the new name through the ref arguments; nothing
    // happens when it returns false.
    if (AddConn.Unit.GetNewConnectionName(this, Driver.Items, ref DriverName, ref newName)) {
      // Duplicate names are rejected against the names currently listed before the admin object is
      // asked to add anything.
      if (ConnectionList.Items.IndexOf(newName) >= 0)
        throw new Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(Unit), "Elrevia.Vcl.Design.DBConnEd:SConnectionExists"));
      FConnectionAdmin.AddConnection(newName, DriverName);
      // Moves the driver combo to the driver actually chosen in the dialog, which may differ from
      // the one proposed.
      Driver.ItemIndex = Driver.Items.IndexOf(DriverName);
      RefreshConnectionList(newName);
    }
  }

  public void DeleteConnectionExecute (System.Object Sender) {
    // With exactly one listed connection the action raises before asking for confirmation, so the
    // list is never emptied through this action.
    if (ConnectionList.Items.Count == 1)
      throw new Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(Unit), "Elrevia.Vcl.Design.DBConnEd:SOneConnectionRequired"));
    // The prompt is placed 100 and 50 pixels from the form's left and top edges, and deletion
    // proceeds only when the dialog returns 6.
    if (Elrevia.Vcl.Dialogs.Unit.MessageDlgPos(Elrevia.Vcl.Units.SysUtils.Format(((Elrevia.Delphi.Units.System.LoadResString(typeof(Unit), "Elrevia.Vcl.Design.DBConnEd:SConfirmDelete"))), new Object[]{SelectedConnection}), Elrevia.Vcl.Dialogs.TMsgDlgType.mtConfirmation, Elrevia.Vcl.Dialogs.TMsgDlgButtons.mbYes | Elrevia.Vcl.Dialogs.TMsgDlgButtons.mbNo, 0, Left + 100, Top + 50) == 6) {
      FConnectionAdmin.DeleteConnection(SelectedConnection);
      RefreshConnectionList(ConnectionList.ItemIndex);
    }
  }

  public void TestConnectionExecute (System.Object Sender) {
    System.String oldUserName = null;

    // Testing needs an attached connection; without one the action does nothing.
    if ((object)FSQLConnection != null) {
      try {
        // Only host name, database and user name are copied from the grid onto the attached
        // connection; other grid values are not applied for the test.
        SQLConnection.ConnectionName = SelectedConnection;
        SQLConnection.Params.set_Values("HostName", ConnectionValues.Strings.get_Values("HostName"));
        SQLConnection.Params.set_Values("Database", ConnectionValues.Strings.get_Values("Database"));
        // The previous user name is kept so it can be put back after the test, whether or not
        // connecting succeeded.
        oldUserName = SQLConnection.Params.get_Values("USER_NAME");
        SQLConnection.Params.set_Values("USER_NAME", ConnectionValues.Strings.get_Values("USER_NAME"));
        FSQLConnection.Connected = true;
        Elrevia.Vcl.Dialogs.Unit.MessageDlg(((Elrevia.Delphi.Units.System.LoadResString(typeof(Unit), "Elrevia.Vcl.Design.DBConnEd:SConnectSuccess"))), Elrevia.Vcl.Dialogs.TMsgDlgType.mtInformation, Elrevia.Vcl.Dialogs.TMsgDlgButtons.mbOK, 0);
      }
      catch (Exception e) {
        Elrevia.Vcl.Dialogs.Unit.MessageDlg(((Elrevia.Delphi.Units.System.LoadResString(typeof(Unit), "Elrevia.Vcl.Design.DBConnEd:SConnectFail")))+e.Message, Elrevia.Vcl.Dialogs.TMsgDlgType.mtWarning, Elrevia.Vcl.Dialogs.TMsgDlgButtons.mbOK, 0);
        // On failure the connection name is emptied, so the attached connection no longer names
        // the connection that failed.
        SQLConnection.ConnectionName = (System.String)"";
      }
      // Runs after both outcomes because the catch swallows the exception; the host name and
      // database copied above are left as set.
      SQLConnection.Params.set_Values("USER_NAME", oldUserName);
    }
  }

  public void RenameConnectionExecute (System.Object Sender) {
    System.String newname = SelectedConnection;
    if (Elrevia.Vcl.Dialogs.Unit.InputQuery(((Elrevia.Delphi.Units.System.LoadResString(typeof(Unit), "Elrevia.Vcl.Design.DBConnEd:SRenameConnection"))), ((Elrevia.Delphi.Units.System.LoadResString(typeof(Unit), "Elrevia.Vcl.Design.DBConnEd:SNewName"))), ref newname) && (Elrevia.Vcl.Units.SysUtils.AnsiCompareText(newname, "") != 0)) {
      FConnectionAdmin.RenameConnection(SelectedConnection, newname);
      RefreshConnectionList(newname);
    }
  }

  public void ActionsUpdate (System.Object Sender) {
    // Delete, rename and test all need a selected connection, so they share one enabled state.
    DeleteConnection.Enabled = ConnectionList.ItemIndex > -1;
    RenameConnection.Enabled = DeleteConnection.Enabled;
    TestConnection.Enabled = DeleteConnection.Enabled;
  }

  public void FormDestroy (System.Object Sender) {
    FConnectionAdmin = null;
  }

  public void EditDriversExecute (System.Object Sender) {
    DBDrvEd.Unit.EditDriverSettings(this);
  }
  public void FileExitExecute (System.Object Sender) {
    Close();
  }

  public void ConnectionValuesGetLookup (System.Object Sender, string KeyName, Elrevia.Vcl.Classes.TStrings Values) {
    // Fills a grid row's drop-down by asking the admin object for the allowed values of that key.
    FConnectionAdmin.GetConnectionParamValues(KeyName, Values);
  }

  /// <summary>
  /// Saves the grid for the selected connection. With no selection there is nothing to save, so
  /// it returns at once.
  /// </summary>
  public void OKBtnClick (System.Object Sender) {
    System.String OldConnection;

    if (ConnectionList.ItemIndex < 0)
      return;
    // Writes the grid to the selected connection even when ParamsChanged never fired.
    FConnectionAdmin.ModifyConnection(ConnectionList.Items[ConnectionList.ItemIndex], ConnectionValues.Strings);
    OldConnection = SelectedConnection;
    if ((object)SQLConnection != null) {
      SQLConnection.ParamsLoaded = false;
      // An attached connection with no name takes the selected connection's name before loading;
      // one that already has a name is reloaded first and then pointed at the selected connection.
      if (Elrevia.Vcl.Units.SysUtils.AnsiCompareText(SQLConnection.ConnectionName, "") == 0) {
        SQLConnection.ConnectionName = OldConnection;
        SQLConnection.LoadParamsFromIniFile("");
      }
      else {
        SQLConnection.LoadParamsFromIniFile("");
        // CompareStr is case-sensitive, so a name differing only in case, such as "ibconn" against
        // "IBConn", is also reassigned, passing through an empty name first.
        if (Elrevia.Vcl.Units.SysUtils.CompareStr(SQLConnection.ConnectionName, OldConnection) != 0) {
          SQLConnection.ConnectionName = (System.String)"";
          SQLConnection.ConnectionName = OldConnection;
        }
      }
    }
  }

  public void ParamsChanged (System.Object Sender) {
    // Records which connection the grid edits belong to, so ConnectionListClick can save them
    // before switching.
    FModifiedConnection = SelectedConnection;
  }

  public void HelpBtnClick (System.Object Sender) {
    Elrevia.Vcl.Forms.Unit.Application.HelpCommand(1, (int)HelpContext);
  }

  public void FormActivate (System.Object Sender) {
    // Selects and loads the first connection when the form becomes active with nothing selected
    // and at least one connection listed.
    if (ConnectionList.Items.Count > 0 && ConnectionList.ItemIndex == -1) {
      ConnectionList.set_Selected(0, true);
      ConnectionListClick(Sender);
    }
    ConnectionList.SetFocus();
  }

  public void FormShow (System.Object Sender) {
    // Reset before the list is built, so the selection calls below save no stale name.
    FModifiedConnection = "";
    FConnectionAdmin = DBConnAdmin.Unit.GetConnectionAdmin();
    FConnectionAdmin.GetDriverNames(Driver.Items);
    // The all-drivers entry is inserted after the driver names, shifting each real driver to index
    // 1 or higher; AddConnectionExecute relies on that layout.
    Driver.Items.Insert(0, ((Elrevia.Delphi.Units.System.LoadResString(typeof(Unit), "Elrevia.Vcl.Design.DBConnEd:SAll"))));
    Driver.ItemIndex = 0;
    RefreshConnectionList(0);
    HelpBtn.HelpContext = HelpContext;
    Caption = (((Elrevia.Delphi.Units.System.LoadResString(typeof(Unit), "Elrevia.Vcl.Design.DBConnEd:SConnectionFormCaption"))))+(System.String)SqlExpr.Unit.GetConnectionRegistryFile(true);
    // When the application object owns the form, the form gets the main menu and the
    // OK/Cancel/Help panel is hidden.
    if (Elrevia.Vcl.Classes.TComponentHelper.get_Owner(this) is Elrevia.Vcl.Forms.TApplication) {
      Menu = MainMenu;
      ButtonPanel.Visible = false;
    }
    // Selects the attached connection's entry, matched case-insensitively, and loads its
    // parameters; the loop stops at the first match and selects nothing when none matches.
    if ((object)FSQLConnection != null && Elrevia.Vcl.Units.SysUtils.AnsiCompareText(FSQLConnection.ConnectionName, "") != 0) {
      for (System.Int32 i = 0, last = ConnectionList.Items.Count - 1; i <= last; i++) {
        if (Elrevia.Vcl.Units.SysUtils.AnsiCompareText(ConnectionList.Items[i], FSQLConnection.ConnectionName) == 0) {
          ConnectionList.set_Selected(i, true);
          ConnectionListClick((System.Object)null);
          break;
        }
      }
    }
  }



  /// <summary>
  /// Returns the selected list item, or an empty string when ItemIndex is -1.
  /// </summary>
  internal System.String GetSelectedConnection () {
    if (ConnectionList.ItemIndex > -1)
      return ConnectionList.Items[ConnectionList.ItemIndex];
    else
      return "";
  }

  /// <summary>
  /// Repeats the selection step from FormShow, so attaching a connection after the list is filled
  /// also selects and loads its entry; with an empty list nothing is selected.
  /// </summary>
  internal void SetSQLConnection (SqlExpr.TSQLConnection Value) {
    FSQLConnection = Value;
    if ((object)FSQLConnection != null && Elrevia.Vcl.Units.SysUtils.AnsiCompareText(FSQLConnection.ConnectionName, "") != 0) {
      for (System.Int32 i = 0, last = ConnectionList.Items.Count - 1; i <= last; i++) {
        if (Elrevia.Vcl.Units.SysUtils.AnsiCompareText(ConnectionList.Items[i], FSQLConnection.ConnectionName) == 0) {
          ConnectionList.set_Selected(i, true);
          ConnectionListClick((System.Object)null);
          break;
        }
      }
    }
  }

  [BrowsableAttribute(false)]
  public System.String SelectedConnection { get { return GetSelectedConnection(); }}
  [BrowsableAttribute(false)]
  public Elrevia.Vcl.SqlExpr.TSQLConnection SQLConnection { get { return FSQLConnection; } set { SetSQLConnection(value); }}
  public TConnEditForm(System.ComponentModel.Component AOwner) :
    base(AOwner)
  {
  }

	/// <summary>
	/// Runs the static constructor of the unit's Unit class before this form type is first used.
	/// </summary>
	static TConnEditForm () {
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Design.DBConnEd.Unit).TypeHandle);
	}
}
}
