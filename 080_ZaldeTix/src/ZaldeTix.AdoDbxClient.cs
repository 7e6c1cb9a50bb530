/*
 * Adapts an ADO.NET DbCommand onto a DBX connection. TAdoDbxCommand keeps its ADO-side state
 * (text, type, parameters) and builds a TDBXProxyCommand from it lazily in InitDbxCommand. It then
 * wraps that proxy in a TDBXProxyExecutableCommand for each execute, prepare or timeout call, and
 * releases the wrapper in a finally block. TDBXProxyCommand holds a command type and text until a
 * real TDBXCommand is attached through ResetCommand. TDBXProxyParameterList stores the proxy
 * parameters by ordinal. When FNeedDbxValueTypes is set, column value types are cached in
 * TAdoDbxProviderFactory under the command text joined to the connection string, and
 * SetDbxValueTypes reads them back by the same key.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;

namespace ZaldeTix
{
  [ToolboxBitmap(typeof(TAdoDbxCommand))]
  [TUnitName("ZaldeTix.AdoDbxClientProvider")]
  public partial class TAdoDbxCommand : DbCommand, System.ICloneable
  {
    /// <summary>
    /// Proxy command built on first use by InitDbxCommand; set back to null whenever the connection
    /// changes through DbConnection, on Dispose, and in clones.
    /// </summary>
    internal TDBXProxyCommand FDbxCommand;
    /// <summary>
    /// ADO-side text; a leading "Dbx.MetaData" marks a metadata request and is stripped before it
    /// reaches the proxy.
    /// </summary>
    internal string FCommandText;
    internal CommandType FCommandType;
    internal TAdoDbxConnection FDbConnection;
    /// <summary>
    /// Created lazily by the DbParameterCollection getter, so it may exist before FDbxCommand and
    /// start with a null proxy list.
    /// </summary>
    internal TAdoDbxParameterCollection FParameterCollection;
    internal DbTransaction FDbTransaction;
    internal bool FDesignTimeVisible;
    internal UpdateRowSource FUpdatedRowSource;
    /// <summary>
    /// When true, ExecuteDbDataReader records the reader's column value types in the provider
    /// factory cache.
    /// </summary>
    internal bool FNeedDbxValueTypes;
    /// <summary>
    /// Filled by SetDbxValueTypes from the factory cache and searched by FindValueType.
    /// </summary>
    internal TDBXValueType[] FDBXValueTypes;
    /// <summary>
    /// Set once parameter types have been resolved by a prepare; cleared by RefreshCommandText
    /// whenever the proxy text changes.
    /// </summary>
    internal bool FPrepared;
    internal TDBXContext FDBXContext;

    /// <summary>
    /// Builds or refreshes the proxy command and returns a new executable wrapper that callers must
    /// hand to ReleaseExecutableCommand. It opens the connection if needed, attaches the ADO
    /// parameters once, maps the command type and syncs the text. On the first call after a text
    /// change it also resolves parameter types by preparing a separate command.
    /// </summary>
    internal TDBXProxyExecutableCommand InitDbxCommand()
    {
      TDBXProxyExecutableCommand ret;
      string strCommandTypeValue = null;
      // Opens lazily, so executing or preparing on a closed connection opens it rather than
      // failing here.
      if (FDbConnection.DbxConnection == null)
      {
        FDbConnection.Open();
      }

      if (FDbxCommand == null)
      {
        // Only on the first call (or after the proxy was freed) are ADO parameters linked; later
        // calls reuse the same proxy and its parameter list.
        FDbxCommand = new TDBXProxyCommand();
        if (FParameterCollection != null)
        {
          for (int i = 0; i < FParameterCollection.Count; i++)
          {
            // A parameter created while no proxy command existed may lack its DBX counterpart, so
            // one is made here before it is added.
            if ((FParameterCollection[i] as TAdoDbxParameter).FDBXParameter == null)
            {
              (FParameterCollection[i] as TAdoDbxParameter).FDBXParameter = FDbxCommand.CreateParameter();
            }

            FDbxCommand.Parameters.AddParameter((FParameterCollection[i] as TAdoDbxParameter).FDBXParameter);
          }

          // Points the ADO collection at the proxy list so later SetPendingValues and
          // SetPendingParameterValues calls work on the same parameters.
          FParameterCollection.FDBXParameters = FDbxCommand.Parameters;
        }
      }

      // A metadata prefix in the text wins over FCommandType; otherwise StoredProcedure maps to
      // "Dbx.StoredProcedure" and every other CommandType value maps to "Dbx.SQL".
      if (!string.IsNullOrEmpty(FCommandText) && FCommandText.StartsWith("Dbx.MetaData"))
      {
        if (string.CompareOrdinal(strCommandTypeValue, "Dbx.MetaData") != 0)
        {
          FDbxCommand.CommandType = "Dbx.MetaData";
        }
      }
      else
      {
        strCommandTypeValue = FDbxCommand.CommandType;
        if (FCommandType == CommandType.StoredProcedure)
        {
          // The type is written only when it differs, so repeated calls leave an attached
          // TDBXCommand untouched.
          if (string.CompareOrdinal(strCommandTypeValue, "Dbx.StoredProcedure") != 0)
          {
            FDbxCommand.CommandType = "Dbx.StoredProcedure";
          }
        }
        else
        {
          if (string.CompareOrdinal(strCommandTypeValue, "Dbx.SQL") != 0)
          {
            FDbxCommand.CommandType = "Dbx.SQL";
          }
        }
      }
      // Must run before the FPrepared test below: a changed text clears FPrepared here, which
      // forces the parameter types to be resolved again.
      RefreshCommandText();

      if (FParameterCollection != null)
      {
        for (int i = 0; i < FParameterCollection.Count; i++)
        {
          if ((FParameterCollection[i] as TAdoDbxParameter).FDBXParameter != null)
          {
            // For ANSI or wide string parameters left at Precision 0, the size is copied into
            // precision; for example a Size of 50 with Precision 0 leaves Precision 50.
            if ((FParameterCollection[i] as TAdoDbxParameter).FDBXParameter.DataType == TDBXDataTypes.AnsiStringType || (FParameterCollection[i] as TAdoDbxParameter).FDBXParameter.DataType == TDBXDataTypes.WideStringType)
            {
              if ((FParameterCollection[i] as TAdoDbxParameter).FDBXParameter.Precision == 0)
              {
                (FParameterCollection[i] as TAdoDbxParameter).FDBXParameter.Precision = (FParameterCollection[i] as TAdoDbxParameter).FDBXParameter.Size;
              }
            }
          }
        }
      }

      // Each call yields a fresh executable wrapper built on the shared proxy command and the
      // connection's context, with a data-object factory bound to this connection.
      ret = TDBXProxyExecutableCommand.GetExecutableCommand(TDBXProxyExecutableCommand.MetaTDBXProxyExecutableCommand.Instance, FDbxCommand, FDbConnection.FDBXContext, FDbConnection.FDbxConnection, new TAdoDbxProxyDbObjectFactory(FDbConnection));
      // Skipped for empty text and when already prepared, so the extra prepare runs once per
      // distinct command text.
      if (!string.IsNullOrEmpty(FCommandText) && !IsPrepared)
      {
        // hackCommand is a separate command on the same connection, given the proxy's type and
        // text and prepared only to read server-side parameter types into the wrapper; it is freed
        // right after and never executed.
        TDBXCommand hackCommand = FDbConnection.DbxConnection.CreateCommand();
        hackCommand.CommandType = FDbxCommand.CommandType;
        hackCommand.Text = FDbxCommand.Text;
        hackCommand.Prepare();
        ret.UpdateParameterTypes(hackCommand.Parameters);
        object freedCommand = hackCommand;
        SysUtils.FreeAndNil(ref freedCommand);
        FPrepared = true;
      }

      return ret;
    }

    /// <summary>
    /// Passed to CreateDataReader as the factory for readers; CallbackData carries the connection
    /// given as the last argument of CreateDataReader.
    /// </summary>
    internal DbDataReader CreateDataReaderCallback(TDBXContext Context, TDBXCommand Command, TDBXReader Reader, CommandBehavior Behavior, object CallbackData)
    {
      DbDataReader tCreateDataReaderCallback = new TAdoDbxDataReader(Context, Command, Reader, Behavior, CallbackData as TAdoDbxConnection);
      return tCreateDataReaderCallback;
    }

    /// <summary>
    /// Syncs the proxy text with FCommandText after ReplaceParameterMarkers runs; requires
    /// FDbxCommand to be non-null.
    /// </summary>
    internal void RefreshCommandText()
    {
      ReplaceParameterMarkers();
      string dbxCommandText;
      if (!string.IsNullOrEmpty(FCommandText) && FCommandText.StartsWith("Dbx.MetaData"))
      {
        // Index 13 skips the 12-character "Dbx.MetaData" prefix plus the one character after it,
        // so only the remainder is sent as metadata command text.
        dbxCommandText = FCommandText.Substring(13);
      }
      else
      {
        dbxCommandText = FCommandText;
      }
      // Ordinal comparison, so even a case-only change counts as new text and drops the prepared
      // state.
      if (string.CompareOrdinal(FDbxCommand.Text, dbxCommandText) != 0)
      {
        FDbxCommand.Text = dbxCommandText;
        FPrepared = false;
      }
    }

    /// <summary>
    /// Keeps the given connection; the proxy command is not built until first use.
    /// </summary>
    internal TAdoDbxCommand(TDBXContext DBXContext, TAdoDbxConnection DbConnection)
    {
      FDbConnection = DbConnection;
      FDesignTimeVisible = true;
    }

    /// <summary>
    /// Looks up a cached column value type by name using WideCompareText, so the match ignores
    /// case; returns the first match or null when nothing is cached or found.
    /// </summary>
    internal TDBXValueType FindValueType(string Name)
    {
      TDBXValueType ret = null;
      if (FDBXValueTypes != null)
      {
        for (int i = 0; i < (FDBXValueTypes != null ? FDBXValueTypes.Length : 0); i++)
        {
          if (SysUtils.WideCompareText(FDBXValueTypes[i].Name, Name) == 0)
          {
            ret = FDBXValueTypes[i];
            break;
          }
        }
      }

      return ret;
    }

    protected override DbParameter CreateDbParameter()
    {
      // Without a proxy command yet, a standalone proxy parameter is made; InitDbxCommand later
      // adds it to the proxy list as it stands.
      DbParameter tCreateDbParameter = new TAdoDbxParameter(FDbxCommand == null ? new TDBXProxyParameter() : FDbxCommand.CreateParameter());
      return tCreateDbParameter;
    }

    /// <summary>
    /// Runs the query through a fresh executable wrapper, pushing pending parameter values first,
    /// and releases the wrapper in the finally block on every path, including the early schema-only
    /// return.
    /// </summary>
    protected override DbDataReader ExecuteDbDataReader(CommandBehavior Behavior)
    {
      TDBXValueType[] dbxValueTypes = default(TDBXValueType[]);
      TDBXProxyExecutableCommand executableCommand = InitDbxCommand();
      try
      {
        if (FParameterCollection != null)
        {
          // ADO values are staged on the collection first and then copied onto the wrapper's DBX
          // parameters; the two calls depend on this order.
          FParameterCollection.SetPendingValues(FDbConnection, this);
        }

        if (FParameterCollection != null)
        {
          executableCommand.SetPendingParameterValues(FDbConnection, FParameterCollection.FDBXParameters);
        }

        RefreshCommandText();
        // A stored procedure asked only for schema is not executed: the reader is built with a
        // null TDBXReader so only metadata is exposed.
        if ((CommandType == CommandType.StoredProcedure) && ((Behavior & CommandBehavior.SchemaOnly) == CommandBehavior.SchemaOnly))
        {
          DbDataReader tExecuteDbDataReader = executableCommand.CreateDataReader(CreateDataReaderCallback, null, Behavior, FDbConnection);
          return tExecuteDbDataReader;
        }

        TDBXReader reader = executableCommand.ExecuteQuery();
        if (FNeedDbxValueTypes)
        {
          TDBXValueType[] hackDbxValueTypes = dbxValueTypes;
          // The array is sized to the reader's column count, with a negative count treated as
          // zero, before each slot is filled from the reader's value list.
          int newLength = reader.ColumnCount;
          TDBXValueType[] src = hackDbxValueTypes;
          int dstLength = (newLength >= 0) ? newLength : 0;
          TDBXValueType[] dst = new TDBXValueType[dstLength];
          if (newLength > 0 && src != null)
          {
            int copyLength;
            if ((copyLength = src.Length) > newLength)
            {
              copyLength = newLength;
            }
            if (copyLength > 0)
            {
              Array.Copy(src, dst, copyLength);
            }
          }
          dbxValueTypes = dst;

          for (int i = 0; i < reader.ColumnCount; i++)
          {
            dbxValueTypes[i] = ((TDBXValueList)reader)[i];
          }
          // Cache key is the ADO command text followed directly by the connection string;
          // SetDbxValueTypes must build the key the same way to find these entries.
          TAdoDbxProviderFactory.AddValueTypes(CommandText + FDbConnection.ConnectionString, dbxValueTypes);
        }

        DbDataReader ret;
        if (reader == null)
        {
          ret = null;
        }
        else
        {
          // The connection is passed as callback data and arrives in CreateDataReaderCallback as
          // the reader's connection.
          ret = executableCommand.CreateDataReader(CreateDataReaderCallback, reader, Behavior, FDbConnection);
        }
        return ret;
      }
      finally
      {
        TDBXProxyExecutableCommand.ReleaseExecutableCommand(TDBXProxyExecutableCommand.MetaTDBXProxyExecutableCommand.Instance, executableCommand);
      }

    }

    protected override DbConnection DbConnection
    {
      get
      {
        DbConnection ret = FDbConnection;
        return ret;
      }
      // A different connection frees the current proxy command so the next InitDbxCommand rebuilds
      // it against the new one. The value must be a non-null TAdoDbxConnection, because
      // FDBXContext is read from it right after the cast.
      set
      {
        if (!Object.Equals(FDbConnection, value))
        {
          object freedCommand = FDbxCommand;
          SysUtils.FreeAndNil(ref freedCommand);
          // FreeAndNil nulls its argument, so this stores null back into FDbxCommand.
          FDbxCommand = freedCommand as TDBXProxyCommand;
        }

        FDbConnection = value as TAdoDbxConnection;
        FDBXContext = FDbConnection.FDBXContext;
      }
    }

    protected override DbTransaction DbTransaction
    {
      get
      {
        DbTransaction ret = FDbTransaction;
        return ret;
      }
      set
      {
        FDbTransaction = value;
      }
    }

    protected override DbParameterCollection DbParameterCollection
    {
      // Creates the ADO collection on first access, wired to the proxy list when a proxy command
      // already exists and to null otherwise.
      get
      {
        TDBXProxyParameterList dbxProxyParameterList;
        if (FDbxCommand == null)
        {
          dbxProxyParameterList = null;
        }
        else
        {
          dbxProxyParameterList = FDbxCommand.Parameters;
        }

        if (FParameterCollection == null)
        {
          FParameterCollection = new TAdoDbxParameterCollection(dbxProxyParameterList);
        }
        DbParameterCollection ret = FParameterCollection;
        return ret;
      }
    }

    /// <summary>
    /// The proxy command is freed only on an explicit dispose; the finalizer path leaves it to the
    /// base class.
    /// </summary>
    protected override void Dispose(bool Disposing)
    {
      if (Disposing)
      {
        object freedCommand = FDbxCommand;
        SysUtils.FreeAndNil(ref freedCommand);
        FDbxCommand = freedCommand as TDBXProxyCommand;
      }

      base.Dispose(Disposing);
    }

    /// <summary>
    /// Loads column value types cached by an earlier execute that had FNeedDbxValueTypes set, keyed
    /// by the given select text plus this command's connection string.
    /// </summary>
    public void SetDbxValueTypes(string SqlSelect)
    {
      FDBXValueTypes = TAdoDbxProviderFactory.GetValueTypes(SqlSelect + FDbConnection.ConnectionString);
    }

    public void SetNeedDbxValueTypes(bool NeedDbxValueTypes)
    {
      FNeedDbxValueTypes = NeedDbxValueTypes;
    }

    [Browsable(true)]
    public override string CommandText
    {
      get
      {
        string ret = FCommandText;
        return ret;
      }
      // Stores the text even before a proxy exists; the text is then applied when InitDbxCommand
      // first runs.
      set
      {
        FCommandText = value;
        if (FDbxCommand != null)
        {
          // Keeps the proxy text in step with the ADO text through RefreshCommandText, which
          // strips a metadata prefix and resets FPrepared when the text changed.
          RefreshCommandText();
        }
      }
    }

    [Browsable(true)]
    public override int CommandTimeout
    {
      // Returns 0 unless the connection is already open; reading the value builds the proxy and
      // may run the parameter-type prepare through InitDbxCommand.
      get
      {
        TDBXProxyExecutableCommand executableCommand;
        int ret = 0;
        if (FDbConnection != null && FDbConnection.DbxConnection != null)
        {
          executableCommand = InitDbxCommand();
          try
          {
            ret = executableCommand.CommandTimeout;
          }
          finally
          {
            TDBXProxyExecutableCommand.ReleaseExecutableCommand(TDBXProxyExecutableCommand.MetaTDBXProxyExecutableCommand.Instance, executableCommand);
          }
        }
        return ret;
      }
      // Ignored while the connection is closed; the timeout is set on a short-lived executable
      // wrapper around the shared proxy command.
      set
      {
        if (FDbConnection != null && FDbConnection.DbxConnection != null)
        {
          TDBXProxyExecutableCommand executableCommand = InitDbxCommand();
          try
          {
            executableCommand.CommandTimeout = value;
          }
          finally
          {
            TDBXProxyExecutableCommand.ReleaseExecutableCommand(TDBXProxyExecutableCommand.MetaTDBXProxyExecutableCommand.Instance, executableCommand);
          }
        }
      }
    }

    [Browsable(true)]
    public override CommandType CommandType
    {
      get
      {
        CommandType ret = FCommandType;
        return ret;
      }
      // Only stored here; InitDbxCommand maps it onto the proxy command type on the next execute.
      set
      {
        FCommandType = value;
      }
    }

    [Browsable(false)]
    public override bool DesignTimeVisible
    {
      get
      {
        bool ret = FDesignTimeVisible;
        return ret;
      }
      set
      {
        FDesignTimeVisible = value;
      }
    }

    public override UpdateRowSource UpdatedRowSource
    {
      get
      {
        UpdateRowSource ret = FUpdatedRowSource;
        return ret;
      }
      set
      {
        FUpdatedRowSource = value;
      }
    }

    /// <summary>
    /// Shallow copy through MemberwiseClone, then the proxy command and parameter collection are
    /// cut loose so the clone builds its own. Each parameter is copied through its own Clone and
    /// its value assigned afterwards. Other fields, FPrepared included, keep the source's values.
    /// </summary>
    public object Clone()
    {
      TAdoDbxCommand clone = MemberwiseClone() as TAdoDbxCommand;
      clone.FDbxCommand = null;
      clone.FParameterCollection = null;
      // With FDbxCommand null on the clone, this setter only stores the text and does not refresh
      // a proxy.
      clone.CommandText = CommandText;
      clone.CommandType = CommandType;
      for (int i = 0; i < Parameters.Count; i++)
      {
        clone.Parameters.Add((Parameters[i] as TAdoDbxParameter).Clone());
        clone.Parameters[i].Value = Parameters[i].Value;
      }
      object ret = clone;
      return ret;
    }

    public TAdoDbxCommand()
    {
      FDesignTimeVisible = true;
    }

    /// <summary>
    /// Cancellation is reported as unsupported through the provider factory, using this command's
    /// DBX context.
    /// </summary>
    public override void Cancel()
    {
      TAdoDbxProviderFactory.Unsupported(TAdoDbxProviderFactory.MetaTAdoDbxProviderFactory.Instance, FDBXContext);
    }

    /// <summary>
    /// Same staging order as ExecuteDbDataReader, then runs an update and returns the wrapper's
    /// affected-row count cast to int.
    /// </summary>
    public override int ExecuteNonQuery()
    {
      TDBXProxyExecutableCommand executableCommand = InitDbxCommand();
      try
      {
        if (FParameterCollection != null)
        {
          FParameterCollection.SetPendingValues(FDbConnection, this);
        }

        if (FParameterCollection != null)
        {
          executableCommand.SetPendingParameterValues(FDbConnection, FParameterCollection.FDBXParameters);
        }

        RefreshCommandText();
        executableCommand.ExecuteUpdate();
        return (int)executableCommand.RowsAffected;
      }
      finally
      {
        TDBXProxyExecutableCommand.ReleaseExecutableCommand(TDBXProxyExecutableCommand.MetaTDBXProxyExecutableCommand.Instance, executableCommand);
      }

    }

    /// <summary>
    /// Runs with SingleResult and returns the first column of the first row, or DBNull.Value when
    /// there is no reader or no row; the reader is freed in every case.
    /// </summary>
    public override object ExecuteScalar()
    {
      DbDataReader reader = ExecuteDbDataReader(CommandBehavior.SingleResult);
      try
      {
        if (reader != null && reader.Read())
        {
          return reader.GetValue(0);
        }
        else
        {
          return DBNull.Value;
        }
      }
      finally
      {
        TObjectHelper.Free(reader);
      }
    }

    /// <summary>
    /// Prepares through a fresh wrapper. If the ADO collection is missing or empty, each parameter
    /// the proxy list now holds is wrapped and added, so callers can read parameters discovered by
    /// the prepare.
    /// </summary>
    public override void Prepare()
    {
      TDBXProxyExecutableCommand executableCommand = InitDbxCommand();
      try
      {
        executableCommand.Prepare();
        if (FParameterCollection == null || FParameterCollection.FParameters.Count == 0)
        {
          if (FDbxCommand.Parameters.Count > 0)
          {
            // Reading Parameters creates the ADO collection if needed, so this cast has a
            // collection to add to.
            var parameters = Parameters as TAdoDbxParameterCollection;
            for (int i = 0; i < FDbxCommand.Parameters.Count; i++)
            {
              parameters.AddExisting(new TAdoDbxParameter(FDbxCommand.Parameters[i]));
            }
          }
        }
        FPrepared = true;
      }
      finally
      {
        TDBXProxyExecutableCommand.ReleaseExecutableCommand(TDBXProxyExecutableCommand.MetaTDBXProxyExecutableCommand.Instance, executableCommand);
      }
    }

    [Browsable(true)]
    public DbParameterCollection Parameters
    {
      get
      {
        DbParameterCollection ret = DbParameterCollection;
        return ret;
      }
    }

    [Browsable(true)]
    public DbTransaction Transaction
    {
      get
      {
        DbTransaction ret = DbTransaction;
        return ret;
      }
      set
      {
        DbTransaction = value;
      }
    }

    [Browsable(true)]
    public UpdateRowSource UpdateRowSource
    {
      get
      {
        UpdateRowSource ret = UpdatedRowSource;
        return ret;
      }
      set
      {
        UpdatedRowSource = value;
      }
    }

    [Browsable(true)]
    public TAdoDbxConnection Connection
    {
      get
      {
        TAdoDbxConnection ret = FDbConnection;
        return ret;
      }
      // Unlike the DbConnection setter, this keeps the current proxy command and FDBXContext as
      // they are.
      set
      {
        FDbConnection = value;
      }
    }

    [Browsable(true)]
    public bool IsPrepared
    {
      get
      {
        bool ret = FPrepared;
        return ret;
      }
    }

    /// <summary>
    /// Forces the unit's class constructor to run before this type is used; the other types below
    /// do the same.
    /// </summary>
    static TAdoDbxCommand()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.AdoDbxClientProvider).TypeHandle);
    }
  }

  [TUnitName("ZaldeTix.AdoDbxClientProvider")]
  public partial class TDBXProxyCommand
  {
    /// <summary>
    /// Cached type and text are used only while no TDBXCommand is attached; with one attached,
    /// getters read from it and setters write to both.
    /// </summary>
    private string FCommandType;
    private string FText;
    private TDBXProxyParameterList FParameters;
    private TDBXCommand FDbxCommand;
    private void SetCommandType([In] string CommandType)
    {
      if (FDbxCommand != null)
      {
        FDbxCommand.CommandType = CommandType;
      }

      FCommandType = CommandType;
    }

    private string GetCommandType()
    {
      string ret;
      if (FDbxCommand != null)
      {
        ret = FDbxCommand.CommandType;
      }
      else
      {
        ret = FCommandType;
      }
      return ret;
    }

    private void CreateParameters(TDBXProxyCommand Command)
    {
      FParameters = new TDBXProxyParameterList();
    }

    private TDBXProxyParameterList GetParameters()
    {
      if (FParameters == null)
      {
        CreateParameters(this);
      }
      TDBXProxyParameterList ret = FParameters;
      return ret;
    }

    private string GetText()
    {
      string ret;
      if (FDbxCommand != null)
      {
        ret = FDbxCommand.Text;
      }
      else
      {
        ret = FText;
      }
      return ret;
    }

    private void SetText([In] string Value)
    {
      if (FDbxCommand != null)
      {
        FDbxCommand.Text = Value;
      }

      FText = Value;
    }

    /// <summary>
    /// The callback receives this proxy and the currently attached command and returns the command
    /// to attach, which is stored and returned.
    /// </summary>
    internal TDBXCommand ResetCommand(TUpdateCommandCallback Callback)
    {
      FDbxCommand = Callback(this, FDbxCommand);
      TDBXCommand ret = FDbxCommand;
      return ret;
    }

    /// <summary>
    /// A new proxy defaults to SQL command type until a caller assigns another.
    /// </summary>
    internal TDBXProxyCommand()
    {
      FCommandType = "Dbx.SQL";
    }

    internal TDBXProxyParameter CreateParameter()
    {
      TDBXProxyParameter ret = new TDBXProxyParameter();
      return ret;
    }

    /// <summary>
    /// Copies through the CommandType and Text properties, so an attached TDBXCommand's values take
    /// precedence over the cached ones.
    /// </summary>
    internal void AssignTo(TDBXCommand Command)
    {
      Command.CommandType = CommandType;
      Command.Text = Text;
    }

    internal string CommandType
    {
      get
      {
        string ret = GetCommandType();
        return ret;
      }
      [param: In]
      set
      {
        SetCommandType(value);
      }
    }

    /// <summary>
    /// Created on first access, so this never returns null.
    /// </summary>
    internal TDBXProxyParameterList Parameters
    {
      get
      {
        TDBXProxyParameterList ret = GetParameters();
        return ret;
      }
    }

    internal string Text
    {
      get
      {
        string ret = GetText();
        return ret;
      }
      [param: In]
      set
      {
        SetText(value);
      }
    }

    /// <summary>
    /// Free and the class-level members below all delegate to TObjectHelper.
    /// </summary>
    public void Free()
    {
      TObjectHelper.Free(this);
    }

    [return: TAliasType(typeof(TClass))]
    public TClass ClassType()
    {
      TClass ret = TObjectHelper.ClassType(this);
      return ret;
    }

    [TMethod(4u)]
    public static string ClassName(MetaTDBXProxyCommand Self)
    {
      string ret = TObjectHelper.ClassName(Self);
      return ret;
    }

    [TMethod(4u)]
    public static bool ClassNameIs(MetaTDBXProxyCommand Self, [In] string Name)
    {
      bool ret = TObjectHelper.ClassNameIs(Self, Name);
      return ret;
    }

    [TMethod(4u)]
    [return: TAliasType(typeof(TClass))]
    public static TClass ClassParent(MetaTDBXProxyCommand Self)
    {
      TClass ret = TObjectHelper.ClassParent(Self);
      return ret;
    }

    [TMethod(4u)]
    public static System.Type ClassInfo(MetaTDBXProxyCommand Self)
    {
      System.Type ret = TObjectHelper.ClassInfo(Self);
      return ret;
    }

    [TMethod(4u)]
    public static bool InheritsFrom(MetaTDBXProxyCommand Self, TClass AClass)
    {
      bool ret = TObjectHelper.InheritsFrom(Self, AClass);
      return ret;
    }

    [TMethod(4u)]
    public static System.Reflection.MemberInfo MethodAddress(MetaTDBXProxyCommand Self, [In] string AName)
    {
      System.Reflection.MemberInfo ret = TObjectHelper.MethodAddress(Self, AName);
      return ret;
    }

    [TMethod(4u)]
    public static string MethodName(MetaTDBXProxyCommand Self, System.Reflection.MemberInfo ACode)
    {
      string ret = TObjectHelper.MethodName(Self, ACode);
      return ret;
    }

    public object FieldAddress([In] string AName)
    {
      object ret = TObjectHelper.FieldAddress(this, AName);
      return ret;
    }

    public void Dispatch(ref object Message)
    {
      TObjectHelper.Dispatch(this, ref Message);
    }

    static TDBXProxyCommand()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.AdoDbxClientProvider).TypeHandle);
    }
  }

  [TUnitName("ZaldeTix.AdoDbxClientProvider")]
  public partial class TDBXProxyParameterList
  {
    /// <summary>
    /// Parameters are kept as value types in ordinal order; Count and the indexer read this list
    /// directly.
    /// </summary>
    private TDBXProxyValueTypeList FValueTypes;
    private int GetCount()
    {
      int ret = FValueTypes.Count;
      return ret;
    }

    /// <summary>
    /// Ordinals run from 0 to Count - 1; anything outside raises TDBXError through InvalidOrdinal.
    /// An entry that is not a TDBXProxyParameter comes back as null because of the as cast.
    /// </summary>
    private TDBXProxyParameter GetParameterByOrdinal([In] int Ordinal)
    {
      if ((Ordinal < 0) || (Ordinal >= Count))
      {
        InvalidOrdinal(Ordinal);
      }
      TDBXProxyValueType valueType = FValueTypes[Ordinal];
      TDBXProxyParameter ret;
      if (valueType == null)
      {
        ret = null;
      }
      else
      {
        ret = valueType as TDBXProxyParameter;
      }
      return ret;
    }

    private void InvalidOrdinal(int Ordinal)
    {
      int num = 8;
      // The resource message is formatted with the ordinal, and the error is raised with code 8.
      string text = Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SInvalidOrdinal");
      object[] args = new object[1];
      args[0] = Ordinal;
      throw new TDBXError(num, SysUtils.Format(text, args));
    }

    internal TDBXProxyParameterList()
    {
      FValueTypes = new TDBXProxyValueTypeList();
    }

    internal void ClearParameters()
    {
      FValueTypes.Clear();
    }

    internal void AddParameter(TDBXProxyParameter Parameter)
    {
      FValueTypes.Add(Parameter);
    }

    internal void InsertParameter(int Ordinal, TDBXProxyParameter Parameter)
    {
      FValueTypes.Insert(Ordinal, Parameter);
    }

    /// <summary>
    /// Removal goes by the parameter's own Ordinal, so that value must match its position in this
    /// list.
    /// </summary>
    internal void RemoveParameter(TDBXProxyParameter Parameter)
    {
      FValueTypes.Remove(Parameter.Ordinal);
    }

    /// <summary>
    /// Replaces the entry at the given ordinal rather than inserting, so the count is unchanged.
    /// </summary>
    internal void SetParameter([In] int Ordinal, [In] TDBXProxyParameter Parameter)
    {
      FValueTypes.SetValueType(Ordinal, Parameter);
    }

    internal int Count
    {
      get
      {
        int ret = GetCount();
        return ret;
      }
    }

    [IndexerName("Parameter")]
    internal TDBXProxyParameter this[[In] int Ordinal]
    {
      get
      {
        TDBXProxyParameter ret = GetParameterByOrdinal(Ordinal);
        return ret;
      }
    }

    public void Free()
    {
      TObjectHelper.Free(this);
    }

    [return: TAliasType(typeof(TClass))]
    public TClass ClassType()
    {
      TClass ret = TObjectHelper.ClassType(this);
      return ret;
    }

    [TMethod(4u)]
    public static string ClassName(MetaTDBXProxyParameterList Self)
    {
      string ret = TObjectHelper.ClassName(Self);
      return ret;
    }

    [TMethod(4u)]
    public static bool ClassNameIs(MetaTDBXProxyParameterList Self, [In] string Name)
    {
      bool ret = TObjectHelper.ClassNameIs(Self, Name);
      return ret;
    }

    [TMethod(4u)]
    [return: TAliasType(typeof(TClass))]
    public static TClass ClassParent(MetaTDBXProxyParameterList Self)
    {
      TClass ret = TObjectHelper.ClassParent(Self);
      return ret;
    }

    [TMethod(4u)]
    public static System.Type ClassInfo(MetaTDBXProxyParameterList Self)
    {
      System.Type ret = TObjectHelper.ClassInfo(Self);
      return ret;
    }

    [TMethod(4u)]
    public static bool InheritsFrom(MetaTDBXProxyParameterList Self, TClass AClass)
    {
      bool ret = TObjectHelper.InheritsFrom(Self, AClass);
      return ret;
    }

    [TMethod(4u)]
    public static System.Reflection.MemberInfo MethodAddress(MetaTDBXProxyParameterList Self, [In] string AName)
    {
      System.Reflection.MemberInfo ret = TObjectHelper.MethodAddress(Self, AName);
      return ret;
    }

    [TMethod(4u)]
    public static string MethodName(MetaTDBXProxyParameterList Self, System.Reflection.MemberInfo ACode)
    {
      string ret = TObjectHelper.MethodName(Self, ACode);
      return ret;
    }

    public object FieldAddress([In] string AName)
    {
      object ret = TObjectHelper.FieldAddress(this, AName);
      return ret;
    }

    public void Dispatch(ref object Message)
    {
      TObjectHelper.Dispatch(this, ref Message);
    }

    static TDBXProxyParameterList()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.AdoDbxClientProvider).TypeHandle);
    }
  }
}
