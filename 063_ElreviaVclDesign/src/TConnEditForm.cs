/*
 * Edits the stored database connection definitions through a connection admin object. A driver
 * combo filters the connection list, and a value editor shows the parameters of the selected
 * connection. FConnectionAdmin is assigned only in FormShow, so every handler that uses it depends
 * on the form having been shown first. Edits are tracked by connection name in FModifiedConnection
 * and written back when the selection changes or OK is pressed. An optional TSQLConnection set
 * through the SQLConnection property decides which entry is preselected, is used for the
 * connection test, and has its parameters reloaded on OK.
 */
namespace Elrevia.Vcl.Design
{
    using Elrevia.Delphi;
    using Elrevia.Vcl;
    using Elrevia.Vcl.Units;
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [TUnitName("Elrevia.Vcl.Design.DBConnEd")]
    public partial class TConnEditForm : TForm
    {
        // Fields
        public TPanel LeftPanel;
        public TSplitter SettingsSplitter;
        public TPanel SettingsPanel;
        public TPanel ButtonPanel;
        public TButton OKBtn;
        public TButton CancelBtn;
        public TButton HelpBtn;
        public TLabel ConnectionsLabel;
        public TLabel DriverLabel;
        public TComboBox Driver;
        public TListBox ConnectionList;
        public TValueListEditor ConnectionValues;
        public TLabel SettingsLabel;
        public TActionList Actions;
        public TAction AddConnection;
        public TImageList ImageList1;
        public TAction DeleteConnection;
        public TAction RenameConnection;
        public TAction TestConnection;
        public TToolBar ToolBar1;
        public TToolButton ToolButton1;
        public TToolButton ToolButton2;
        public TToolButton ToolButton4;
        public TToolButton ToolButton6;
        public TToolButton ToolButton8;
        public TToolButton ToolButton3;
        public TToolButton ToolButton5;
        public TPopupMenu ConnectionPopup;
        public TMenuItem Add1;
        public TMenuItem Delete1;
        public TMenuItem RenameConnection1;
        public TMenuItem TestConnection1;
        public TAction EditDrivers;
        public TToolButton ToolButton7;
        public TToolButton ToolButton9;
        public TMainMenu MainMenu;
        public TMenuItem File1;
        public TMenuItem Help1;
        public TMenuItem Edit1;
        public TMenuItem Exit1;
        public TAction FileExit;
        public TMenuItem AddConnection1;
        public TMenuItem Delete2;
        public TMenuItem RenameConnection2;
        public TMenuItem TestConnection2;
        public TMenuItem N1;
        public TEditCopy EditCopy;
        public TMenuItem Copy1;
        public TEditCut EditCut;
        public TEditPaste EditPaste;
        public TMenuItem Cut1;
        public TMenuItem Paste1;
        public TEditDelete EditDelete;
        public TMenuItem Delete3;
        public TAction HelpAbout;
        /// <summary>
        /// Admin interface obtained in FormShow and dropped in FormDestroy; it is null before the
        /// form is shown.
        /// </summary>
        internal IConnectionAdmin FConnectionAdmin;
        /// <summary>
        /// Optional component supplied through SQLConnection; the test and OK handlers skip their
        /// connection work while it is null.
        /// </summary>
        internal TSQLConnection FSQLConnection;
        /// <summary>
        /// Name of the connection whose editor values were changed but not yet saved; an empty
        /// string means nothing is pending.
        /// </summary>
        internal string FModifiedConnection;
        // Methods
        static TConnEditForm()
        {
            // Runs the DBConnEd unit's static initializer before the first form exists, since the
            // handlers load resource strings keyed by that unit's type.
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.DBConnEd).TypeHandle);
        }

        public TConnEditForm(Component AOwner) : base(AOwner)
        {
        }

        [TIdentifier("CreateNew")]
        public TConnEditForm(Component AOwner, [DefaultParameterValue(0)] int Dummy, [In, DefaultParameterValue(default(TCustomForm.__nc1b43b36df09f0bf0e0612b5))] TCustomForm.__nc1b43b36df09f0bf0e0612b5 Reserved) : base(AOwner, Dummy, Reserved)
        {
        }

        public void FormCreate(object Sender)
        {
        }

        public void DriverChange(object Sender)
        {
            // A driver change rebuilds the list without saving pending edits or clearing
            // FModifiedConnection first.
            this.RefreshConnectionList(0);
        }

        public void ConnectionListClick(object Sender)
        {
            // Pending edits are saved before the new selection is loaded. At this point
            // FModifiedConnection still names the previously edited connection and the editor
            // still holds its values, so swapping the two steps would overwrite those edits
            // unsaved.
            if (Elrevia.Delphi.Units.System.CompareStr(this.FModifiedConnection, "") != 0)
            {
                this.FConnectionAdmin.ModifyConnection(this.FModifiedConnection, this.ConnectionValues.Strings);
            }
            // ItemIndex is -1 when nothing is selected, and the editor is then emptied instead of
            // loaded.
            if (this.ConnectionList.ItemIndex >= 0)
            {
                this.FConnectionAdmin.GetConnectionParams(this.SelectedConnection, this.ConnectionValues.Strings);
            }
            else
            {
                this.ConnectionValues.Strings.Clear();
            }
            // Freshly loaded values count as unmodified until ParamsChanged marks them again.
            this.FModifiedConnection = "";
        }

        public void AddConnectionExecute(object Sender)
        {
            string DriverName;
            // Both index 0 and index 1 fall back to the text of item 1. FormShow inserts the
            // all-drivers entry at index 0, so item 1 is the first name returned by
            // GetDriverNames.
            if (this.Driver.ItemIndex > 1)
            {
                DriverName = this.Driver.Text;
            }
            else
            {
                DriverName = this.Driver.Items.get_Strings(1);
            }
            string ConnectName = default(string);
            // The dialog can change both DriverName and ConnectName by reference; nothing is added
            // when it returns false.
            if (Elrevia.Vcl.Design.Units.AddConn.GetNewConnectionName(this, this.Driver.Items, ref DriverName, ref ConnectName))
            {
                // A name already shown in the list raises an exception with the SConnectionExists
                // text before the admin is asked to add anything.
                if (this.ConnectionList.Items.IndexOf(ConnectName) >= 0)
                {
                    throw new Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.Units.DBConnEd), "Elrevia.Vcl.Design.DBConnEd:SConnectionExists"));
                }
                this.FConnectionAdmin.AddConnection(ConnectName, DriverName);
                // Points the driver filter at the chosen driver before refreshing the list with
                // the new name.
                this.Driver.ItemIndex = this.Driver.Items.IndexOf(DriverName);
                this.RefreshConnectionList(ConnectName);
            }
        }

        public void DeleteConnectionExecute(object Sender)
        {
            // With exactly one item in the list the delete is refused by an exception, so that
            // entry cannot be removed here.
            if (this.ConnectionList.Items.Count == 1)
            {
                throw new Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.Units.DBConnEd), "Elrevia.Vcl.Design.DBConnEd:SOneConnectionRequired"));
            }
            // The confirmation dialog is offset by 100 from the form's Left and 50 from its Top,
            // and deletion goes ahead only when it returns 6.
            if (Dialogs.MessageDlgPos(SysUtils.Format(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.Units.DBConnEd), "Elrevia.Vcl.Design.DBConnEd:SConfirmDelete"), new object[] { this.SelectedConnection }), TMsgDlgType.mtConfirmation, (TMsgDlgButtons) ((1 << (int) TMsgDlgBtn.mbYes) | (1 << (int) TMsgDlgBtn.mbNo)), 0, this.Left + 100, this.Top + 50) == 6)
            {
                this.FConnectionAdmin.DeleteConnection(this.SelectedConnection);
                // Refreshes using the index the deleted entry held.
                this.RefreshConnectionList(this.ConnectionList.ItemIndex);
            }
        }

        public void TestConnectionExecute(object Sender)
        {
            Exception E;
            string Values = default(string);
            // Without an attached TSQLConnection the test does nothing.
            if (this.FSQLConnection != null)
            {
                try
                {
                    // Only HostName, Database and User_Name are copied from the editor into the
                    // component's Params; other editor values are not applied for the test.
                    this.SQLConnection.ConnectionName = this.SelectedConnection;
                    this.SQLConnection.Params.set_Values("HostName", this.ConnectionValues.Strings.get_Values("HostName"));
                    this.SQLConnection.Params.set_Values("Database", this.ConnectionValues.Strings.get_Values("Database"));
                    // The component's own User_Name is saved here and written back after the
                    // attempt, so the test does not leave the editor's user name on the component.
                    Values = this.SQLConnection.Params.get_Values("User_Name");
                    this.SQLConnection.Params.set_Values("User_Name", this.ConnectionValues.Strings.get_Values("User_Name"));
                    this.FSQLConnection.Connected = true;
                    Dialogs.MessageDlg(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.Units.DBConnEd), "Elrevia.Vcl.Design.DBConnEd:SConnectSuccess"), TMsgDlgType.mtInformation, (TMsgDlgButtons) (1 << (int) TMsgDlgBtn.mbOK), 0);
                }
                catch (Exception exception)
                {
                    // CurrentException is set while the failure is handled and cleared at the end.
                    // The warning shows the SConnectFail text followed by the exception message,
                    // and the component's connection name is cleared.
                    Elrevia.Delphi.Units.System.CurrentException = exception;
                    E = exception;
                    Dialogs.MessageDlg(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.Units.DBConnEd), "Elrevia.Vcl.Design.DBConnEd:SConnectFail") + E.Message, TMsgDlgType.mtWarning, (TMsgDlgButtons) (1 << (int) TMsgDlgBtn.mbOK), 0);
                    this.SQLConnection.ConnectionName = "";
                    Elrevia.Delphi.Units.System.CurrentException = null;
                }
                // Runs after both success and a caught failure, restoring the saved User_Name.
                this.SQLConnection.Params.set_Values("User_Name", Values);
            }
        }

        public void RenameConnectionExecute(object Sender)
        {
            string NewConnectionName = this.SelectedConnection;
            // The input box starts with the current name; cancelling, or confirming an empty name,
            // leaves the connection unchanged.
            if (Dialogs.InputQuery(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.Units.DBConnEd), "Elrevia.Vcl.Design.DBConnEd:SRenameConnection"), Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.Units.DBConnEd), "Elrevia.Vcl.Design.DBConnEd:SNewName"), ref NewConnectionName) && (Elrevia.Delphi.Units.System.CompareStr(NewConnectionName, "") != 0))
            {
                this.FConnectionAdmin.RenameConnection(this.SelectedConnection, NewConnectionName);
                this.RefreshConnectionList(NewConnectionName);
            }
        }

        public void ActionsUpdate(object Sender)
        {
            // Delete, Rename and Test all share one rule: they are enabled only while a list item
            // is selected.
            this.DeleteConnection.Enabled = this.ConnectionList.ItemIndex > -1;
            this.RenameConnection.Enabled = this.DeleteConnection.Enabled;
            this.TestConnection.Enabled = this.DeleteConnection.Enabled;
        }

        public void FormDestroy(object Sender)
        {
            this.FConnectionAdmin = null;
        }

        public void EditDriversExecute(object Sender)
        {
            Elrevia.Vcl.Design.Units.DBDrvEd.EditDriverSettings(this);
        }

        public void FileExitExecute(object Sender)
        {
            this.Close();
        }

        public void ConnectionValuesGetLookup(object Sender, [In] string KeyName, TStrings Values)
        {
        }

        public void OKBtnClick(object Sender)
        {
            // Saves the editor's values to the selected connection whether or not
            // FModifiedConnection is set.
            if (this.ConnectionList.ItemIndex != -1)
            {
                this.FConnectionAdmin.ModifyConnection(this.ConnectionList.Items.get_Strings(this.ConnectionList.ItemIndex), this.ConnectionValues.Strings);
            }
            string Source = this.SelectedConnection;
            if (this.FSQLConnection != null)
            {
                this.FSQLConnection.ParamsLoaded = false;
                // With no name on the component, the chosen name is assigned before the parameters
                // are reloaded. Otherwise the reload runs under the existing name, and the name is
                // switched afterwards, first to empty and then to Source, only when it differs.
                if (Elrevia.Delphi.Units.System.CompareStr(this.FSQLConnection.ConnectionName, "") == 0)
                {
                    this.FSQLConnection.ConnectionName = Source;
                    this.FSQLConnection.LoadParamsFromIniFile("");
                }
                else
                {
                    this.FSQLConnection.LoadParamsFromIniFile("");
                    if (Elrevia.Delphi.Units.System.CompareStr(this.FSQLConnection.ConnectionName, Source) != 0)
                    {
                        this.FSQLConnection.ConnectionName = "";
                        this.FSQLConnection.ConnectionName = Source;
                    }
                }
            }
        }

        public void ParamsChanged(object Sender)
        {
            // ConnectionListClick later saves under this name, even after the list selection has
            // moved to another entry.
            this.FModifiedConnection = this.SelectedConnection;
        }

        public void HelpBtnClick(object Sender)
        {
            Elrevia.Vcl.Units.Forms.Application.HelpCommand(1, this.HelpContext);
        }

        public void FormActivate(object Sender)
        {
            // Selects and loads the first item only when the list has items and none is selected,
            // so a selection made in FormShow is kept.
            if ((this.ConnectionList.Items.Count > 0) && (this.ConnectionList.ItemIndex == -1))
            {
                this.ConnectionList.set_Selected(0, true);
                this.ConnectionListClick(Sender);
            }
            this.ConnectionList.SetFocus();
        }

        public void FormShow(object Sender)
        {
            this.FModifiedConnection = "";
            this.FConnectionAdmin = Elrevia.Vcl.Units.DBConnAdmin.GetConnectionAdmin();
            this.FConnectionAdmin.GetDriverNames(this.Driver.Items);
            // The SAll entry at index 0 shifts every driver name up by one, which
            // AddConnectionExecute relies on.
            this.Driver.Items.Insert(0, Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.Units.DBConnEd), "Elrevia.Vcl.Design.DBConnEd:SAll"));
            this.Driver.ItemIndex = 0;
            this.RefreshConnectionList(0);
            this.HelpBtn.HelpContext = this.HelpContext;
            // The caption is the SConnectionFormCaption text followed by the path from
            // GetConnectionRegistryFile.
            this.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.Units.DBConnEd), "Elrevia.Vcl.Design.DBConnEd:SConnectionFormCaption") + Elrevia.Vcl.Units.SqlExpr.GetConnectionRegistryFile(true);
            // When the application owns the form, it gets the main menu and the OK/Cancel/Help
            // panel is hidden.
            if (TComponentHelper.get_Owner(this) is TApplication)
            {
                this.Menu = this.MainMenu;
                this.ButtonPanel.Visible = false;
            }
            // Preselects the first entry whose text matches the component's connection name,
            // compared case-insensitively, and loads its values.
            if ((this.FSQLConnection != null) && (Elrevia.Delphi.Units.System.CompareStr(this.FSQLConnection.ConnectionName, "") != 0))
            {
                int Count = this.ConnectionList.Items.Count;
                for (int Index = 0; Index < Count; Index++)
                {
                    if (SysUtils.AnsiCompareText(this.ConnectionList.Items.get_Strings(Index), this.FSQLConnection.ConnectionName) == 0)
                    {
                        this.ConnectionList.set_Selected(Index, true);
                        this.ConnectionListClick(null);
                        break;
                    }
                }
            }
        }

        internal string GetSelectedConnection()
        {
            string Result;
            // Returns an empty string when ItemIndex is -1; callers such as the delete and rename
            // handlers pass that value on without checking.
            if (this.ConnectionList.ItemIndex > -1)
            {
                Result = this.ConnectionList.Items.get_Strings(this.ConnectionList.ItemIndex);
            }
            else
            {
                Result = "";
            }
            return Result;
        }

        internal void SetSQLConnection(TSQLConnection Connection)
        {
            // When the component names a connection, the matching entry is selected as in
            // FormShow. If the list is still empty at this point, the loop finds nothing and
            // FormShow repeats the search later.
            this.FSQLConnection = Connection;
            if ((this.FSQLConnection != null) && (Elrevia.Delphi.Units.System.CompareStr(this.FSQLConnection.ConnectionName, "") != 0))
            {
                int Count = this.ConnectionList.Items.Count;
                for (int Index = 0; Index < Count; Index++)
                {
                    if (SysUtils.AnsiCompareText(this.ConnectionList.Items.get_Strings(Index), this.FSQLConnection.ConnectionName) == 0)
                    {
                        this.ConnectionList.set_Selected(Index, true);
                        this.ConnectionListClick(null);
                        break;
                    }
                }
            }
        }

        // Properties
        [Browsable(false)]
        public string SelectedConnection
        {
            get
            {
                return this.GetSelectedConnection();
            }
        }

        [Browsable(false)]
        public TSQLConnection SQLConnection
        {
            get
            {
                return this.FSQLConnection;
            }
            set
            {
                this.SetSQLConnection(value);
            }
        }
    }
}
