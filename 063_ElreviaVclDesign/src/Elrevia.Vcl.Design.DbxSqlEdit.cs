/*
 * Design-time support for SQL datasets: an SQL edit form where the user picks a connection, schema
 * and table scope before browsing tables, plus a family of property editors that fill drop-down
 * lists or open dialogs for dataset and connection properties. The form's connection combobox
 * holds one item per known TSQLConnection, with a sentinel "new connection" item kept last.
 * Choosing the sentinel creates a connection through the connection editor. Each
 * TSQLStringProperty subclass only sets FPropertyType in Activate, so Activate must run before
 * GetAttributes, GetValueList or Edit, which all switch on that field. GetValueList gets its
 * connection from GetConnection, which can open it.
 */
namespace Elrevia.Vcl.Design
{
    using Elrevia.Delphi;
    using Elrevia.Vcl;
    using Elrevia.Vcl.Design.Units;
    using Elrevia.Vcl.Units;
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// SQL edit form extended with connection, schema and table-scope pickers; ConnectionComboBox
    /// items carry TSQLConnection objects, except the sentinel ConnectionNewEntry, which FormShow
    /// adds as the last item.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Design.DbxSqlEdit")]
    public class TDBXSqlEditForm : TSQLEditForm
    {
        public TPanel ConnectionPanel;

        public TLabel ConnectionLabel;

        public TLabel SchemaNameLabel;

        public TLabel TableScopeLabel;

        public TComboBox ConnectionComboBox;

        public TComboBox SchemaNameComboBox;

        public TButton GetTablesButton;

        public TCheckListBox TableScopeCheckListBox;

        /// <summary>
        /// Dataset being edited; FormShow reads its SchemaName, SQLConnection and CommandText, so
        /// it must be assigned before the form is shown.
        /// </summary>
        protected internal TCustomSQLDataSet LSqlDataSet;

        /// <summary>
        /// Connections offered in the combobox; FormShow casts every entry to TSQLConnection and
        /// reads its owner's name, so entries must be connections with an owner.
        /// </summary>
        protected internal TList LSqlConnections;

        // A unique object is used to ID this entry in the combobox
        protected internal object ConnectionNewEntry;

        /// <summary>
        /// Connection created with no owner when the user picks the new-connection entry; it
        /// becomes the active connection only if the connection editor returns true.
        /// </summary>
        protected internal TSQLConnection NewSqlConnection;

        /// <summary>
        /// Combobox index saved when the list drops down, restored if creating a new connection is
        /// cancelled.
        /// </summary>
        protected internal int curIndex;

        /// <summary>
        /// Connection currently chosen in the form; SyncTableScope is driven from it after each
        /// selection.
        /// </summary>
        protected internal TSQLConnection ActiveSqlConnection;

        /// <summary>
        /// Dataset's connection captured at show time; the shown code only assigns it.
        /// </summary>
        protected internal TSQLConnection PassedInSqlConnection;
        
        /// <summary>
        /// Fills the form from the dataset: schema text, table scope, start table, schema list and
        /// the connection combobox, ending with the new-connection sentinel.
        /// </summary>
        public void FormShow(object Sender)
        {
            int i = 0;
            int LastIndex = 0;
            base.FormShow(Sender);
            // Set before any connection checks so the dataset's schema shows even when it has no
            // connection.
            SchemaNameComboBox.Text = LSqlDataSet.SchemaName;
            if (LSqlDataSet.SQLConnection != null)
            {
                ActiveSqlConnection = LSqlDataSet.SQLConnection;
                PassedInSqlConnection = ActiveSqlConnection;
                SyncTableScope(LSqlDataSet.SQLConnection);
                if (!string.IsNullOrEmpty(LSqlDataSet.CommandText))
                {
                    // If the query parser throws, the exception is swallowed and FStartTable keeps
                    // the raw CommandText assigned just before the parse.
                    try
                    {
                        FStartTable = LSqlDataSet.CommandText;
                        FStartTable = Elrevia.Vcl.Units.DBCommon.GetTableNameFromQuery(FStartTable);
                    }
                    catch (System.Exception)
                    {
                    }
                }
                // Schema names are read only from an already connected connection; FormShow does
                // not open it.
                if (LSqlDataSet.SQLConnection.Connected)
                {
                    LSqlDataSet.SQLConnection.GetSchemaNames(SchemaNameComboBox.Items);
                    // Schema fallback order when the dataset has none: the connection's default
                    // schema, else the login user name.
                    if (string.IsNullOrEmpty(LSqlDataSet.SchemaName))
                    {
                        string LDefSN;
                        LDefSN = LSqlDataSet.SQLConnection.GetDefaultSchemaName();
                        if (!string.IsNullOrEmpty(LDefSN))
                        {
                            SchemaNameComboBox.Text = LDefSN;
                        }
                        else
                        {
                            SchemaNameComboBox.Text = LSqlDataSet.SQLConnection.GetLoginUsername();
                        }
                    }
                    // Calls the tables-button handler with a null sender so the table list is
                    // filled as the form opens.
                    GetTablesButtonClick(null);
                }
            }
            // A connection owned by the same owner as the dataset is not appended here; no
            // duplicate check is made on the list.
            if ((ActiveSqlConnection != null) && (!object.Equals(TComponentHelper.get_Owner(ActiveSqlConnection), TComponentHelper.get_Owner(LSqlDataSet))))
            {
                LSqlConnections.Add(ActiveSqlConnection);
            }
            // Combobox index i matches list index i only if the combobox has no items before this
            // loop, which is what lets ItemIndex = i select the dataset's connection.
            LastIndex = LSqlConnections.Count - 1;
            for (i = 0; i <= LastIndex; i++)
            {
                // Display text is the owner name, a dot and the connection name, for example
                // "DataModule1.SQLConnection1"; the connection itself is stored as the item's
                // object.
                ConnectionComboBox.AddItem(TComponentHelper.get_Name(TComponentHelper.get_Owner(LSqlConnections.get_Items(i) as TSQLConnection)) + "." + ((TCustomConnection)(LSqlConnections.get_Items(i) as TSQLConnection)).Name, LSqlConnections.get_Items(i));
                if ((LSqlDataSet.SQLConnection != null) && object.Equals(LSqlConnections.get_Items(i), LSqlDataSet.SQLConnection))
                {
                    ConnectionComboBox.ItemIndex = i;
                }
            }
            // A fresh object instance is the sentinel, compared by reference;
            // ConnectionComboBoxSelect relies on it staying the last item.
            ConnectionNewEntry = new object();
            ConnectionComboBox.AddItem(Elrevia.Delphi.Units.System.LoadResString(typeof(DsnDBCst), "Elrevia.Vcl.Design.DsnDBCst:SNewConnection"), ConnectionNewEntry);
        }
        
        /// <summary>
        /// Handles a combobox pick: the sentinel creates and edits a new connection, any other item
        /// becomes the active connection; the table scope is then re-synced.
        /// </summary>
        public void ConnectionComboBoxSelect(object Sender)
        {
            if (object.Equals(ConnectionComboBox.Items.get_Objects(ConnectionComboBox.ItemIndex), ConnectionNewEntry))
            {
                NewSqlConnection = new TSQLConnection(null);
                // Set so that the new connection loads its parameters when it connects.
                NewSqlConnection.LoadParamsOnConnect = true;
                // Finds the first "SQLConnectionN" name not used by a listed connection; with
                // SQLConnection1 and SQLConnection2 listed, pass one matches 1 and bumps Suffix to
                // 2, pass two matches 2 and bumps to 3, pass three finds no match and the name is
                // SQLConnection3.
                int Suffix = 1;
                string C;
                while (true)
                {
                    bool Found = false;
                    C = "SQLConnection" + SysUtils.IntToStr(Suffix);
                    int i = 0;
                    // Count - 2 stops before the sentinel, whose object is not a connection.
                    int LastIndex = ConnectionComboBox.Items.Count - 2;
                    for (i = 0; i <= LastIndex; i++)
                    {
                        // Compares only the bare connection Name, not the owner-qualified display
                        // text, and CompareStr is case-sensitive.
                        if (SysUtils.CompareStr(C, ((TCustomConnection)(ConnectionComboBox.Items.get_Objects(i) as TSQLConnection)).Name) == 0)
                        {
                            ++Suffix;
                            Found = true;
                            break;
                        }
                    }
                    if (!Found)
                    {
                        break;
                    }
                }
                ((TCustomConnection) NewSqlConnection).Name = C;
                // A true result means the user accepted the editor; the connection is inserted
                // just before the sentinel and, after the insert, Count - 2 is its index.
                if (Elrevia.Vcl.Design.Units.DBConnEd.EditConnection(NewSqlConnection))
                {
                    ConnectionComboBox.Items.InsertObject(ConnectionComboBox.Items.Count - 1, ((TCustomConnection) NewSqlConnection).Name, NewSqlConnection);
                    ConnectionComboBox.ItemIndex = ConnectionComboBox.Items.Count - 2;
                    // Cleared so the next schema drop-down fetches names from the new connection.
                    SchemaNameComboBox.Items.Clear();
                    ActiveSqlConnection = NewSqlConnection;
                }
                else
                {
                    // On cancel the index saved at drop-down is restored, so the sentinel does not
                    // stay selected and ActiveSqlConnection keeps its previous value.
                    ConnectionComboBox.ItemIndex = curIndex;
                }
            }
            else
            {
                ActiveSqlConnection = ConnectionComboBox.Items.get_Objects(ConnectionComboBox.ItemIndex) as TSQLConnection;
                SchemaNameComboBox.Items.Clear();
                // Switching connections replaces any typed schema with the new connection's
                // default schema name.
                SchemaNameComboBox.Text = ActiveSqlConnection.GetDefaultSchemaName();
            }
            // Runs on every path, so after a cancel the check boxes are reset from the previous
            // connection.
            SyncTableScope(ActiveSqlConnection);
        }
        
        /// <summary>
        /// Fills the schema list when it drops down, opening the selected connection if it is
        /// closed; nothing happens when no item or the sentinel is selected.
        /// </summary>
        public void SchemaNameComboBoxDropDown(object Sender)
        {
            TSQLConnection TmpCn = null;
            bool WasClosed = false;
            if ((ConnectionComboBox.ItemIndex != -1) && !object.Equals(ConnectionComboBox.Items.get_Objects(ConnectionComboBox.ItemIndex), ConnectionNewEntry))
            {
                TmpCn = ConnectionComboBox.Items.get_Objects(ConnectionComboBox.ItemIndex) as TSQLConnection;
                if (!TmpCn.Connected)
                {
                    // The connection stays open afterwards, so later drop-downs skip this open.
                    TmpCn.Open();
                    WasClosed = true;
                }
                TmpCn.GetSchemaNames(SchemaNameComboBox.Items);
                // A default is applied only when this call opened the connection, names came back,
                // and the user has neither selected nor typed a schema: the default schema if
                // non-empty, else the first listed name.
                if ((WasClosed && (SchemaNameComboBox.Items.Count > 0)) && ((SchemaNameComboBox.ItemIndex == -1) && string.IsNullOrEmpty(SchemaNameComboBox.Text)))
                {
                    string TmpDefSC = TmpCn.GetDefaultSchemaName();
                    if (!string.IsNullOrEmpty(TmpDefSC))
                    {
                        SchemaNameComboBox.Text = TmpDefSC;
                    }
                    else
                    {
                        SchemaNameComboBox.ItemIndex = 0;
                    }
                }
            }
        }
        
        public void ConnectionComboBoxDropDown(object Sender)
        {
            // Captures the index before the user picks, for the cancel path in
            // ConnectionComboBoxSelect.
            curIndex = ConnectionComboBox.ItemIndex;
        }
        
        /// <summary>
        /// Maps the connection's TableScope bits to the four check-list items: bit 1 to item 0, 2
        /// to 1, 4 to 2, 8 to 3; a scope value of 5 checks items 0 and 2. A null connection leaves
        /// the boxes as they are.
        /// </summary>
        public void SyncTableScope(TSQLConnection SqlCon)
        {
            if (SqlCon != null)
            {
                TableScopeCheckListBox.set_Checked(0, ((int) SqlCon.TableScope & 1) != 0);
                TableScopeCheckListBox.set_Checked(1, ((int) SqlCon.TableScope & 2) != 0);
                TableScopeCheckListBox.set_Checked(2, ((int) SqlCon.TableScope & 4) != 0);
                TableScopeCheckListBox.set_Checked(3, ((int) SqlCon.TableScope & 8) != 0);
            }
        }
        
        /// <summary>
        /// Inverse of SyncTableScope: checked item i contributes bit 1 &lt;&lt; i, so items 1 and 3
        /// checked give 2 | 8 = 10; none checked gives 0.
        /// </summary>
        public TTableScopes GetTableScopes()
        {
            TTableScopes Result;
            Result = ((TTableScopes) (0));
            if (TableScopeCheckListBox.get_Checked(0))
            {
                Result |= (TTableScopes) 1;
            }
            if (TableScopeCheckListBox.get_Checked(1))
            {
                Result |= (TTableScopes) 2;
            }
            if (TableScopeCheckListBox.get_Checked(2))
            {
                Result |= (TTableScopes) 4;
            }
            if (TableScopeCheckListBox.get_Checked(3))
            {
                Result |= (TTableScopes) 8;
            }
            return Result;
        }
        
        /// <summary>
        /// Runs the base update first, then enables the table and field controls only when a real
        /// connection is selected; otherwise it also clears the schema text and both lists.
        /// </summary>
        public void FormUpdateActionUpdate(object Sender)
        {
            bool Enabled;
            base.FormUpdateActionUpdate(Sender);
            if ((ConnectionComboBox.ItemIndex == -1) || object.Equals(ConnectionComboBox.Items.get_Objects(ConnectionComboBox.ItemIndex), ConnectionNewEntry))
            {
                Enabled = false;
            }
            else
            {
                Enabled = true;
            }
            GetTablesButton.Enabled = Enabled;
            TableScopeCheckListBox.Enabled = Enabled;
            TableList.Enabled = Enabled;
            AddTableButton.Enabled = Enabled;
            FieldList.Enabled = Enabled;
            AddFieldButton.Enabled = Enabled;
            if (!Enabled)
            {
                SchemaNameComboBox.Text = "";
                TableList.Clear();
                FieldList.Clear();
            }
        }
        
        /// <summary>
        /// Forces the unit's class constructor to run before this type is first used; the other
        /// static constructors below do the same for their units.
        /// </summary>
        static TDBXSqlEditForm()
        {
            RuntimeHelpers.RunClassConstructor(typeof(DbxSqlEdit).TypeHandle);
        }
        
        public TDBXSqlEditForm(Component AOwner) : base(AOwner)
        {
        }
        
        /// <summary>
        /// Constructor mapped to the CreateNew identifier; it passes Dummy and CreateMode straight
        /// to the base form.
        /// </summary>
        [TIdentifier("CreateNew")]
        public TDBXSqlEditForm(Component AOwner, [DefaultParameterValue(0)] int Dummy, [In, DefaultParameterValue((TCustomForm.__nc1b43b36df09f0bf0e0612b5) 0)] TCustomForm.__nc1b43b36df09f0bf0e0612b5 CreateMode) : base(AOwner, Dummy, CreateMode)
        {
        }
    }
    
    /// <summary>
    /// List of designer components of one class, filled at construction: the designer reports each
    /// matching component name to AddComponent, which looks the component up by name.
    /// </summary>
    internal class TCandidateComponentList : TList
    {
        internal IDesigner FDesigner;
        
        internal void AddComponent([In] string ComponentName)
        {
            // Resolves the reported name through the designer and stores the component, so entries
            // follow the designer's name order.
            base.Add(((IDesigner60) FDesigner).GetComponent(ComponentName));
        }
        
        public TCandidateComponentList([Elrevia.Delphi.TAliasType(typeof(ClassReference))] ClassReference CandidateClass, [In] IDesigner Designer)
        {
            // Must be assigned before enumeration starts, because the AddComponent callback uses
            // it for every reported name.
            this.FDesigner = Designer;
            ((IDesigner60) Designer).GetComponentNames(TypInfo.GetTypeData(TObjectHelper.ClassInfo(CandidateClass)), new TGetStrProc(this.AddComponent));
        }
        
        static TCandidateComponentList()
        {
            RuntimeHelpers.RunClassConstructor(typeof(DbxSqlEdit).TypeHandle);
        }
    }
 
    /// <summary>
    /// Base editor for SQL-related string properties; subclasses choose the behaviour by setting
    /// FPropertyType in Activate, and the base Activate sets nothing.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Design.DbxCtrlsReg")]
    public class TSQLStringProperty : TDBStringProperty
    {
        /// <summary>
        /// Selects the branch taken in GetAttributes, GetConnection and GetValueList.
        /// </summary>
        internal TPropertyType FPropertyType;
        
        /// <summary>
        /// Connection last obtained by GetValueList or AutoFill; null when no usable connection was
        /// found.
        /// </summary>
        internal Elrevia.Vcl.TSQLConnection FConnection;
        
        /// <summary>
        /// Command type read by TSQLEditProperty.Activate; only the command-text and Edit paths
        /// consult it.
        /// </summary>
        internal TSQLCommandType FCommandType;
        
        public override void Activate()
        {
        }
        
        /// <summary>
        /// Sort fields and query command text get a dialog button; every other kind, including
        /// table or procedure command text, gets a sorted drop-down value list.
        /// </summary>
        public override TPropertyAttributes GetAttributes()
        {
            TPropertyAttributes Result;
            switch (this.FPropertyType)
            {
                case TPropertyType.typeSortFields:
                    Result = TPropertyAttributes.paMultiSelect | TPropertyAttributes.paDialog | TPropertyAttributes.paRevertable;
                    break;
                
                case TPropertyType.typeCommandText:
                    if (this.FCommandType == TSQLCommandType.ctQuery)
                    {
                        Result = TPropertyAttributes.paMultiSelect | TPropertyAttributes.paDialog | TPropertyAttributes.paRevertable;
                    }
                    else
                    {
                        Result = TPropertyAttributes.paMultiSelect | TPropertyAttributes.paValueList | TPropertyAttributes.paSortList;
                    }
                    break;
                
                default:
                    Result = TPropertyAttributes.paMultiSelect | TPropertyAttributes.paValueList | TPropertyAttributes.paSortList;
                    break;
            }
            return Result;
        }
        
        /// <summary>
        /// Returns the connection to browse: for driver and connection-name properties the edited
        /// component itself, never opened here; otherwise the dataset's connection, and only when
        /// it has a ConnectionName and at least one parameter, else null. Open = true opens it.
        /// </summary>
        public TSQLConnection GetConnection([DefaultParameterValue(true)] bool Open)
        {
            TSQLConnection Result;
            try
            {
                // The cursor value is held for the lookup, and the finally block resets it to 0
                // even when Open throws.
                Elrevia.Vcl.Units.Forms.Screen.Cursor = (TCursor) (-11);
                // Only the first selected component is consulted, even when several are selected.
                Component TheComp = ((Component) (object) (this.GetComponent(0)));
                switch (this.FPropertyType)
                {
                    case TPropertyType.typeDriverName:
                    case TPropertyType.typeConnectionName:
                    {
                        Result = (TSQLConnection) (TheComp);
                        break;
                    }
                    default:
                    {
                        if ((TheComp as TCustomSQLDataSet) != null)
                        {
                            Result = ((TCustomSQLDataSet) (TheComp)).SQLConnection;
                        }
                        else
                        {
                            Result = null;
                        }
                        if ((Result != null) && (!string.IsNullOrEmpty(Result.ConnectionName) && (Result.Params.Count > 0)))
                        {
                            if (Open)
                            {
                                Result.Open();
                            }
                        }
                        else
                        {
                            Result = null;
                        }
                        break;
                    }
                }
            }
            finally
            {
                Elrevia.Vcl.Units.Forms.Screen.Cursor = (TCursor) (0);
            }
            return Result;
        }
        
        /// <summary>
        /// Fills List with names for the current property kind from the connection or the driver
        /// registry; it adds nothing when GetConnection returns null.
        /// </summary>
        public override void GetValueList(Elrevia.Vcl.TStrings List)
        {
            try
            {
                string tn = "";
                string sn = "";
                string pn = "";
                bool WasNotActive = false;
                Elrevia.Vcl.Units.Forms.Screen.Cursor = (TCursor) (-11);
                // For driver and connection-name kinds this is the edited component, so the early
                // return does not block those lists.
                FConnection = GetConnection(true);
                if (FConnection == null)
                {
                    return;
                }
                switch (FPropertyType)
                {
                    case TPropertyType.typeIndexName:
                        tn = ((TSQLTable) (object) this.GetComponent(0)).TableName;
                        sn = ((TCustomSQLDataSet)(((TSQLTable) (object) this.GetComponent(0)))).SchemaName;
                        FConnection.GetIndexNames(tn, sn, List);
                        break;
                    
                    case TPropertyType.typeKeyNames:
                        // Key field names need an open table, so the table is activated and
                        // switched back off only if it was inactive before.
                        WasNotActive = !((TSQLTable) (object) this.GetComponent(0)).Active;
                        ((TSQLTable) (object) this.GetComponent(0)).Active = true;
                        ((TCustomSQLDataSet)(((TSQLTable) (object) this.GetComponent(0)))).GetKeyFieldNames(List);
                        if (WasNotActive)
                        {
                            ((TSQLTable) (object) this.GetComponent(0)).Active = false;
                        }
                        break;
                    
                    case TPropertyType.typeTableName:
                        sn = ((TCustomSQLDataSet)(((TSQLTable) (object) this.GetComponent(0)))).SchemaName;
                        FConnection.GetTableNames(List, sn, false);
                        break;
                    
                    case TPropertyType.typeProcedureName:
                        pn = ((TSQLStoredProc) (object) this.GetComponent(0)).PackageName;
                        sn = ((TCustomSQLDataSet)(((TSQLStoredProc) (object) this.GetComponent(0)))).SchemaName;
                        FConnection.GetProcedureNames(pn, sn, List);
                        break;
                    
                    case TPropertyType.typePackageName:
                        FConnection.GetPackageNames(List);
                        break;
                    
                    case TPropertyType.typeSchemaName:
                        FConnection.GetSchemaNames(List);
                        break;
                    
                    // Driver and connection names come from the registry in SqlExpr, not from the
                    // connection.
                    case TPropertyType.typeDriverName:
                        SqlExpr.GetDriverNames(List, true);
                        break;
                    
                    case TPropertyType.typeConnectionName:
                        SqlExpr.GetConnectionNames(List, "", true);
                        break;
                    
                    case TPropertyType.typeCommandText:
                        sn = (((object) this.GetComponent(0)) as TCustomSQLDataSet).SchemaName;
                        // Table command type lists tables of the schema, stored-procedure type
                        // lists procedures with an empty package name, and query type adds
                        // nothing.
                        if (FCommandType == TSQLCommandType.ctTable)
                        {
                            FConnection.GetTableNames(List, sn, false);
                        }
                        else if (FCommandType == TSQLCommandType.ctStoredProc)
                        {
                            FConnection.GetProcedureNames("", sn, List);
                        }
                        break;
                    
                    // Sort fields are edited through the dialog, so no value list is produced.
                    case TPropertyType.typeSortFields:
                        break;
                    
                    default:
                        break;
                }
            }
            finally
            {
                Elrevia.Vcl.Units.Forms.Screen.Cursor = (TCursor) (0);
            }
        }
        
        static TSQLStringProperty()
        {
            RuntimeHelpers.RunClassConstructor(typeof(DbxCtrlsReg).TypeHandle);
        }
        
        public TSQLStringProperty([In] IDesigner ADesigner, int APropCount) : base(ADesigner, APropCount)
        {
        }
    }

    /// <summary>
    /// Editor for CommandText: the value list or the dialog depends on the component's CommandType.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Design.DbxCtrlsReg")]
    public class TSQLEditProperty : TSQLStringProperty
    {
        internal string FTableName;
        /// <summary>
        /// Reads the component's CommandType through RTTI; a component without that property is
        /// treated as a query.
        /// </summary>
        public override void Activate()
        {
            this.FPropertyType = TPropertyType.typeCommandText;
            System.Reflection.MemberInfo PropInfo;
            Component TheObj = ((Component) (object) (this.GetComponent(0)));
            PropInfo = TypInfo.GetPropInfo(TObjectHelper.ClassInfo(Elrevia.Delphi.Units.System.ClassOfObject(TheObj)), "CommandType");
            if (PropInfo != null)
            {
                // The ordinal value is narrowed through byte before being cast to TSQLCommandType.
                this.FCommandType = ((TSQLCommandType) ((byte) (TypInfo.GetOrdProp(TheObj, PropInfo))));
            }
            else
            {
                this.FCommandType = TSQLCommandType.ctQuery;
            }
        }
        
        /// <summary>
        /// Opens the connection and reports true only when one was found and is connected.
        /// </summary>
        public override bool AutoFill()
        {
            this.FConnection = this.GetConnection(true);
            bool Result = ((this.FConnection != null) && this.FConnection.Connected);
            return Result;
        }
        
        /// <summary>
        /// Opens the SQL text dialog for sort fields or query command text; table and procedure
        /// command text fall back to the base edit.
        /// </summary>
        public override void Edit()
        {
            if (this.FPropertyType == TPropertyType.typeSortFields || FCommandType == TSQLCommandType.ctQuery)
            {
                this.EditSQLText();
            }
            else
            {
                base.Edit();
            }
        }
        
        static TSQLEditProperty()
        {
            RuntimeHelpers.RunClassConstructor(typeof(DbxCtrlsReg).TypeHandle);
        }
        
        public TSQLEditProperty([In] IDesigner ADesigner, int APropCount) : base(ADesigner, APropCount)
        {
        }
        
        /// <summary>
        /// Returns a new list of every TSQLConnection owned by the first selected component's owner
        /// and passes that component back through AComponent; the list is empty when there is no
        /// component or owner, and the caller owns it.
        /// </summary>
        private static TList GetOwnerConnections([In] TSQLEditProperty Self, ref Component AComponent)
        {
            TList Result = new TList();
            AComponent = (Component) (object) (Self.GetComponent(0));
            if (AComponent != null)
            {
                Component W = TComponentHelper.get_Owner(AComponent);
                if (W != null)
                {
                    int i = 0;
                    int LastIndex = TComponentHelper.get_ComponentCount(W) - 1;
                    for (i = 0; i <= LastIndex; i++)
                    {
                        if ((TComponentHelper.get_Components(W, i) as TSQLConnection) != null)
                        {
                            Result.Add(TComponentHelper.get_Components(W, i));
                        }
                    }
                }
            }
            return Result;
        }
    }

     
    /// <summary>
    /// Table-name editor; its value list is the tables of the dataset's schema, and AutoFill is
    /// turned off.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Design.DbxCtrlsReg")]
    public class TSQLTableNameProperty : TSQLStringProperty
    {
        public override void Activate()
        {
            this.FPropertyType = TPropertyType.typeTableName;
        }
        
        public override bool AutoFill()
        {
            bool Result = false;
            return Result;
        }
        
        static TSQLTableNameProperty()
        {
            RuntimeHelpers.RunClassConstructor(typeof(DbxCtrlsReg).TypeHandle);
        }
        
        public TSQLTableNameProperty([In] IDesigner ADesigner, int APropCount) : base(ADesigner, APropCount)
        {
        }
    }

    /// <summary>
    /// Index-name editor; GetValueList treats the component as a TSQLTable and lists indexes for
    /// its table and schema.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Design.DbxCtrlsReg")]
    public class TSQLIndexNameProperty : TSQLStringProperty
    {
        public override void Activate()
        {
            this.FPropertyType = TPropertyType.typeIndexName;
        }
        
        static TSQLIndexNameProperty()
        {
            RuntimeHelpers.RunClassConstructor(typeof(DbxCtrlsReg).TypeHandle);
        }
        
        public TSQLIndexNameProperty([In] IDesigner ADesigner, int APropCount) : base(ADesigner, APropCount)
        {
        }
    }

    /// <summary>
    /// Key-column editor; listing temporarily opens the table when it is closed.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Design.DbxCtrlsReg")]
    public class TIdxColNamesProperty : TSQLStringProperty
    {
        public override void Activate()
        {
            this.FPropertyType = TPropertyType.typeKeyNames;
        }
        
        static TIdxColNamesProperty()
        {
            RuntimeHelpers.RunClassConstructor(typeof(DbxCtrlsReg).TypeHandle);
        }
        
        public TIdxColNamesProperty([In] IDesigner ADesigner, int APropCount) : base(ADesigner, APropCount)
        {
        }
    }

    /// <summary>
    /// Driver-name editor on a connection; the list comes from the driver registry.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Design.DbxCtrlsReg")]
    public class TSQLDriversProperty : TSQLStringProperty
    {
        public override void Activate()
        {
            this.FPropertyType = TPropertyType.typeDriverName;
        }
        
        static TSQLDriversProperty()
        {
            RuntimeHelpers.RunClassConstructor(typeof(DbxCtrlsReg).TypeHandle);
        }
        
        public TSQLDriversProperty([In] IDesigner ADesigner, int APropCount) : base(ADesigner, APropCount)
        {
        }
    }

    /// <summary>
    /// Connection-name editor on a connection; the list comes from the registered connection names.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Design.DbxCtrlsReg")]
    public class TSQLConnectionsProperty : TSQLStringProperty
    {
        public override void Activate()
        {
            this.FPropertyType = TPropertyType.typeConnectionName;
        }
        
        static TSQLConnectionsProperty()
        {
            RuntimeHelpers.RunClassConstructor(typeof(DbxCtrlsReg).TypeHandle);
        }
        
        public TSQLConnectionsProperty([In] IDesigner ADesigner, int APropCount) : base(ADesigner, APropCount)
        {
        }
    }

    /// <summary>
    /// Stored-procedure editor; the list is filtered by the component's package and schema, and
    /// AutoFill is turned off.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Design.DbxCtrlsReg")]
    public class TSQLStoredProcNameProperty : TSQLStringProperty
    {
        public override void Activate()
        {
            this.FPropertyType = TPropertyType.typeProcedureName;
        }
        
        public override bool AutoFill()
        {
            bool Result = false;
            return Result;
        }
        
        static TSQLStoredProcNameProperty()
        {
            RuntimeHelpers.RunClassConstructor(typeof(DbxCtrlsReg).TypeHandle);
        }
        
        public TSQLStoredProcNameProperty([In] IDesigner ADesigner, int APropCount) : base(ADesigner, APropCount)
        {
        }
    }

    /// <summary>
    /// Package-name editor listing every package on the connection, with AutoFill turned off.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Design.DbxCtrlsReg")]
    public class TSQLPackageNameProperty : TSQLStringProperty
    {
        public override void Activate()
        {
            this.FPropertyType = TPropertyType.typePackageName;
        }
        
        public override bool AutoFill()
        {
            bool Result = false;
            return Result;
        }
        
        static TSQLPackageNameProperty()
        {
            RuntimeHelpers.RunClassConstructor(typeof(DbxCtrlsReg).TypeHandle);
        }
        
        public TSQLPackageNameProperty([In] IDesigner ADesigner, int APropCount) : base(ADesigner, APropCount)
        {
        }
    }

    /// <summary>
    /// Schema-name editor listing the connection's schemas, with AutoFill turned off.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Design.DbxCtrlsReg")]
    public class TSQLSchemaNameProperty : TSQLStringProperty
    {
        public override void Activate()
        {
            this.FPropertyType = TPropertyType.typeSchemaName;
        }
        
        public override bool AutoFill()
        {
            bool Result = false;
            return Result;
        }
        
        static TSQLSchemaNameProperty()
        {
            RuntimeHelpers.RunClassConstructor(typeof(DbxCtrlsReg).TypeHandle);
        }
        
        public TSQLSchemaNameProperty([In] IDesigner ADesigner, int APropCount) : base(ADesigner, APropCount)
        {
        }
    }
 
    /// <summary>
    /// Editor for a monitor file name that picks the file through an open dialog instead of a list.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Design.DbxCtrlsReg")]
    public class TSQLMonitorFileNameProperty : TStringProperty
    {
        /// <summary>
        /// Starts the dialog at the current value, requires an existing path, and stores the
        /// expanded full file name only when the user confirms; the dialog is freed in the finally
        /// block either way.
        /// </summary>
        public override void Edit()
        {
            TOpenDialog OpenDlg = new TOpenDialog(Elrevia.Vcl.Units.Forms.Application);
            OpenDlg.FileName = this.GetValue();
            OpenDlg.Title = Elrevia.Delphi.Units.System.LoadResString(typeof(DbxCtrlsReg), "Elrevia.Vcl.Design.DbxCtrlsReg:TSQLMonitorFileNameProperty.Edit:SDlgOpenCaption");
            OpenDlg.Filter = Elrevia.Delphi.Units.System.LoadResString(typeof(SqlConst), "Elrevia.Vcl.SqlConst:SDlgFilterTxt");
            OpenDlg.Options |= TOpenOptions.ofPathMustExist;
            try
            {
                if (OpenDlg.Execute())
                {
                    this.SetValue(SysUtils.ExpandFileName(OpenDlg.FileName));
                }
            }
            finally
            {
                ((TCommonDialog)(OpenDlg)).Free();
            }
        }
        
        /// <summary>
        /// Dialog button only, with no value list.
        /// </summary>
        public override TPropertyAttributes GetAttributes()
        {
            TPropertyAttributes Result = TPropertyAttributes.paDialog | TPropertyAttributes.paRevertable;
            return Result;
        }
        
        static TSQLMonitorFileNameProperty()
        {
            RuntimeHelpers.RunClassConstructor(typeof(DbxCtrlsReg).TypeHandle);
        }
        
        public TSQLMonitorFileNameProperty([In] IDesigner ADesigner, int APropCount) : base(ADesigner, APropCount)
        {
        }
    }

    /// <summary>
    /// Sort-field editor; Activate does not read CommandType, and the inherited Edit opens the SQL
    /// dialog because FPropertyType is typeSortFields.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Design.DbxCtrlsReg")]
    public class TSQLSortFieldsNameProperty : TSQLEditProperty
    {
        public override void Activate()
        {
            this.FPropertyType = TPropertyType.typeSortFields;
        }
        
        static TSQLSortFieldsNameProperty()
        {
            RuntimeHelpers.RunClassConstructor(typeof(DbxCtrlsReg).TypeHandle);
        }
        
        public TSQLSortFieldsNameProperty([In] IDesigner ADesigner, int APropCount) : base(ADesigner, APropCount)
        {
        }
    }

    /// <summary>
    /// Parameter collection editor; Edit always ends in the base collection editor, and any
    /// exception thrown while reading the value beforehand is swallowed.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Design.DbxCtrlsReg")]
    public class TParamsProperty : TCollectionProperty
    {
        public override void Edit()
        {
            try
            {
                TParams ThePars = base.GetObjValue() as TParams;
            }
            catch (System.Exception)
            {
            }
            base.Edit();
        }
        
        static TParamsProperty()
        {
            RuntimeHelpers.RunClassConstructor(typeof(DbxCtrlsReg).TypeHandle);
        }
        
        public TParamsProperty([In] IDesigner ADesigner, int APropCount) : base(ADesigner, APropCount)
        {
        }
    }
    
}
