using System;
using System.Data;
using System.Data.Common;
using System.Reflection;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace ZaldeTix
{

  [TUnitName("ZaldeTix.AdoDbxClientProvider")]
  public partial class TDBXProxyExecutableCommand
  {
    private TDBXContext FDBXContext;
    private TDBXConnection FDBXConnection;
    private TDBXCommand FDBXCommand;
    private TDBXProxyCommand FDBXProxyCommand;
    private bool FSaveParameterValues;
    private TDBXProxyDbObjectFactory FDbObjectFactory;
    public void Free()
    {
      TObjectHelper.Free(this);
    }

    [return: TAliasType(typeof(TClass))]
    public TClass ClassType()
    {
      return TObjectHelper.ClassType(this);
    }

    [TMethod(4u)]
    public static string ClassName(_TypeRef_TDBXProxyExecutableCommand Self)
    {
      return TObjectHelper.ClassName(Self);
    }

    [TMethod(4u)]
    public static bool ClassNameIs(_TypeRef_TDBXProxyExecutableCommand Self, [In] string Name)
    {
      return TObjectHelper.ClassNameIs(Self, Name);
    }

    [TMethod(4u)]
    [return: TAliasType(typeof(TClass))]
    public static TClass ClassParent(_TypeRef_TDBXProxyExecutableCommand Self)
    {
      return TObjectHelper.ClassParent(Self);
    }

    [TMethod(4u)]
    public static Type ClassInfo(_TypeRef_TDBXProxyExecutableCommand Self)
    {
      return TObjectHelper.ClassInfo(Self);
    }

    [TMethod(4u)]
    public static bool InheritsFrom(_TypeRef_TDBXProxyExecutableCommand Self, TClass AClass)
    {
      return TObjectHelper.InheritsFrom(Self, AClass);
    }

    [TMethod(4u)]
    public static MemberInfo MethodAddress(_TypeRef_TDBXProxyExecutableCommand Self, [In] string AName)
    {
      return TObjectHelper.MethodAddress(Self, AName);
    }

    [TMethod(4u)]
    public static string MethodName(_TypeRef_TDBXProxyExecutableCommand Self, MemberInfo ACode)
    {
      return TObjectHelper.MethodName(Self, ACode);
    }

    public object FieldAddress([In] string AName)
    {
      return TObjectHelper.FieldAddress(this, AName);
    }

    public void Dispatch(ref object Message)
    {
      TObjectHelper.Dispatch(this, ref Message);
    }

    static TDBXProxyExecutableCommand()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.AdoDbxClientProvider).TypeHandle);
    }

    private static void HandleError([In] TDBXProxyExecutableCommand Self, TDBXError DBXError)
    {
      TDBXContext context;
      context = Self.FDBXContext;
      // With a context, the error goes to its OnError handler and execution continues in the
      // caller. Only without a context is the error thrown.
      if (context != null)
      {
        context.get_OnError()?.Invoke(DBXError);
        return;
      }
      throw DBXError;
    }

    [TMethod(4u)]
    internal static TDBXProxyExecutableCommand GetExecutableCommand(_TypeRef_TDBXProxyExecutableCommand Self, TDBXProxyCommand Command, TDBXContext Context, TDBXConnection Connection, TDBXProxyDbObjectFactory DbObjectFactory)
    {
      TDBXProxyExecutableCommand executableCommand;
      executableCommand = new TDBXProxyExecutableCommand(Context, Connection, Command, DbObjectFactory);
      return executableCommand;
    }

    [TMethod(4u)]
    internal static void ReleaseExecutableCommand(_TypeRef_TDBXProxyExecutableCommand Self, TDBXProxyExecutableCommand Command)
    {
      // Output values are copied back before Dispose clears the fields, because
      // SaveParameterValues uses FDBXProxyCommand and FDBXCommand.
      Command.SaveParameterValues();
      Command.Dispose();
    }

    internal DbDataReader CreateDataReader(TCreateDataReaderCallback Callback, TDBXReader Reader, CommandBehavior Behavior, object CallbackData)
    {
      DbDataReader dataReader;
      dataReader = Callback(FDBXContext, FDBXCommand, Reader, Behavior, CallbackData);
      return dataReader;
    }

    internal TDBXReader ExecuteQuery()
    {
      TDBXReader reader;
      // The flag is set before the call, so output parameters are still saved on release even if
      // execution throws.
      FSaveParameterValues = true;
      reader = FDBXCommand.ExecuteQuery();
      return reader;
    }

    internal void Prepare()
    {
      FDBXCommand.Prepare();
      // Proxy parameters are filled from the driver only when the caller gave none. Once the proxy
      // has any parameters, they are never replaced here.
      if ((FDBXProxyCommand.Parameters.Count == 0) && (FDBXCommand.Parameters.Count > 0))
      {
        int first;
        int last;
        int index;
        first = 0;
        last = FDBXCommand.Parameters.Count - 1;
        if (last >= first)
        {
          index = first;
          do
          {
            FDBXProxyCommand.Parameters.AddParameter(new TDBXProxyParameter(FDBXCommand.Parameters[index]));
            index++;
          } while (index != (last + 1));
        }
      }
    }

    internal void UpdateParameterTypes(TDBXParameterList Params)
    {
      if (FDBXCommand.Parameters.Count > 0)
      {
        int first;
        int last;
        int index;
        first = 0;
        // The loop runs over the count of Params, but the guard below ignores extra entries that
        // the driver command does not have. Types are copied by position, not by name.
        last = Params.Count - 1;
        if (last >= first)
        {
          index = first;
          do
          {
            if (index < FDBXCommand.Parameters.Count)
            {
              FDBXCommand.Parameters[index].Value.ValueType.SubType = Params[index].Value.ValueType.SubType;
              FDBXCommand.Parameters[index].Value.ValueType.DataType = Params[index].Value.ValueType.DataType;
              FDBXCommand.Parameters[index].Value.ValueType.Precision = Params[index].Value.ValueType.Precision;
              FDBXCommand.Parameters[index].Value.ValueType.Scale = Params[index].Value.ValueType.Scale;
              FDBXCommand.Parameters[index].Value.ValueType.Size = Params[index].Value.ValueType.Size;
              FDBXCommand.Parameters[index].Value.ValueType.Nullable = Params[index].Value.ValueType.Nullable;
            }
            index++;
          } while (index != (last + 1));
        }
      }
    }

    internal void ExecuteUpdate()
    {
      // The flag is set before execution for the same reason as in ExecuteQuery.
      FSaveParameterValues = true;
      FDBXCommand.ExecuteUpdate();
    }

    private TDBXParameter CreateParameterCallback(TDBXProxyParameter Parameter)
    {
      TDBXParameter parameter;
      if ((FDBXContext) != null)
      {
        parameter = TDBXDriverHelp.CreateTDBXParameter(FDBXContext);
      }
      else
      {
        // Without a context, the parameter is built on a new, separate TDBXContext.
        parameter = new TDBXParameter(new TDBXContext());
      }
      Parameter.AssignToType(parameter);
      return parameter;
    }

    private void SaveParameterValueCallback(TDBXParameter Parameter, TDBXProxyPendingValue PendingValue)
    {
      // Only output and input/output parameters get a saved value: ParameterDirection 1 is
      // skipped, and so is a parameter with DataType 3 and SubType 23. Other parameters keep
      // whatever pending value they already had.
      if (((Parameter.DataType != 3) || (Parameter.SubType != 23)) && (Parameter.ParameterDirection != 1))
      {
        PendingValue.Value = TAdoDbxProviderFactory.GetRowValue(TAdoDbxProviderFactory.MetaTAdoDbxProviderFactory.Instance, Parameter.Value);
        // Driver-side types are turned into .NET types here, so callers never receive a
        // TDBXReader, a TStream, a TDateTime or a Currency from an output parameter.
        if ((PendingValue.Value) is TDBXReader)
        {
          TDBXReader reader;
          reader = (PendingValue.Value as TDBXReader);
          PendingValue.Value = FDbObjectFactory.CreateDataReader(FDBXContext, FDBXCommand, reader, CommandBehavior.Default);
        }
        else if ((PendingValue.Value) is TStream)
        {
          PendingValue.Value = TStreamToCLRStream.GetStream((PendingValue.Value as TStream));
        }
        else if ((PendingValue.Value) is TDateTime)
        {
          PendingValue.Value = (DateTime)((TDateTime)PendingValue.Value);
        }
        else if ((PendingValue.Value) is Currency)
        {
          PendingValue.Value = (decimal)((Currency)PendingValue.Value);
        }
        // The pending value is marked in use and unchanged, so SetPendingValueCallback leaves this
        // read-back value alone unless the caller assigns a new one.
        PendingValue.ValueModified = false;
        PendingValue.ValueInUse = true;
      }
    }

    private void SetPendingValueCallback(TAdoDbxConnection Connection, TDBXProxyParameter Parameter, TDBXWritableValue ParameterValue, TDBXProxyPendingValue PendingValue)
    {
      object newValue;
      if (Parameter == null)
      {
        throw new ArgumentException("Parameter");
      }
      newValue = PendingValue.Value;
      if (newValue != null)
      {
        // Pushes the value only when it is not yet in use or has been changed. A value already
        // written, or read back from output, is not sent to the driver again.
        if (!PendingValue.ValueInUse || PendingValue.ValueModified)
        {
          // DBNull becomes a driver null only once the parameter has a type. With DataType 0 it
          // falls through to the switch, where SetPendingValueAndType infers a type from the
          // value.
          if (Object.Equals(newValue, (object)System.DBNull.Value) && Parameter.DataType != 0)
          {
            ParameterValue.SetNull();
          }
          else
          {
            TDBXError error;
            byte[] jsonBytes;
            TSQLTimeStamp timeStamp;
            Elrevia.Vcl.SysUtils.TTimeStamp dateStamp;
            Elrevia.Vcl.SysUtils.TTimeStamp timeOfDay;
            TJSONValue jsonValue;
            switch (Parameter.DataType)
            {
              case 1:
              case 26:
                {
                  ParameterValue.AsString = newValue.ToString();
                  break;
                }
              case 3:
              case 9:
              case 15:
                {
                  if (newValue is byte[])
                  {
                    // Raw bytes are sent as they are. A null array gives a length of 0.
                    ParameterValue.SetDynamicBytes((long)(0), newValue as byte[], (long)(0), (long)(((newValue as byte[]) != null) ? (newValue as byte[]).Length : 0));
                  }
                  else if (Parameter.SubType == 22)
                  {
                    AnsiString ansiText = new AnsiString();
                    ansiText.Data = Elrevia.Delphi.Units.System.StringToAnsiBytes(newValue.ToString());
                    ParameterValue.SetAnsiString(ansiText);
                  }
                  else if (Parameter.SubType == 32)
                  {
                    ParameterValue.SetWideString(newValue.ToString());
                  }
                  else if ((newValue) is string)
                  {
                    AnsiString ansiText = new AnsiString();
                    byte[] ansiBytes;
                    ansiText.Data = Elrevia.Delphi.Units.System.StringToAnsiBytes(newValue.ToString());
                    ansiBytes = TDBXPlatform.AnsiStrToBytes(ansiText);
                    ParameterValue.SetDynamicBytes(0, ansiBytes, 0, (long)((ansiBytes != null) ? ansiBytes.Length : 0));
                  }
                  else
                  {
                    error = new TDBXError(7, Elrevia.Vcl.Units.SysUtils.Format(Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.AdoDbxClientResStrs), "ZaldeTix.AdoDbxClientResStrs:SInvalidFieldType"), new object[] { newValue.GetType().ToString() }));
                    HandleError(this, error);
                  }

                  break;
                }
              case 4:
                {
                  ParameterValue.AsBoolean = Convert.ToBoolean(newValue);
                  break;
                }
              case 24:
                {
                  timeStamp = TSQLTimeStamp.FromObject(Convert.ToDateTime(newValue));
                  ParameterValue.SetTimeStamp(timeStamp);
                  break;
                }
              case 36:
                {
                  TSQLTimeStampOffset timeStampOffset;
                  timeStampOffset = TSQLTimeStampOffset.FromObject(newValue);
                  ParameterValue.SetTimeStampOffset(timeStampOffset);
                  break;
                }
              case 2:
                {
                  if (newValue is int)
                  {
                    ParameterValue.SetDate((int)newValue);
                  }
                  else
                  {
                    // A whole int is passed straight to SetDate as a date value. Any other value
                    // goes through TDateTime, and only its date part is kept.
                    dateStamp = Elrevia.Vcl.Units.SysUtils.DateTimeToTimeStamp(TDateTime.FromObject(newValue));
                    ParameterValue.SetDate(dateStamp.Date);
                  }
                  break;
                }
              case 8:
                {
                  ParameterValue.SetBcd(Elrevia.Vcl.Units.FMTBcd.StrToBcd(newValue.ToString()));
                  break;
                }
              case 7:
                {
                  ParameterValue.SetDouble(Convert.ToDouble(newValue));
                  break;
                }
              case 29:
                {
                  ParameterValue.AsUInt8 = Convert.ToByte(newValue);
                  break;
                }
              case 28:
                {
                  ParameterValue.AsInt8 = Convert.ToSByte(newValue);
                  break;
                }
              case 5:
                {
                  if (newValue is byte)
                  {
                    // A byte is widened to short before it is stored, so values 0 to 255 keep
                    // their numeric value.
                    ParameterValue.AsInt16 = (short)Convert.ToByte(newValue);
                  }
                  else
                  {
                    ParameterValue.AsInt16 = Convert.ToInt16(newValue);
                  }
                  break;
                }
              case 6:
                {
                  ParameterValue.AsInt32 = Convert.ToInt32(newValue);
                  break;
                }
              case 18:
                {
                  ParameterValue.AsInt64 = Convert.ToInt64(newValue);
                  break;
                }
              case 10:
                {
                  // Only the time-of-day part of the value is stored. Its date part is dropped.
                  timeOfDay = Elrevia.Vcl.Units.SysUtils.DateTimeToTimeStamp(TDateTime.FromObject(newValue));
                  ParameterValue.SetTime(timeOfDay.Time);
                  break;
                }
              case 12:
                {
                  ParameterValue.AsUInt16 = Convert.ToUInt16(newValue);
                  break;
                }
              case 13:
                {
                  // An unsigned 32-bit value is stored as bits in an Int32 slot, so values above
                  // int.MaxValue become negative. For example, 4294967295 is stored as -1.
                  ParameterValue.AsInt32 = unchecked((int)Convert.ToUInt32(newValue));
                  break;
                }
              case 19:
                {
                  // An unsigned 64-bit value is stored the same way, as bits in an Int64. For
                  // example, 18446744073709551615 is stored as -1.
                  ParameterValue.SetInt64(unchecked((long)Convert.ToUInt64(newValue)));
                  break;
                }
              case 27:
                {
                  ParameterValue.SetSingle(Convert.ToSingle(newValue));
                  break;
                }
              case 25:
                {
                  // Convert.ToDecimal is used first and then cast to Currency. Any loss in range
                  // or precision happens in that cast.
                  ParameterValue.AsCurrency = (Currency)Convert.ToDecimal(newValue);
                  break;
                }
              case 11:
                {
                  ParameterValue.AsDateTime = TDateTime.FromObject(Convert.ToDateTime(newValue));
                  break;
                }
              case 23:
                {
#if DBX_ADO_TABLES // TDBXTableReader and TDBXDataReaderTable wait in 005 (its DBXADO and DbxCommonDriver2 files)
                  if ((newValue) is IDataReader)
                  {
                    // A .NET IDataReader is wrapped in a driver table reader so the driver can
                    // read it as a table parameter.
                    ParameterValue.AsDBXReader = new TDBXTableReader(new TDBXDataReaderTable(null, (newValue as System.Data.IDataReader)));
                  }
                  else
#endif
                  if ((newValue) is TDBXReader)
                  {
                    ParameterValue.AsDBXReader = (newValue as TDBXReader);
                  }
                  else
                  {
                    error = new TDBXError(7, Elrevia.Vcl.Units.SysUtils.Format(Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.AdoDbxClientResStrs), "ZaldeTix.AdoDbxClientResStrs:SInvalidFieldType"), new object[] { newValue.GetType().ToString() }));
                    HandleError(this, error);
                  }

                  break;
                }
              case 33:
                {
                  if ((newValue) is System.IO.Stream)
                  {
                    ParameterValue.AsStream = new TCLRStreamWrapper(newValue as System.IO.Stream);
                  }
                  else
                  {
                    error = new TDBXError(7, Elrevia.Vcl.Units.SysUtils.Format(Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.AdoDbxClientResStrs), "ZaldeTix.AdoDbxClientResStrs:SInvalidFieldType"), new object[] { newValue.GetType().ToString() }));
                    HandleError(this, error);
                  }

                  break;
                }
              case 37:
                {
                  if ((newValue) is string)
                  {
                    jsonBytes = Elrevia.Delphi.Units.System.BytesOf(newValue as string);
                    // The JSON text is parsed from its bytes. If parsing fails and null comes
                    // back, the error is reported as "string not JSON" and nothing is set.
                    jsonValue = TJSONObject.ParseJSONValue(jsonBytes, 0, true);
                    if (jsonValue != null)
                    {
                      ParameterValue.SetJSONValue(jsonValue, false);
                    }
                    else
                    {
                      error = new TDBXError(29, Elrevia.Vcl.Units.SysUtils.Format(Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.AdoDbxClientResStrs), "ZaldeTix.AdoDbxClientResStrs:sStringNotJSON"), new object[] { newValue as string }));
                      HandleError(this, error);
                    }
                  }
                  else if ((newValue) is TJSONValue)
                  {
                    ParameterValue.SetJSONValue(newValue as TJSONValue, false);
                  }
                  else
                  {
                    error = new TDBXError(7, Elrevia.Vcl.Units.SysUtils.Format(Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.AdoDbxClientResStrs), "ZaldeTix.AdoDbxClientResStrs:SInvalidFieldType"), new object[] { newValue.GetType().ToString() }));
                    HandleError(this, error);
                  }

                  break;
                }
              case 0:
                {
                  SetPendingValueAndType(Connection, Parameter, ParameterValue, PendingValue);
                  break;
                }
              default:
                {
                  error = new TDBXError(3, Elrevia.Vcl.Units.SysUtils.Format(Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.AdoDbxClientResStrs), "ZaldeTix.AdoDbxClientResStrs:SInvalidFieldType"), new object[] { newValue.GetType().Name }));
                  HandleError(this, error);
                  break;
                }

            }
          }
        }
      }
      // These flags are set whatever happened above, even for a null value or an error handled by
      // the context, so the same pending value is not pushed again on the next execute.
      PendingValue.ValueInUse = true;
      PendingValue.ValueModified = false;
    }

    private void SetPendingValueAndType(TAdoDbxConnection Connection, TDBXProxyParameter Parameter, TDBXWritableValue ParameterValue, TDBXProxyPendingValue PendingValue)
    {
      int dataType = 0;
      int subType = 0;
      // The parameter type is inferred from the .NET type of the value. When no mapping is found,
      // dataType stays 0 and nothing is written.
      TAdoDbxProviderFactory.SystemToDbxType(TAdoDbxProviderFactory.MetaTAdoDbxProviderFactory.Instance, Connection, PendingValue.Value.GetType(), ref dataType, ref subType);
      if (dataType != 0)
      {
        Parameter.DataType = dataType;
        Parameter.SubType = subType;
        // This calls back into SetPendingValueCallback with the new DataType and the value the
        // driver parameter makes for it, so the recursion ends: DataType is no longer 0 and case 0
        // is not reached again.
        Parameter.SetPendingValue(Connection, new TSetPendingValueCallback(SetPendingValueCallback));
      }
    }

    internal long RowsAffected
    {
      get
      {
        long rowsAffected;

        rowsAffected = GetRowsAffected();
        return rowsAffected;
      }

    }

    private long GetRowsAffected()
    {
      long rowsAffected;

      rowsAffected = FDBXCommand.RowsAffected;
      return rowsAffected;
    }

    internal int CommandTimeout
    {
      get
      {
        int timeout;

        timeout = GetCommandTimeout();
        return timeout;
      }

      set
      {
        SetCommandTimeout(value);
      }

    }

    private int GetCommandTimeout()
    {
      int timeout;

      timeout = FDBXCommand.CommandTimeout;
      return timeout;
    }

    private void SetCommandTimeout(int Value)
    {
      FDBXCommand.CommandTimeout = Value;
    }

    internal void SetPendingParameterValues(TAdoDbxConnection Connection, TDBXProxyParameterList Parameters)
    {
      int first;
      int last;
      int index;
      first = 0;
      last = Parameters.Count - 1;
      if (last >= first)
      {
        index = first;
        do
        {
          Parameters[index].SetPendingValue(Connection, new TSetPendingValueCallback(SetPendingValueCallback));
          index++;
        } while (index != (last + 1));
      }
    }

    private TDBXCommand UpdateCommandCallback(TDBXProxyCommand ProxyCommand, TDBXCommand ExistingCommand)
    {
      int first;
      int last;
      int index;
      TDBXCommand command;
      TDBXParameter parameter;
      command = ExistingCommand;
      // An existing driver command is reused only while its connection is open. The check reads
      // the private FConnection field by reflection, and it throws if that field is missing.
      if ((ExistingCommand == null) || !(ExistingCommand.GetType().GetField("FConnection", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(ExistingCommand) as TDBXConnection).IsOpen)
      {
        command = FDBXConnection.CreateCommand();
        ProxyCommand.AssignTo(command);
      }
      // Parameters are rebuilt from the proxy only when the driver command has none. A reused
      // command keeps its own parameter objects.
      if (command.Parameters.Count == 0)
      {
        TDBXParameterList commandParameters;
        commandParameters = command.Parameters;
        first = 0;
        last = ProxyCommand.Parameters.Count - 1;
        if (last >= first)
        {
          index = first;
          do
          {
            parameter = ProxyCommand.Parameters[index].ResetParameter(new TCreateParameterCallback(CreateParameterCallback));
            commandParameters.AddParameter(parameter);
            index++;
          } while (index != (last + 1));
        }
      }
      return command;
    }

    private TDBXProxyExecutableCommand(TDBXContext Context, TDBXConnection Connection, TDBXProxyCommand Command, TDBXProxyDbObjectFactory DbObjectFactory)
    {
      FDBXConnection = Connection;
      FDBXProxyCommand = Command;
      FDBXContext = Context;
      FDbObjectFactory = DbObjectFactory;
      // ResetCommand may call UpdateCommandCallback, and that callback uses FDBXConnection and
      // FDBXContext. Those fields must therefore be set before this line.
      FDBXCommand = Command.ResetCommand(new TUpdateCommandCallback(this.UpdateCommandCallback));
    }

    private void Dispose()
    {
      FDBXConnection = null;
      FDBXContext = null;
      FDBXCommand = null;
      FDBXProxyCommand = null;
    }

    private void SaveParameterValues()
    {
      int first;
      int last;
      int index;
      if (FSaveParameterValues)
      {
        // The flag is cleared first, so output values are copied at most once per execution.
        FSaveParameterValues = false;
        first = 0;
        last = FDBXProxyCommand.Parameters.Count - 1;
        if (last >= first)
        {
          index = first;
          do
          {
            FDBXProxyCommand.Parameters[index].SaveParameterValue(new TSaveParameterValueCallback(this.SaveParameterValueCallback));
            index++;
          } while (index != (last + 1));
        }
      }
    }
  }

  [TUnitName("ZaldeTix.AdoDbxClientProvider")]
  public abstract partial class TDBXProxyDbObjectFactory
  {
    internal abstract DbDataReader CreateDataReader(TDBXContext Context, TDBXCommand Command, TDBXReader Reader, CommandBehavior Behavior);

    public void Free()
    {
      TObjectHelper.Free(this);
    }

    [return: TAliasType(typeof(TClass))]
    public TClass ClassType()
    {
      return TObjectHelper.ClassType(this);
    }

    [TMethod(4u)]
    public static string ClassName(_TypeRef_TDBXProxyDbObjectFactory Self)
    {
      return TObjectHelper.ClassName(Self);
    }

    [TMethod(4u)]
    public static bool ClassNameIs(_TypeRef_TDBXProxyDbObjectFactory Self, [In] string Name)
    {
      return TObjectHelper.ClassNameIs(Self, Name);
    }

    [TMethod(4u)]
    [return: TAliasType(typeof(TClass))]
    public static TClass ClassParent(_TypeRef_TDBXProxyDbObjectFactory Self)
    {
      return TObjectHelper.ClassParent(Self);
    }

    [TMethod(4u)]
    public static Type ClassInfo(_TypeRef_TDBXProxyDbObjectFactory Self)
    {
      return TObjectHelper.ClassInfo(Self);
    }

    [TMethod(4u)]
    public static bool InheritsFrom(_TypeRef_TDBXProxyDbObjectFactory Self, TClass AClass)
    {
      return TObjectHelper.InheritsFrom(Self, AClass);
    }

    [TMethod(4u)]
    public static MemberInfo MethodAddress(_TypeRef_TDBXProxyDbObjectFactory Self, [In] string AName)
    {
      return TObjectHelper.MethodAddress(Self, AName);
    }

    [TMethod(4u)]
    public static string MethodName(_TypeRef_TDBXProxyDbObjectFactory Self, MemberInfo ACode)
    {
      return TObjectHelper.MethodName(Self, ACode);
    }

    public object FieldAddress([In] string AName)
    {
      return TObjectHelper.FieldAddress(this, AName);
    }

    public void Dispatch(ref object Message)
    {
      TObjectHelper.Dispatch(this, ref Message);
    }

    static TDBXProxyDbObjectFactory()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.AdoDbxClientProvider).TypeHandle);
    }

    public TDBXProxyDbObjectFactory()
    {
    }
  }
}

namespace ZaldeTix
{
  internal class TAdoDbxProxyDbObjectFactory:TDBXProxyDbObjectFactory
  {
    private TAdoDbxConnection FConnection;
    internal TAdoDbxProxyDbObjectFactory(TAdoDbxConnection Connection)
    {
      FConnection = Connection;
    }

    internal override DbDataReader CreateDataReader(TDBXContext Context, TDBXCommand Command, TDBXReader Reader, CommandBehavior Behavior)
    {
      DbDataReader dataReader;
      dataReader = new TAdoDbxDataReader(Context, Command, Reader, Behavior, FConnection);
      return dataReader;
    }
    static TAdoDbxProxyDbObjectFactory()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.AdoDbxClientProvider).TypeHandle);
    }
  }
}
