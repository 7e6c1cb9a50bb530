/*
 * Wraps another command so that each call goes on to the wrapped command through the base class,
 * and selected calls first write a trace line. The context's IsTracing is checked against a
 * category flag before each trace line is built, and the formatter turns the call into text. Every
 * trace line names objects by connection and command id. ExecuteQuery numbers each query it runs
 * and, when reader tracing is on, wraps the returned reader in a tracing reader. The parameter
 * list is built on first use, and each parameter created here gets a tracing wrapper.
 */
using System;

namespace ZaldeTix
{
  using Elrevia.Vcl;

  [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXTrace")]
  public class TDBXTraceCommand : TDBXDelegateCommand
  {
    /// <summary>
    /// Each category is a distinct power of two. The same value is passed to IsTracing to ask
    /// whether the category is enabled, and to Trace to tag the message.
    /// </summary>
    private const int TraceFlagPrepare = 1;
    private const int TraceFlagExecute = 2;
    private const int TraceFlagCommand = 8;
    private const int TraceFlagParameter = 512;
    private const int TraceFlagReader = 1024;

    /// <summary>
    /// Builds the text of every trace line, and is handed on to the parameters, the parameter list
    /// and the readers created by this command.
    /// </summary>
    internal TDBXTraceFormatter FFormatter;
    /// <summary>
    /// Counts ExecuteQuery calls on this command. It starts at zero and is increased before each
    /// query, so the first reader is numbered 1.
    /// </summary>
    internal long FReaderCount;
    internal long FConnectionId;
    internal long FCommandId;
    /// <summary>
    /// Set once in the constructor and returned by GetName, so every trace line from one command
    /// uses the same name.
    /// </summary>
    internal string FCommandName;
    internal string FParametersName;

    /// <summary>
    /// Forwards without checking any flag. Callers test IsTracing first, so message strings are
    /// only built when the category is enabled.
    /// </summary>
    internal void Trace(int TraceFlags, string Message)
    {
      FDBXContext.Trace(TraceFlags, Message);
    }

    /// <summary>
    /// The trace line is written before delegating, so it is logged even if the base call then
    /// throws.
    /// </summary>
    protected internal override void SetCommandType(System.String Value)
    {
      if (FDBXContext.IsTracing(TraceFlagCommand))
      {
        Trace(TraceFlagCommand, FFormatter.SetProperty(GetName(), "CommandType", FFormatter.QuoteString(Value)));
      }
      base.SetCommandType(Value);
    }

    /// <summary>
    /// Getters like this one delegate without tracing.
    /// </summary>
    protected internal override string GetCommandType()
    {
      String Result = base.GetCommandType();
      return Result;
    }

    protected internal override string GetText()
    {
      String Result = base.GetText();
      return Result;
    }

    protected internal override void SetText(String Value)
    {
      if (FDBXContext.IsTracing(TraceFlagCommand))
      {
        Trace(TraceFlagCommand, FFormatter.SetProperty(GetName(), "Text", FFormatter.QuoteString(Value)));
      }
      base.SetText(Value);
    }

    protected internal override void SetRowSetSize(long Value)
    {
      if (FDBXContext.IsTracing(TraceFlagCommand))
      {
        Trace(TraceFlagCommand, FFormatter.SetProperty(GetName(), "RowSetSize", FFormatter.ParamInt64(Value, "")));
      }
      base.SetRowSetSize(Value);
    }

    protected internal override void SetMaxBlobSize(long MaxBlobSize)
    {
      if (FDBXContext.IsTracing(TraceFlagCommand))
      {
        Trace(TraceFlagCommand, FFormatter.SetProperty(GetName(), "MaxBlobsize", FFormatter.ParamInt64(MaxBlobSize, "")));
      }
      base.SetMaxBlobSize(MaxBlobSize);
    }

    /// <summary>
    /// Tracing happens in two steps around the base call. With connection 3 and command 7, a
    /// GetProperty line first assigns "RowsAffectedC3_7". Then a comment line such as
    /// "RowsAffectedC3_7 = 5" records the value that was returned.
    /// </summary>
    protected internal override long GetRowsAffected()
    {
      long Result;
      String RowsAffectedName = null;
      if (FDBXContext.IsTracing(TraceFlagExecute))
      {
        RowsAffectedName = "RowsAffectedC" + Elrevia.Vcl.Units.SysUtils.IntToStr(FConnectionId) + "_" + Elrevia.Vcl.Units.SysUtils.IntToStr(FCommandId);
        Trace(TraceFlagExecute, FFormatter.GetProperty(RowsAffectedName, GetName(), "RowsAffected"));
      }
      Result = base.GetRowsAffected();
      if (FDBXContext.IsTracing(TraceFlagExecute))
      {
        Trace(TraceFlagExecute, FFormatter.Comment(RowsAffectedName + " = " + Elrevia.Vcl.Units.SysUtils.IntToStr(Result)));
      }
      return Result;
    }

    protected internal override void SetCommandTimeout(int Timeout)
    {
      if (FDBXContext.IsTracing(TraceFlagCommand))
      {
        Trace(TraceFlagCommand, FFormatter.SetProperty(GetName(), "CommandTimeout", FFormatter.ParamInt32(Timeout, "")));
      }
      base.SetCommandTimeout(Timeout);
    }

    protected internal override int GetCommandTimeout()
    {
      int Result = base.GetCommandTimeout();
      return Result;
    }

    protected internal override TDBXErrorEvent GetErrorEvent()
    {
      TDBXErrorEvent Result = base.GetErrorEvent();
      return Result;
    }

    protected internal override TDBXRow CreateParameterRow()
    {
      TDBXRow Result = base.CreateParameterRow();
      return Result;
    }

    /// <summary>
    /// Logged under the parameter category, not the command category.
    /// </summary>
    protected internal override void CreateParameters(TDBXCommand Command)
    {
      if (FDBXContext.IsTracing(TraceFlagParameter))
      {
        Trace(TraceFlagParameter, FFormatter.CallProcedure(GetName(), "CreateParameters"));
      }
      base.CreateParameters(Command);
    }

    protected internal override void Open()
    {
      if (FDBXContext.IsTracing(TraceFlagCommand))
      {
        Trace(TraceFlagCommand, FFormatter.CallProcedure(GetName(), "Open"));
      }
      base.Open();
    }

    /// <summary>
    /// Traced as a function call whose result is named plainly "Reader", without connection or
    /// command ids.
    /// </summary>
    protected internal override TDBXReader DerivedGetNextReader()
    {
      if (FDBXContext.IsTracing(TraceFlagReader))
      {
        Trace(TraceFlagReader, FFormatter.CallFunction("Reader", GetName(), "DerivedGetNextReader"));
      }
      TDBXReader Result = base.DerivedGetNextReader();
      return Result;
    }

    protected internal override void DerivedOpen()
    {
      if (FDBXContext.IsTracing(TraceFlagCommand))
      {
        Trace(TraceFlagCommand, FFormatter.CallProcedure(GetName(), "DerivedOpen"));
      }
      base.DerivedOpen();
    }

    protected internal override void DerivedClose()
    {
      if (FDBXContext.IsTracing(TraceFlagCommand))
      {
        Trace(TraceFlagCommand, FFormatter.CallProcedure(GetName(), "DerivedClose"));
      }
      base.DerivedClose();
    }

    /// <summary>
    /// The derived operations are traced the same way as the public ones, each under its own
    /// category.
    /// </summary>
    protected internal override void DerivedPrepare()
    {
      if (FDBXContext.IsTracing(TraceFlagPrepare))
      {
        Trace(TraceFlagPrepare, FFormatter.CallProcedure(GetName(), "DerivedPrepare"));
      }
      base.DerivedPrepare();
    }

    protected internal override TDBXReader DerivedExecuteQuery()
    {
      if (FDBXContext.IsTracing(TraceFlagExecute))
      {
        Trace(TraceFlagExecute, FFormatter.CallFunction("Reader", GetName(), "DerivedExecuteQuery"));
      }
      TDBXReader Result = base.DerivedExecuteQuery();
      return Result;
    }

    protected internal override void DerivedExecuteUpdate()
    {
      if (FDBXContext.IsTracing(TraceFlagExecute))
      {
        Trace(TraceFlagExecute, FFormatter.CallProcedure(GetName(), "DerivedExecuteUpdate"));
      }
      base.DerivedExecuteUpdate();
    }

    protected internal override void DerivedClearParameters()
    {
      if (FDBXContext.IsTracing(TraceFlagCommand))
      {
        Trace(TraceFlagCommand, FFormatter.CallProcedure(GetName(), "DerivedClearParameters"));
      }
      base.DerivedClearParameters();
    }

    /// <summary>
    /// Returns the name computed in the constructor; it is not rebuilt on each call.
    /// </summary>
    protected internal String GetName()
    {
      String Result = FCommandName;
      return Result;
    }

    /// <summary>
    /// Example: ConnectionId 3 and CommandId 7 give the name "CommandC3_7" and the parameter
    /// collection name "CommandC3_7.Parameters".
    /// </summary>
    public TDBXTraceCommand(TDBXCommand Command, TDBXContext DBXContext, TDBXTraceFormatter Formatter, long ConnectionId, long CommandId)
      : base(DBXContext, Command)
    {
      FFormatter = Formatter;
      FConnectionId = ConnectionId;
      FCommandId = CommandId;
      FCommandName = "CommandC" + Elrevia.Vcl.Units.SysUtils.IntToStr(ConnectionId) + "_" + Elrevia.Vcl.Units.SysUtils.IntToStr(CommandId);
      FParametersName = FCommandName + ".Parameters";
    }

    /// <summary>
    /// The Disposed_ guard turns every call after the first into a no-op. The trace line wraps the
    /// command name between the formatter's opening of a FreeAndNil call and its closing.
    /// </summary>
    [Elrevia.Delphi.TIdentifierAttribute("Destroy")]
    public override void Dispose()
    {
      if (!Disposed_)
      {
        if (FDBXContext.IsTracing(TraceFlagCommand))
        {
          Trace(TraceFlagCommand, FFormatter.CallOpenProcedure("", "FreeAndNil") + GetName() + FFormatter.CloseProcedure());
        }
        base.Dispose();
        Disposed_ = true;
      }
    }

    /// <summary>
    /// Wraps the wrapped command's new parameter, passing FParametersName so that its trace lines
    /// refer to this command's parameter collection.
    /// </summary>
    public override TDBXParameter CreateParameter()
    {
      TDBXParameter Result;
      Result = new TDBXTraceParameter(FDBXContext, FCommand.CreateParameter(), FFormatter, FParametersName);
      return Result;
    }

    /// <summary>
    /// Built on first access and reused afterwards. It wraps the wrapped command's own Parameters
    /// and passes on the ids so its trace lines match this command's.
    /// </summary>
    protected internal override TDBXParameterList GetParameters()
    {
      if (FParameters == null)
      {
        FParameters = new TDBXTraceParameterList(this, FCommand.Parameters, FDBXContext, FFormatter, FCommandName, FConnectionId, FCommandId);
      }
      TDBXParameterList Result = FParameters;
      return Result;
    }

    public override void Prepare()
    {
      if (FDBXContext.IsTracing(TraceFlagPrepare))
      {
        Trace(TraceFlagPrepare, FFormatter.CallProcedure(GetName(), "Prepare"));
      }
      base.Prepare();
    }

    /// <summary>
    /// The counter is increased even when tracing is off, so reader numbers stay in step with the
    /// number of queries. For example, the third query on connection 3, command 7 is named
    /// "ReaderC3_7_3".
    /// </summary>
    public override TDBXReader ExecuteQuery()
    {
      FReaderCount++;
      TDBXReader TraceReader;
      if (FDBXContext.IsTracing(TraceFlagExecute))
      {
        String ReaderName = "ReaderC" + Elrevia.Vcl.Units.SysUtils.IntToStr(FConnectionId) + "_" + Elrevia.Vcl.Units.SysUtils.IntToStr(FCommandId) + "_" + Elrevia.Vcl.Units.SysUtils.IntToStr(FReaderCount);
        Trace(TraceFlagCommand, FFormatter.CallFunction(ReaderName, GetName(), "ExecuteQuery"));
      }
      TraceReader = base.ExecuteQuery();
      // The reader is wrapped only when it is non-null and reader tracing is enabled; otherwise
      // the base result is returned unchanged.
      if (TraceReader != null && FDBXContext.IsTracing(TraceFlagReader))
      {
        TraceReader = new TDBXTraceReader(FDBXContext, TraceReader, FFormatter, FConnectionId, FCommandId, FReaderCount);
      }
      return TraceReader;
    }

    public override void ExecuteUpdate()
    {
      if (FDBXContext.IsTracing(TraceFlagExecute))
      {
        Trace(TraceFlagExecute, FFormatter.CallProcedure(GetName(), "ExecuteUpdate"));
      }
      base.ExecuteUpdate();
    }

    public override TDBXReader GetNextReader()
    {
      TDBXReader Result = base.GetNextReader();
      return Result;
    }

    /// <summary>
    /// Forces the static initialization of the ZaldeTix.Units.DBXTrace type to run before this
    /// class is first used.
    /// </summary>
    static TDBXTraceCommand()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXTrace).TypeHandle);
    }
  }
}
