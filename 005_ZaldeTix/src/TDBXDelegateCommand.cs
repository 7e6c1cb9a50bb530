/*
 * TDBXDelegateCommand wraps another TDBXCommand given to its constructor and forwards everything
 * to it: property access, parameter creation, the Derived* lifecycle hooks and the public
 * execution calls. A subclass can override selected members while the rest keep reaching the inner
 * command. Setting Text or CommandType first calls Close on the wrapper, while the other setters
 * pass straight through. The wrapper owns the inner command and frees it in Dispose before its own
 * base disposal runs.
 */
using System;
using System.Data;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using ZaldeTix;

namespace ZaldeTix
{
[TUnitName(@"ZaldeTix.DBXDelegate")]
public class TDBXDelegateCommand : TDBXCommand
{
	/// <summary>
	/// Set once in the constructor and freed in Dispose. Every forwarding member dereferences it,
	/// so all of them throw a NullReferenceException if it is null.
	/// </summary>
	protected TDBXCommand FCommand;
	/// <summary>
	/// Close runs before the inner value changes, so anything still open under the old command type
	/// is closed first.
	/// </summary>
	protected internal override void SetCommandType( [In] String Value)
	{
		Close();
		FCommand.CommandType = Value;
	}

	protected internal override String GetCommandType()
	{
		String Result = FCommand.CommandType;
		return Result;
	}

	protected internal override String GetText()
	{
		String Result = FCommand.Text;
		return Result;
	}

	/// <summary>
	/// Same order as SetCommandType: close first, then change the text on the inner command.
	/// </summary>
	protected internal override void SetText( [In] String Value)
	{
		Close();
		FCommand.Text = Value;
	}

	/// <summary>
	/// RowSetSize, MaxBlobSize and CommandTimeout are forwarded without closing anything first,
	/// unlike Text and CommandType.
	/// </summary>
	protected internal override void SetRowSetSize( [In] Int64 Value)
	{
		FCommand.RowSetSize = Value;
	}

	protected internal override void SetMaxBlobSize( [In] Int64 MaxBlobSize)
	{
		FCommand.MaxBlobSize = MaxBlobSize;
	}

	protected internal override Int64 GetRowsAffected()
	{
		Int64 Result = FCommand.RowsAffected;
		return Result;
	}

	protected internal override void SetCommandTimeout( [In] int Timeout)
	{
		FCommand.CommandTimeout = Timeout;
	}

	protected internal override int GetCommandTimeout()
	{
		int Result = FCommand.CommandTimeout;
		return Result;
	}

	/// <summary>
	/// Returns the inner command's OnErrorEvent, so the handler reported is whatever was registered
	/// on the wrapped command.
	/// </summary>
	protected internal override TDBXErrorEvent GetErrorEvent()
	{
		TDBXErrorEvent Result = FCommand.OnErrorEvent;
		return Result;
	}

	protected internal override TDBXRow CreateParameterRow()
	{
		TDBXRow Result = FCommand.CreateParameterRow();
		return Result;
	}

	protected internal override void CreateParameters([In, Out] TDBXCommand Command)
	{
		FCommand.CreateParameters(Command);
	}

	protected internal override TDBXParameterList GetParameters()
	{
		TDBXParameterList Result = FCommand.GetParameters();
		return Result;
	}

	/// <summary>
	/// Open and the Derived* hooks call straight into the inner command, so any lifecycle step that
	/// reaches these overrides runs on the wrapped command.
	/// </summary>
	protected internal override void Open()
	{
		FCommand.Open();
	}

	protected internal override TDBXReader DerivedGetNextReader()
	{
		TDBXReader Result = FCommand.DerivedGetNextReader();
		return Result;
	}

	protected internal override void DerivedOpen()
	{
		FCommand.DerivedOpen();
	}

	protected internal override void DerivedClose()
	{
		FCommand.DerivedClose();
	}

	protected internal override void DerivedPrepare()
	{
		FCommand.DerivedPrepare();
	}

	protected internal override TDBXReader DerivedExecuteQuery()
	{
		TDBXReader Result = FCommand.DerivedExecuteQuery();
		return Result;
	}

	protected internal override void DerivedExecuteUpdate()
	{
		FCommand.DerivedExecuteUpdate();
	}

	protected internal override void DerivedClearParameters()
	{
		FCommand.DerivedClearParameters();
	}

	/// <summary>
	/// The base receives only the context. Command is stored without a check and becomes the target
	/// of every forwarded call.
	/// </summary>
	public TDBXDelegateCommand( [In] TDBXContext DBXContext,  [In] TDBXCommand Command)
		 : base(DBXContext)
	{
		FCommand = Command;
	}

	/// <summary>
	/// The Disposed_ guard turns a second Dispose into a no-op.
	/// </summary>
	[TIdentifier(@"Destroy")]
	public override void Dispose()
	{
		if ( ! Disposed_ )
		{
			// FreeAndNil takes a ref object, so the field is copied into an object local and
			// passed in. The local is then cast back into FCommand.
			object Command = FCommand;
			Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref Command);
			FCommand = Command as TDBXCommand;
			// The inner command is freed before the base disposal runs.
			base.Dispose();
			Disposed_ = true;
		}
	}

	/// <summary>
	/// These public entry points call the inner command's public methods rather than its Derived*
	/// hooks.
	/// </summary>
	public override void Prepare()
	{
		FCommand.Prepare();
	}

	public override TDBXReader ExecuteQuery()
	{
		TDBXReader Result = FCommand.ExecuteQuery();
		return Result;
	}

	public override void ExecuteUpdate()
	{
		FCommand.ExecuteUpdate();
	}

	public override TDBXReader GetNextReader()
	{
		TDBXReader Result = FCommand.GetNextReader();
		return Result;
	}

	public override TDBXParameter CreateParameter()
	{
		TDBXParameter Result = FCommand.CreateParameter();
		return Result;
	}

}
}
