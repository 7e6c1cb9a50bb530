/*
 * Provides design-time support for SQL connection and dataset components: context-menu editors,
 * structure-tree nodes, a master/detail field link editor, selection editors and a collection
 * property editor. Each component editor puts its own verbs after the base editor's verbs.
 * GetVerbCount decides how many verbs show, GetVerb gives the caption for an index, and
 * ExecuteVerb runs it, with all three subtracting the base count to find the local verb. The sprig
 * classes give each component's tree node a name, caption and problem flag, place it under the
 * node of its SQLConnection, and rebind that connection on drag and drop. The static constructor
 * of each class in this namespace first forces the class constructor of DbxCtrlsReg to run.
 */
namespace Elrevia.Vcl.Design
{
	using Elrevia.Delphi;
	using Elrevia.Vcl;
	using Elrevia.Vcl.Units;
	using System;
	using System.CodeDom;
	using System.CodeDom.Compiler;
	using System.ComponentModel;
	using System.Runtime.CompilerServices;
	using ZaldeTix.Common;
	using Elrevia.Vcl.Design.Units;
	
	
	
	[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Design.DbxCtrlsReg")]
	public class TSQLConnectionEditor : TComponentEditor
	{
		
		/// <summary>
		/// Returns 2 when Params holds a non-empty ConnectionString, which gives the refresh and
		/// remove verbs, and 1 otherwise, which gives only the add verb. GetVerbCount calls it only
		/// when Params has at least one entry.
		/// </summary>
		internal int ConnectionStringVerbCount(Elrevia.Vcl.TSQLConnection connection)
		{
			int result;
			if (((string)connection.Params.get_Values("ConnectionString") != null) && ((string)connection.Params.get_Values("ConnectionString") != ""))
			{
				result = 2;
			}
			else
			{
				result = 1;
			}
			return result;
		}
		
		/// <summary>
		/// Uses the same ConnectionString test as ConnectionStringVerbCount, so the caption of
		/// local verb 1 matches the verbs that are counted: a refresh caption when a string is
		/// stored, an add caption when none is.
		/// </summary>
		internal string GetAddConnectionString(Elrevia.Vcl.TSQLConnection connection)
		{
			string result;
			if (((string)connection.Params.get_Values("ConnectionString") != null) && ((string)connection.Params.get_Values("ConnectionString") != ""))
			{
				result = (Elrevia.Vcl.Units.SqlConst.SRefreshConnectionString);
			}
			else
			{
				result = (Elrevia.Vcl.Units.SqlConst.SAddConnectionString);
			}
			return result;
		}
		
		/// <summary>
		/// Does nothing unless DriverName is set. Otherwise it joins every entry of Params into one
		/// comma-separated text, removes all double-quote characters, and stores the result as the
		/// ConnectionString entry. Example: Params DriverName=X and HostName=h give a
		/// ConnectionString of DriverName=X,HostName=h.
		/// </summary>
		internal void AddConnectionString(Elrevia.Vcl.TSQLConnection connection)
		{
			if (((string)connection.Params.get_Values("DriverName") != null) && ((string)connection.Params.get_Values("DriverName") != ""))
			{
				string str_1;
				str_1 = "ConnectionString";
				connection.Params.set_Values(str_1, Elrevia.Vcl.Units.SysUtils.StringReplace(connection.Params.CommaText, "\"", "", (Elrevia.Vcl.TReplaceFlags.rfReplaceAll)));
			}
		}
		
		/// <summary>
		/// Sets the ConnectionString value to the empty string, which makes
		/// ConnectionStringVerbCount and GetAddConnectionString treat it as absent from then on.
		/// </summary>
		internal void DeleteConnectionString(Elrevia.Vcl.TSQLConnection connection)
		{
			string str;
			
			str = "ConnectionString";
			connection.Params.set_Values(str, "");
		}
		
		/// <summary>
		/// Indices below the base count go to the base editor. Higher indices are turned into a
		/// local offset: 0 opens the connection dialog, 1 adds or refreshes the connection string,
		/// and 2 removes it. Example: with 2 base verbs, Index 3 gives offset 1 and runs
		/// AddConnectionString. Offsets above 2 do nothing.
		/// </summary>
		public override void ExecuteVerb(int Index)
		{
			int cn = base.GetVerbCount();
			if (Index < cn)
			{
				base.ExecuteVerb(Index);
			}
			else {
				switch (Index - cn)
				{
					case 0:
						
						// The designer is marked modified only when EditConnection returns true.
						if (Elrevia.Vcl.Design.Units.DBConnEd.EditConnection(Component as Elrevia.Vcl.TSQLConnection)) {
							((IDesigner60)(this.Designer)).Modified();
						}
						break;
					
					case 1:
						
						this.AddConnectionString(Component as Elrevia.Vcl.TSQLConnection);
						break;
					
					case 2:
						this.DeleteConnectionString(Component as Elrevia.Vcl.TSQLConnection);
						break;
				}
			}
		}
		
		/// <summary>
		/// Uses the same offset mapping as ExecuteVerb, so captions stay in step with actions. Any
		/// offset above 2 returns null.
		/// </summary>
		public override string GetVerb(int Index)
		{
			string result;
			int cn;
			cn = base.GetVerbCount();
			if (Index < cn)
			{
				result = base.GetVerb(Index);
			}
			else {
				switch (Index - cn)
				{
					case 0:
						result = (Elrevia.Vcl.Units.SqlConst.SConnectionEditor);
						break;
					
					case 1:
						result = (GetAddConnectionString(Component as Elrevia.Vcl.TSQLConnection));
						break;
					
					case 2:
						result = (Elrevia.Vcl.Units.SqlConst.SRemoveConnectionString);
						break;
					
					default:
						result = null;
						break;
				}
			}
			return result;
		}
		
		/// <summary>
		/// Adds one to the base count for the connection editor verb. The connection-string verbs
		/// are added only when Params has entries. Example: with a base count of 0 and a
		/// ConnectionString set, the result is 0+1+2=3, for offsets 0 to 2. With empty Params the
		/// result is 1.
		/// </summary>
		public override int GetVerbCount()
		{
			int result;
			
			result = base.GetVerbCount() + 1;
			if (((TSQLConnection)(this.Component)).Params.Count > 0)
			{
				result += ConnectionStringVerbCount(this.Component as Elrevia.Vcl.TSQLConnection);
			}
			return result;
		}

		/// <summary>
		/// Forces the DbxCtrlsReg class constructor to run before this editor is first used. The
		/// other classes in this namespace repeat this pattern.
		/// </summary>
		static TSQLConnectionEditor()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.DbxCtrlsReg).TypeHandle);
		}
		
		public TSQLConnectionEditor(System.ComponentModel.Component AComponent, IDesigner ADesigner) : base(AComponent, ADesigner)
		{
		}

	}
	
	[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Design.DbxCtrlsReg")]
	public class TSqlDataSetEditor : TDataSetEditor
	{
		
		/// <summary>
		/// The test Index &lt;= base count - 1 is the same as Index &lt; base count. Only local
		/// offset 0 acts: it runs the dataset's SQL through ExecSQL(false). Other offsets are
		/// ignored.
		/// </summary>
		public override void ExecuteVerb(int Index)
		{
			if (Index <= (base.GetVerbCount() - 1))
			{
				base.ExecuteVerb(Index);
			}
			else {
				Index = (Index - base.GetVerbCount());
				if (Index == 0)
				{
					((TSQLDataSet)(this.Component)).ExecSQL(false);
				}
			}
		}
		
		/// <summary>
		/// Local offset 0 is captioned with SCommandExecute. Any other local offset returns null.
		/// </summary>
		public override string GetVerb(int Index)
		{
			string result;
			if (Index <= (base.GetVerbCount() - 1))
			{
				result = base.GetVerb(Index);
			}
			else {
				Index = (Index - base.GetVerbCount());
				if (Index == 0)
				{
					result = Elrevia.Vcl.Design.Units.DsnDBCst.SCommandExecute;
				}
				else {
					result = null;
				}
			}
			return result;
		}
		
		/// <summary>
		/// The execute verb is offered only when CommandText sorts ordinally after a single space.
		/// Null, empty and a lone space all fail, as does text whose first character is below
		/// space, such as a tab. Text like "select" or " x" passes.
		/// </summary>
		public override int GetVerbCount()
		{
			int result;
			result = base.GetVerbCount();
			if (string.CompareOrdinal(((TSQLDataSet)(this.Component)).CommandText, " ") > 0)
			{
				result++;
			}
			return result;
		}

		static TSqlDataSetEditor()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.DbxCtrlsReg).TypeHandle);
		}
		
		public TSqlDataSetEditor(System.ComponentModel.Component AComponent, IDesigner ADesigner) : base(AComponent, ADesigner)
		{
		}

	}
	
	[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Design.DbxCtrlsReg")]
	public class TSqlStoredProcEditor : TDataSetEditor
	{
		
		/// <summary>
		/// Follows the same pattern as TSqlDataSetEditor, but local offset 0 runs the stored
		/// procedure through ExecProc.
		/// </summary>
		public override void ExecuteVerb(int Index)
		{
			if (Index <= (base.GetVerbCount() - 1))
			{
				base.ExecuteVerb(Index);
			}
			else {
				Index = (Index - base.GetVerbCount());
				if (Index == 0)
				{
					((TSQLStoredProc)(this.Component)).ExecProc();
				}
			}
		}
		
		/// <summary>
		/// Local offset 0 is captioned with SCommandExecute. Higher local offsets return null.
		/// </summary>
		public override string GetVerb(int Index)
		{
			string result;
			if (Index <= (base.GetVerbCount() - 1))
			{
				result = base.GetVerb(Index);
			}
			else {
				Index = (Index - base.GetVerbCount());
				if (Index == 0)
				{
					result = Elrevia.Vcl.Design.Units.DsnDBCst.SCommandExecute;
				}
				else {
					result = null;
				}
			}
			return result;
		}
		
		/// <summary>
		/// The ordinal comparison against a single space hides the execute verb when StoredProcName
		/// is null, empty, a single space, or starts with a character below space.
		/// </summary>
		public override int GetVerbCount()
		{
			int result;
			
			result = base.GetVerbCount();
			if (string.CompareOrdinal(((TSQLStoredProc)(this.Component)).StoredProcName, " ") > 0)
			{
				result++;
			}
			return result;
		}

		static TSqlStoredProcEditor()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.DbxCtrlsReg).TypeHandle);
		}
		
		public TSqlStoredProcEditor(System.ComponentModel.Component AComponent, IDesigner ADesigner) : base(AComponent, ADesigner)
		{
		}

	}
	
	[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Design.DbxCtrlsReg")]
	public class TSqlQueryEditor : TDataSetEditor
	{
		
		/// <summary>
		/// Local offset 0 runs the query's SQL through ExecSQL(false). Other offsets past the base
		/// verbs do nothing.
		/// </summary>
		public override void ExecuteVerb(int Index)
		{
			if (Index <= (base.GetVerbCount() - 1))
			{
				base.ExecuteVerb(Index);
			}
			else {
				Index = (Index - base.GetVerbCount());
				if (Index == 0)
				{
					((TSQLQuery)(this.Component)).ExecSQL(false);
				}
			}
		}
		
		/// <summary>
		/// Provides the caption for the single extra verb. Offsets past it return null.
		/// </summary>
		public override string GetVerb(int Index)
		{
			string result;
			if (Index <= (base.GetVerbCount() - 1))
			{
				result = base.GetVerb(Index);
			}
			else {
				Index = (Index - base.GetVerbCount());
				if (Index == 0)
				{
					result = Elrevia.Vcl.Design.Units.DsnDBCst.SCommandExecute;
				}
				else {
					result = null;
				}
			}
			return result;
		}
		
		/// <summary>
		/// Offers the execute verb only when SQL has lines and its comma text still has characters
		/// after every comma is removed, so that a list whose joined text is made only of
		/// separators does not count.
		/// </summary>
		public override int GetVerbCount()
		{
			int result;
			result = base.GetVerbCount();
			if ((((TSQLQuery)(this.Component)).SQL.Count > 0) && !string.IsNullOrEmpty(Elrevia.Vcl.Units.SysUtils.StringReplace(((TSQLQuery)(this.Component)).SQL.CommaText, ",", "", default(Elrevia.Vcl.TReplaceFlags))))
			{
				result++;
			}
			return result;
		}

		static TSqlQueryEditor()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.DbxCtrlsReg).TypeHandle);
		}
		
		public TSqlQueryEditor(System.ComponentModel.Component AComponent, IDesigner ADesigner) : base(AComponent, ADesigner)
		{
		}

	}
	
	[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Design.DbxCtrlsReg")]
	public class TSQLConnectionSprig : TComponentSprig
	{
		
		/// <summary>
		/// The tree node is named by the connection's ConnectionName and not by the component name.
		/// </summary>
		public override string Name()
		{
			string result;
			result = ((TSQLConnection)(this.Item)).ConnectionName;
			return result;
		}
		
		/// <summary>
		/// Flags a problem when either ConnectionName or DriverName is null or empty. Both must be
		/// set for the node to be clean.
		/// </summary>
		public override bool AnyProblems()
		{
			bool result;
			if ((((string)((TSQLConnection)(this.Item)).ConnectionName != null) && ((string)((TSQLConnection)(this.Item)).ConnectionName != "")) && (((string)((TSQLConnection)(this.Item)).DriverName != null) && ((string)((TSQLConnection)(this.Item)).DriverName != "")))
			{
				result = false;
			}
			else {
				result = true;
			}
			return result;
		}
		
		/// <summary>
		/// The caption pairs the driver name with the node's unique name.
		/// </summary>
		public override string Caption()
		{
			string result;
			result = this.CaptionFor(((TSQLConnection)(this.Item)).DriverName, this.UniqueName(), "");
			return result;
		}

		static TSQLConnectionSprig()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.DbxCtrlsReg).TypeHandle);
		}
		
		public TSQLConnectionSprig(System.MarshalByRefObject AItem) : base(AItem)
		{
		}
		
		public TSQLConnectionSprig(System.MarshalByRefObject AItem, Elrevia.Vcl.Design.TSprig AOwner) : base(AItem, AOwner)
		{
		}
		
		public TSQLConnectionSprig()
		{
		}

	}
	
	[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Design.DbxCtrlsReg")]
	public class TSQLImpliedConnectionSprig : TTransientSprig
	{
		
		/// <summary>
		/// Holds the connection name this transient node stands for. An empty or null value is
		/// reported as a problem and is also passed to CaptionFor and
		/// SprigSQLImpliedConnectionName.
		/// </summary>
		internal string FConnectionName;
		
		public override bool AnyProblems()
		{
			bool result;
			result = (this.FConnectionName == null) || (this.FConnectionName == "");
			return result;
		}
		
		/// <summary>
		/// The unique name is derived from FConnectionName through DbxCtrlsReg, so implied nodes
		/// with the same connection name get the same unique name.
		/// </summary>
		public override string UniqueName()
		{
			string result;
			result = Elrevia.Vcl.Design.Units.DbxCtrlsReg.SprigSQLImpliedConnectionName(FConnectionName);
			return result;
		}
		
		public override string Caption()
		{
			string result;
			result = this.CaptionFor(FConnectionName, "Implied Sql Connection", "");
			return result;
		}
		
		/// <summary>
		/// Reports TSQLConnection as the item class of this node even though it has no component
		/// behind it.
		/// </summary>
		public override Elrevia.Delphi.TClass ItemClass()
		{
			Elrevia.Delphi.TClass result;
			result = Elrevia.Vcl.TSQLConnection.TSQLConnectionClass;
			return result;
		}

		static TSQLImpliedConnectionSprig()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.DbxCtrlsReg).TypeHandle);
		}
		
		public TSQLImpliedConnectionSprig(System.MarshalByRefObject AItem) : base(AItem)
		{
		}
		
		public TSQLImpliedConnectionSprig()
		{
		}

	}
	
	[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Design.DbxCtrlsReg")]
	public class TSqlDataSetSprig : TDatasetSprig
	{
		
		/// <summary>
		/// Flags a problem unless the dataset has both an SQLConnection and a non-empty
		/// CommandText.
		/// </summary>
		public override bool AnyProblems()
		{
			bool result;
			if (((TCustomSQLDataSet)(this.Item)).SQLConnection != null && (((string)((TCustomSQLDataSet)(this.Item)).CommandText != null) && ((string)((TCustomSQLDataSet)(this.Item)).CommandText != ""))) {
				result = false;
			}
			else {
				result = true;
			}
			return result;
		}
		
		/// <summary>
		/// Builds the caption from a command-type label and the unique name.
		/// </summary>
		public override string Caption()
		{
			string result;
			TSQLDataSet sd;
			sd = Item as TSQLDataSet;
			// cSqlCommandTypes is indexed by the CommandType ordinal, so the array starts
			// at the command type whose ordinal is 0. The `as` cast gives null for a
			// TCustomSQLDataSet item that is not a TSQLDataSet.
			result = this.CaptionFor(Elrevia.Vcl.Design.Units.DbxCtrlsReg.cSqlCommandTypes[(int)(sd.CommandType)], this.UniqueName(), "");
			return result;
		}
		
		/// <summary>
		/// Places the node under the node of its SQLConnection, found through SeekParent, when a
		/// connection is set. Without a connection the base placement is used.
		/// </summary>
		public override void FigureParent()
		{
			TCustomSQLDataSet dataset;
			dataset = this.Item as TCustomSQLDataSet;
			if(dataset.SQLConnection != null) {
				this.SeekParent(dataset.SQLConnection, true).Add(this);
			} else {
				base.FigureParent();
			}
		}
		
		/// <summary>
		/// Dropping onto a connection node returns true and rebinds SQLConnection only when that
		/// connection differs from the current one. Dropping onto the current connection returns
		/// false and changes nothing. Any other target, including an implied connection node (which
		/// is a TTransientSprig and not a TSQLConnectionSprig), is passed to the base class.
		/// </summary>
		public override bool DragDropTo(Elrevia.Vcl.Design.TSprig AItem)
		{
			TCustomSQLDataSet dataset;
			bool result;
			dataset = this.Item as TCustomSQLDataSet;
			if (AItem is TSQLConnectionSprig)
			{
				result = ((System.MarshalByRefObject)dataset.SQLConnection != (System.MarshalByRefObject)AItem.Item);
				if (result)
				{
					dataset.SQLConnection = AItem.Item as Elrevia.Vcl.TSQLConnection;
				}
			}
			else {
				result = base.DragDropTo(AItem);
			}
			return result;
		}

		/// <summary>
		/// Accepts a drag over a connection node whose ConnectionName is non-empty, or over any
		/// implied connection node. Every other target is refused here without asking the base
		/// class.
		/// </summary>
		public override bool DragOverTo(TSprig AItem)
		{
			bool result;
			if ((((AItem is TSQLConnectionSprig) && ((string)(AItem.Item as Elrevia.Vcl.TSQLConnection).ConnectionName != null && (string)(AItem.Item as Elrevia.Vcl.TSQLConnection).ConnectionName != "")) || (AItem is TSQLImpliedConnectionSprig))) {
				result = true;
			}
			else {
				result = false;
			}
			return result;
		}

		static TSqlDataSetSprig()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.DbxCtrlsReg).TypeHandle);
		}
		
		public TSqlDataSetSprig(System.MarshalByRefObject AItem) : base(AItem)
		{
		}
		
		public TSqlDataSetSprig(System.MarshalByRefObject AItem, Elrevia.Vcl.Design.TSprig AOwner) : base(AItem, AOwner)
		{
		}
		
		public TSqlDataSetSprig()
		{
		}

	}
	
	[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Design.DbxCtrlsReg")]
	public class TSQLTableSprig : TSqlDataSetSprig
	{
		
		/// <summary>
		/// Tables need both an SQLConnection and a non-empty TableName. CommandText is not checked.
		/// </summary>
		public override bool AnyProblems()
		{
			bool result;
			if (((TSQLTable)(this.Item)).SQLConnection != null && (((string)((TSQLTable)(this.Item)).TableName != null) && ((string)((TSQLTable)(this.Item)).TableName != ""))) {
				result = false;
			}
			else {
				result = true;
			}
			return result;
		}
		
		/// <summary>
		/// The table name takes the place of the command-type label used by the base dataset
		/// caption.
		/// </summary>
		public override string Caption()
		{
			string result;
			result = this.CaptionFor(((TSQLTable)(this.Item)).TableName, this.UniqueName(), "");
			return result;
		}

		static TSQLTableSprig()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.DbxCtrlsReg).TypeHandle);
		}
		
		public TSQLTableSprig(System.MarshalByRefObject AItem) : base(AItem)
		{
		}
		
		public TSQLTableSprig(System.MarshalByRefObject AItem, Elrevia.Vcl.Design.TSprig AOwner) : base(AItem, AOwner)
		{
		}
		
		public TSQLTableSprig()
		{
		}

	}
	
	[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Design.DbxCtrlsReg")]
	public class TSQLStoredProcSprig : TSqlDataSetSprig
	{
		
		/// <summary>
		/// Requires an SQLConnection and a non-empty StoredProcName for the node to be free of
		/// problems.
		/// </summary>
		public override bool AnyProblems()
		{
			bool result;
			if ((((TSQLStoredProc)(this.Item)).SQLConnection != null) && (((string)((TSQLStoredProc)(this.Item)).StoredProcName != null) && ((string)((TSQLStoredProc)(this.Item)).StoredProcName != ""))) {
				result = false;
			}
			else
			{
				result = true;
			}
			return result;
		}
		
		/// <summary>
		/// The caption shows the procedure name followed by the unique name.
		/// </summary>
		public override string Caption()
		{
			string result;
			result = this.CaptionFor(((TSQLStoredProc)(this.Item)).StoredProcName, this.UniqueName(), "");
			return result;
		}

		static TSQLStoredProcSprig()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.DbxCtrlsReg).TypeHandle);
		}
		
		public TSQLStoredProcSprig(System.MarshalByRefObject AItem) : base(AItem)
		{
		}
		
		public TSQLStoredProcSprig(System.MarshalByRefObject AItem, Elrevia.Vcl.Design.TSprig AOwner) : base(AItem, AOwner)
		{
		}
		
		public TSQLStoredProcSprig()
		{
		}

	}
	
	[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Design.DbxCtrlsReg")]
	public class TSQLQuerySprig : TSqlDataSetSprig
	{
		
		/// <summary>
		/// Checks the joined SQL.Text instead of CommandText, so a query with an empty SQL list or
		/// no connection is flagged.
		/// </summary>
		public override bool AnyProblems()
		{
			bool result;
			if ((((TSQLQuery)(this.Item)).SQLConnection != null) && (((string)((TSQLQuery)(this.Item)).SQL.Text != null) && ((string)((TSQLQuery)(this.Item)).SQL.Text != "")))
			{
				result = false;
			}
			else {
				result = true;
			}
			return result;
		}
		
		/// <summary>
		/// Always uses the first entry of cSqlCommandTypes, whatever the query's CommandType is.
		/// </summary>
		public override string Caption()
		{
			string result;
			result = this.CaptionFor(Elrevia.Vcl.Design.Units.DbxCtrlsReg.cSqlCommandTypes[0], this.UniqueName(), "");
			return result;
		}

		static TSQLQuerySprig()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.DbxCtrlsReg).TypeHandle);
		}
		
		public TSQLQuerySprig(System.MarshalByRefObject AItem) : base(AItem)
		{
		}
		
		public TSQLQuerySprig(System.MarshalByRefObject AItem, Elrevia.Vcl.Design.TSprig AOwner) : base(AItem, AOwner)
		{
		}
		
		public TSQLQuerySprig()
		{
		}

	}
	
	// TSQLMonitorSprig Sprig class
	[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Design.DbxCtrlsReg")]
	public class TSQLMonitorSprig : TComponentSprig
	{
		
		/// <summary>
		/// The node is named by the monitor's component Name.
		/// </summary>
		public override string Name()
		{
			string result;
			result = ((TSQLMonitor)(this.Item)).Name;
			return result;
		}
		
		/// <summary>
		/// The only problem for a monitor is having no SQLConnection.
		/// </summary>
		public override bool AnyProblems()
		{
			bool result;
			result = ((TSQLMonitor)(this.Item)).SQLConnection == null;
			return result;
		}
		
		public override string Caption()
		{
			string result;
			result = this.CaptionFor("SQLMonitor", UniqueName(), "");
			return result;
		}
		
		/// <summary>
		/// Like the dataset sprig, the monitor node is placed under its connection's node when one
		/// is set, and falls back to the base placement otherwise.
		/// </summary>
		public override void FigureParent()
		{
			TSQLMonitor monitor;
			monitor = this.Item as TSQLMonitor;
			if(monitor.SQLConnection != null) {
				this.SeekParent(monitor.SQLConnection, true).Add(this);
			} else {
				base.FigureParent();
			}
		}

		/// <summary>
		/// Rebinds the monitor to a dropped-on connection node only when it differs from the
		/// current connection, and returns false when it is the same. Other targets go to the base
		/// class.
		/// </summary>
		public override bool DragDropTo(Elrevia.Vcl.Design.TSprig AItem)
		{
			TSQLMonitor monitor;
			bool result;
			monitor = this.Item as TSQLMonitor;
			if (AItem is TSQLConnectionSprig)
			{
				result = (System.MarshalByRefObject)monitor.SQLConnection != (System.MarshalByRefObject)AItem.Item;
				if (result) {
					monitor.SQLConnection = AItem.Item as Elrevia.Vcl.TSQLConnection;
				}
			}
			else {
				result = base.DragDropTo(AItem);
			}
			return result;
		}
		
		/// <summary>
		/// Uses the same acceptance rule as TSqlDataSetSprig.DragOverTo: a named connection node,
		/// or any implied connection node.
		/// </summary>
		public override bool DragOverTo(TSprig AItem)
		{
			bool result;
			if ((((AItem is TSQLConnectionSprig) && ((string)(AItem.Item as Elrevia.Vcl.TSQLConnection).ConnectionName != null && (string)(AItem.Item as Elrevia.Vcl.TSQLConnection).ConnectionName != "")) || (AItem is TSQLImpliedConnectionSprig))) {
				result = true;
			}
			else {
				result = false;
			}
			return result;
		}

		static TSQLMonitorSprig()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.DbxCtrlsReg).TypeHandle);
		}
		
		public TSQLMonitorSprig(System.MarshalByRefObject AItem) : base(AItem)
		{
		}
		
		public TSQLMonitorSprig(System.MarshalByRefObject AItem, Elrevia.Vcl.Design.TSprig AOwner) : base(AItem, AOwner)
		{
		}
		
		public TSQLMonitorSprig()
		{
		}

	}
	
	[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Design.DbxCtrlsReg")]
	public class TSQLTableFieldLinkProperty : TFieldLinkProperty
	{
		
		/// <summary>
		/// The table being edited. Edit assigns it, and every getter and setter below reads or
		/// writes through it, so they depend on Edit having run first.
		/// </summary>
		internal TSQLTable FTable;
		
		/// <summary>
		/// Adds the Fields string of each index definition to List, in index order. When IndexDefs
		/// is empty, cn is -1 and the loop body never runs.
		/// </summary>
		protected internal override void GetFieldNamesForIndex(Elrevia.Vcl.TStrings List)
		{
			int i;
			int cn = ((TSQLTable)(FTable)).IndexDefs.Count - 1;
			i = 0;
			if (cn >= i)
			{
				do {
					List.Add(((TSQLTable)(FTable)).IndexDefs.get_Items(i).Fields);
					i++;
				} while (i != (cn + 1));
			}
		}
		
		/// <summary>
		/// A table counts as index based when its provider reports that it is not SQL based.
		/// </summary>
		protected internal override bool GetIndexBased()
		{
			bool result;
			result = !((IProviderSupport)(this.FTable)).PSIsSQLBased();
			return result;
		}
		
		protected internal override TIndexDefs GetIndexDefs()
		{
			TIndexDefs result;
			
			result = ((TSQLTable)(FTable)).IndexDefs;
			return result;
		}
		
		protected internal override string GetIndexFieldNames()
		{
			string result;
			
			result = FTable.IndexFieldNames;
			return result;
		}
		
		protected internal override string GetIndexName()
		{
			string result;
			
			result = FTable.IndexName;
			return result;
		}
		
		protected internal override string GetMasterFields()
		{
			string result;
			
			result = FTable.MasterFields;
			return result;
		}
		
		protected internal override void SetIndexFieldNames(string Value)
		{
			FTable.IndexFieldNames = Value;
		}
		
		protected internal override void SetIndexName(string Value)
		{
			FTable.IndexName = Value;
		}
		
		protected internal override void SetMasterFields(string Value)
		{
			FTable.MasterFields = Value;
		}
		
		/// <summary>
		/// The five properties below are hidden from the property inspector and only forward to the
		/// protected getters and setters, which act on FTable.
		/// </summary>
		[Browsable(false)]
		public bool IndexBased
		{
			get
			{
				bool result;
				result = GetIndexBased();
				return result;
			}
		}
		
		[Browsable(false)]
		public TIndexDefs IndexDefs
		{
			get
			{
				TIndexDefs result;
				result = GetIndexDefs();
				return result;
			}
		}
		
		[Browsable(false)]
		public string IndexFieldNames
		{
			get
			{
				string result;
				result = GetIndexFieldNames();
				return result;
			}
			set
			{
				SetIndexFieldNames(value);
			}
		}
		
		[Browsable(false)]
		public string IndexName
		{
			get
			{
				string result;
				result = GetIndexName();
				return result;
			}
			set
			{
				SetIndexName(value);
			}
		}
		
		[Browsable(false)]
		public string MasterFields
		{
			get
			{
				string result;
				result = GetMasterFields();
				return result;
			}
			set
			{
				SetMasterFields(value);
			}
		}

		/// <summary>
		/// Gets the table from the DataSet, then opens whatever is needed for base.Edit: the master
		/// source's dataset if it was closed, and the table itself if it was closed. The finally
		/// block closes only what was opened here, so state is restored even if the edit fails.
		/// Example: with the table closed and the master open, the table is opened and then closed
		/// again, and the master stays open.
		/// </summary>
		public override void Edit()
		{
			bool active;
			bool masterSourceActive;
			active = false;
			masterSourceActive = false;
			FTable = (TSQLTable)((TFieldLinkProperty)(this)).DataSet;
			
			// Without a connection the table cannot be opened, so SMissingConnection is reported
			// through DatabaseError before anything is opened.
			if(FTable.SQLConnection == null)
				Elrevia.Vcl.Units.Db.DatabaseError(Elrevia.Vcl.Units.SqlConst.SMissingConnection, null);
				
				try
				{
					if(FTable.MasterSource != null && FTable.MasterSource.DataSet != null) {
						masterSourceActive = FTable.MasterSource.DataSet.Active;
						if(!masterSourceActive) {
							FTable.MasterSource.DataSet.Open();
						}
					}
					
					// Here active means the table was closed and is being opened by this method.
					// It is not the table's current state.
					active = !FTable.Active;
					if(active)
						FTable.Open();
					
					base.Edit();
				}
				finally
				{
					if(active)
						FTable.Close();
						if(FTable.MasterSource != null && FTable.MasterSource.DataSet != null && !masterSourceActive)
						{
							FTable.MasterSource.DataSet.Close();
						}
				}
		}

		static TSQLTableFieldLinkProperty()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.DbxCtrlsReg).TypeHandle);
		}
		
		public TSQLTableFieldLinkProperty(IDesigner ADesigner, int APropCount) : base(ADesigner, APropCount)
		{
		}

	}
	
	[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Design.DbxCtrlsReg")]
	public class TCustomSQLDataSetSelectionEditor : TSelectionEditor
	{
		
		/// <summary>
		/// Passes the unit name FMTBcd to Proc whenever the designer asks which units the selected
		/// SQL datasets need.
		/// </summary>
		public override void RequiresUnits(Elrevia.Vcl.TGetStrProc Proc)
		{
			Proc("FMTBcd");
		}

		static TCustomSQLDataSetSelectionEditor()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.DbxCtrlsReg).TypeHandle);
		}
		
		public TCustomSQLDataSetSelectionEditor(IDesigner ADesigner) : base(ADesigner)
		{
		}

	}
	
	[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Design.DbxCtrlsReg")]
	public class TSQLConnectionSelectionEditor : TSelectionEditor
	{
		
		/// <summary>
		/// Reports no extra units for selected connections.
		/// </summary>
		public override void RequiresUnits(Elrevia.Vcl.TGetStrProc Proc)
		{
		}
		
		static TSQLConnectionSelectionEditor()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.DbxCtrlsReg).TypeHandle);
		}
		
		public TSQLConnectionSelectionEditor(IDesigner ADesigner) : base(ADesigner)
		{
		}

	}
	
	internal class TSQLCollectionProperty : TCollectionProperty
	{
		
		/// <summary>
		/// Allows adding and deleting collection items and no other TColOptions flags.
		/// </summary>
		public override TColOptions GetColOptions()
		{
			TColOptions result;
			result = (TColOptions.coAdd | TColOptions.coDelete);
			return result;
		}
		
		static TSQLCollectionProperty()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.DbxCtrlsReg).TypeHandle);
		}
		
		public TSQLCollectionProperty(IDesigner ADesigner, int APropCount) : base(ADesigner, APropCount)
		{
		}

	}
}

namespace Elrevia.Vcl.Units
{
	using System.Runtime.CompilerServices;
	
	/// <summary>
	/// Runs the class constructors of the System and Types units before InitializeUnit, which has
	/// an empty body.
	/// </summary>
	internal sealed class Windows
	{
		
		static Windows()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Types).TypeHandle);
			InitializeUnit();
		}
		
		internal static void InitializeUnit()
		{
		}
	}
}
