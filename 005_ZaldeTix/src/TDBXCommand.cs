/*
 * Defines the abstract base of a database command: it holds the statement text and type, a
 * parameter list, the last reader it produced and open/prepared flags, and leaves the driver work
 * to the Derived* methods. ExecuteQuery and ExecuteUpdate run the same sequence: CommandExecuting
 * opens the command, closes any earlier reader and prepares and binds parameters when some exist;
 * then the derived execute runs; then CommandExecuted bumps the parameter row's generation. Close
 * undoes this by emptying the free-on-execute list, closing the reader, freeing the parameters and
 * calling DerivedClose. The owning connection calls ConnectionClosing, after which Open refuses to
 * reopen.
 */
using System;
using Elrevia.Delphi;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;

namespace ZaldeTix
{
	[TUnitNameAttribute("ZaldeTix.DBXCommon")]
	public abstract partial class TDBXCommand : IDisposable
	{

		internal string FCommandType;

		internal string FText;

		/// <summary>
		/// Reader from the latest ExecuteQuery or GetNextReader; each new execution or Close
		/// detaches and closes it first.
		/// </summary>
		internal TDBXReader FLastReader;

		internal bool FOpen;

		internal bool FPrepared;

		internal int FCommandTimeout;

		internal TDBXConnection FConnection;

		/// <summary>
		/// Set only by ConnectionClosing; once true, Open raises an error instead of calling
		/// DerivedOpen.
		/// </summary>
		internal bool FConnectionClosed;

		internal TObjectList FFreeOnCloseList;

		protected TDBXParameterList FParameters;

		protected internal TDBXContext FDBXContext;

		protected internal bool Disposed_;

		protected internal abstract void SetRowSetSize([In] long RowSetSize);

		protected internal abstract void SetMaxBlobSize([In] long MaxBlobSize);
		
		protected internal abstract long GetRowsAffected();

		protected internal abstract TDBXReader DerivedGetNextReader();

		protected internal abstract void DerivedOpen();

		protected internal abstract void DerivedClose();

		protected internal abstract void DerivedPrepare();

		protected internal abstract TDBXReader DerivedExecuteQuery();

		protected internal abstract void DerivedExecuteUpdate();
		
		/// <summary>
		/// Order matters: Open must run before Prepare and SetParameters reach the driver, and
		/// CloseReader runs before execution so a still-open reader does not overlap the new
		/// result. Parameters are bound only when the list exists and is non-empty, so a command
		/// with no parameters is never prepared here.
		/// </summary>
		internal void CommandExecuting()
		{
			if (FFreeOnCloseList != null)
			{
				FreeOnExecuteObjects();
			}
			Open();
			CloseReader();
			if (FParameters != null && FParameters.Count > 0)
			{
				if (!FPrepared)
				{
					Prepare();
				}
				SetParameters();
			}
		}

		internal void CommandExecuted()
		{
			// The generation count rises once per successful execution; it is skipped when no
			// parameter row exists.
			if (FParameters != null && FParameters.FParameterRow != null)
			{
				TDBXRow FParameterRow_ = FParameters.FParameterRow;
				FParameterRow_.FGeneration++;
			}
		}

		/// <summary>
		/// Driver-side values are cleared first, then each parameter writes its own value, in list
		/// order from index 0.
		/// </summary>
		internal void SetParameters()
		{
			DerivedClearParameters();
			int i;
			for (i = 0; i <= FParameters.Count - 1; i++)
			{
				FParameters[i].SetParameter();
			}
		}
		
		/// <summary>
		/// The command is removed from the connection before Close, and the flag is set last, so
		/// any later Open fails.
		/// </summary>
		internal void ConnectionClosing()
		{
			FConnection.RemoveCommand(this);
			Close();
			FConnectionClosed = true;
		}

		internal void FreeOnExecuteObjects()
		{
			if (FFreeOnCloseList != null)
			{
				FFreeOnCloseList.Clear();
			}
		}

		/// <summary>
		/// Reports error 27 through the context when one exists, otherwise throws the error
		/// directly.
		/// </summary>
		protected void NotImplemented()
		{
			if (FDBXContext == null)
			{
				TDBXError E_ = new TDBXError(27, Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SNotImplemented"));
				throw E_;
			}
			else
			{
				FDBXContext.Error(27, Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SNotImplemented"));
			}
		}
		
		protected internal TDBXCommand(TDBXContext DBXContext) 
		{
			FCommandType = "Dbx.SQL";
			FDBXContext = DBXContext;
		}

		/// <summary>
		/// The reader's back link is cleared before it is closed, so the reader no longer points at
		/// this command.
		/// </summary>
		protected internal virtual void CloseReader()
		{
			if (FLastReader != null)
			{
				FLastReader.FCommand = null;
				FLastReader.CommandCloseReader();
				FLastReader = null;
			}
		}

		/// <summary>
		/// An identical type string changes nothing. A different one closes an open command first,
		/// which also frees its parameters and clears the prepared flag.
		/// </summary>
		protected internal virtual void SetCommandType([In] string CommandType)
		{
			if (Elrevia.Delphi.Units.System.CompareStr(FCommandType, CommandType) != 0)
			{
				if (FOpen)
				{
					Close();
				}
				FCommandType = CommandType;
			}
		}

		protected internal virtual string GetCommandType()
		{
			string result;
			result = FCommandType;
			return result;
		}

		protected internal virtual string GetText()
		{
			string result;
			result = FText;
			return result;
		}

		/// <summary>
		/// The prepared flag is always reset, so the next parameterised execution prepares again.
		/// Example: open, prepared, two parameters, new text differs, so Close runs and the
		/// parameter list is freed; with no parameters the command stays open.
		/// </summary>
		protected internal virtual void SetText([In] string Value)
		{
			if (FOpen && FPrepared && FParameters != null && FParameters.Count > 0 && Elrevia.Delphi.Units.System.CompareStr(FText, Value) != 0)
			{
				Close();
			}
			FPrepared = false;
			FText = Value;
		}

		protected internal virtual void SetCommandTimeout([In] int Timeout)
		{
			FCommandTimeout = Timeout;
		}

		protected internal virtual int GetCommandTimeout()
		{
			int result;
			result = FCommandTimeout;
			return result;
		}

		protected internal virtual TDBXErrorEvent GetErrorEvent()
		{
			TDBXErrorEvent result;
			result = FDBXContext.get_OnError();
			return result;
		}

		protected internal virtual TDBXRow CreateParameterRow()
		{
			NotImplemented();
			TDBXRow result = null;
			return result;
		}

		protected internal virtual void CreateParameters(TDBXCommand Command)
		{
			FParameters = new TDBXParameterList(FDBXContext, Command);
		}

		/// <summary>
		/// Opens the command first, then builds the list on first use. Close frees the list, so the
		/// next call after Close creates a new, empty one.
		/// </summary>
		protected internal virtual TDBXParameterList GetParameters()
		{
			Open();
			if (FParameters == null)
			{
				CreateParameters(this);
			}
			TDBXParameterList result;
			result = FParameters;
			return result;
		}

		/// <summary>
		/// Calls DerivedOpen at most once per open period; FOpen is set only after DerivedOpen
		/// returns.
		/// </summary>
		protected internal virtual void Open()
		{
			if (!FOpen)
			{
				if (FConnectionClosed)
				{
					throw new TDBXError(30, Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SConnectionClosed"));
				}
				DerivedOpen();
				FOpen = true;
			}
		}

		protected internal virtual void DerivedClearParameters()
		{
		}
		
		/// <summary>
		/// Guarded by Disposed_, so a second call does nothing. Close runs before the command is
		/// removed from its connection.
		/// </summary>
		[TIdentifierAttribute("Destroy")]
		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				Close();
				object tmp_ = FFreeOnCloseList;
				SysUtils.FreeAndNil(ref tmp_);
				FFreeOnCloseList = (Elrevia.Vcl.Contnrs.TObjectList)tmp_;
				if (FConnection != null)
				{
					FConnection.RemoveCommand(this);
				}
				Disposed_ = true;
			}
		}

		/// <summary>
		/// The list is created on first use with OwnsObjects set; it is cleared at each execution
		/// start and on Close and freed on Dispose.
		/// </summary>
		public void FreeOnExecute(Object Value)
		{
			if (FFreeOnCloseList == null)
			{
				FFreeOnCloseList = new TObjectList();
				FFreeOnCloseList.OwnsObjects = true;
			}
			FFreeOnCloseList.Add(Value);
		}

		/// <summary>
		/// Parameters and the reader are released even when the command is not open; DerivedClose
		/// runs only when it is open, and only then is the prepared flag reset.
		/// </summary>
		public virtual void Close()
		{
			if (FFreeOnCloseList != null)
			{
				FreeOnExecuteObjects();
			}
			CloseReader();
			object tmp_ = FParameters;
			SysUtils.FreeAndNil(ref tmp_);
			FParameters = (TDBXParameterList)tmp_;
			if (FOpen)
			{
				DerivedClose();
				FOpen = false;
				FPrepared = false;
			}
		}

		/// <summary>
		/// Opens the command if needed; a second Prepare while already prepared reports an error
		/// through the context before DerivedPrepare would run again.
		/// </summary>
		public virtual void Prepare()
		{
			Open();
			if (FPrepared)
			{
				FDBXContext.Error(30, Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SAlreadyPrepared"));
			}
			DerivedPrepare();
			FPrepared = true;
		}

		/// <summary>
		/// Empty text is reported as an error before any execution work. A non-null reader gets
		/// this command as its owner and becomes FLastReader, so the next execution or Close closes
		/// it.
		/// </summary>
		public virtual TDBXReader ExecuteQuery()
		{
			TDBXReader result;

			if (Elrevia.Delphi.Units.System.CompareStr(FText, "") == 0)
			{
				FDBXContext.Error(30, Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SNoStatementToExecute"));
			}
			CommandExecuting();
			TDBXReader LTemp_ = DerivedExecuteQuery();
			if (LTemp_ != null)
			{
				LTemp_.FCommand = this;
			}
			FLastReader = LTemp_;
			CommandExecuted();
			result = LTemp_;
			return result;
		}

		/// <summary>
		/// Same sequence as ExecuteQuery, but no reader is kept.
		/// </summary>
		public virtual void ExecuteUpdate()
		{
			if (Elrevia.Delphi.Units.System.CompareStr(FText, "") == 0)
			{
				FDBXContext.Error(30, Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SNoStatementToExecute"));
			}
			CommandExecuting();
			DerivedExecuteUpdate();
			CommandExecuted();
		}

		public virtual TDBXReader GetNextReader()
		{
			TDBXReader result;
			// The current reader is closed before the next one is fetched. The new reader is
			// stored in FLastReader, so a later CloseReader closes it.
			CloseReader();
			TDBXReader LTemp_ = DerivedGetNextReader();
			if (LTemp_ != null)
			{
				LTemp_.FCommand = this;
			}
			FLastReader = LTemp_;
			result = LTemp_;
			return result;
		}

		/// <summary>
		/// Only constructs the parameter with this command's context; it is not added to Parameters
		/// here.
		/// </summary>
		public virtual TDBXParameter CreateParameter()
		{
			TDBXParameter result;
			result = new TDBXParameter(FDBXContext);
			return result;
		}
        
		[Browsable(false)]
		public long RowsAffected
		{
			get
			{
				long result;
				result = GetRowsAffected();
				return result;
			}
		}

		[Browsable(false)]
		public string Text
		{
			get
			{
				string result;
				result = GetText();
				return result;
			}
			[param: In]
			set
			{
				SetText(value);
			}
		}

		/// <summary>
		/// Write-only; the value goes straight to the driver through SetRowSetSize.
		/// </summary>
		[Browsable(false)]
		public long RowSetSize
		{
			[param: In]
			set
			{
				SetRowSetSize(value);
			}
		}

		[Browsable(false)]
		public long MaxBlobSize
		{
			[param: In]
			set
			{
				SetMaxBlobSize(value);
			}
		}

		[Browsable(false)]
		public string CommandType
		{
			get
			{
				string result;
				result = GetCommandType();
				return result;
			}
			[param: In]
			set
			{
				SetCommandType(value);
			}
		}

		/// <summary>
		/// Reading this property opens the command as a side effect.
		/// </summary>
		[Browsable(false)]
		public TDBXParameterList Parameters
		{
			get
			{
				TDBXParameterList result;
				result = GetParameters();
				return result;
			}
		}

		[Browsable(false)]
		public TDBXErrorEvent OnErrorEvent
		{
			// Synchronized on the instance; the handler comes from the shared context, not from
			// the command.
			[MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				TDBXErrorEvent result;
				result = GetErrorEvent();
				return result;
			}
		}

		[Browsable(false)]
		public bool IsPrepared
		{
			get
			{
				bool result;
				result = FPrepared;
				return result;
			}
		}

		[Browsable(false)]
		public int CommandTimeout
		{
			get
			{
				int result;
				result = GetCommandTimeout();
				return result;
			}
			[param: In]
			set
			{
				SetCommandTimeout(value);
			}
		}

		public void Free()
		{
			TObjectHelper.Free(this);
		}

		[return: TAliasType(typeof(ClassReference))]
		public ClassReference ClassType()
		{
			ClassReference result;
			result = TObjectHelper.ClassType(this);
			return result;
		}

		[TMethodAttribute(4u)]
		public static string ClassName(bs Self)
		{
			string result;
			result = TObjectHelper.ClassName(Self);
			return result;
		}

		[TMethodAttribute(4u)]
		public static bool ClassNameIs(bs Self, [In] string Name)
		{
			bool result;
			result = TObjectHelper.ClassNameIs(Self, Name);
			return result;
		}

		[TMethodAttribute(4u)]
		[return: TAliasType(typeof(ClassReference))]
		public static ClassReference ClassParent(bs Self)
		{
			ClassReference result;
			result = TObjectHelper.ClassParent(Self);
			return result;
		}

		[TMethodAttribute(4u)]
		public static Type ClassInfo(bs Self)
		{
			Type result;
			result = TObjectHelper.ClassInfo(Self);
			return result;
		}

		[TMethodAttribute(4u)]
		public static bool InheritsFrom(bs Self, ClassReference AClass)
		{
			bool result;
			result = TObjectHelper.InheritsFrom(Self, AClass);
			return result;
		}

		[TMethodAttribute(4u)]
		public static System.Reflection.MemberInfo MethodAddress(bs Self, [In] string AName)
		{
			System.Reflection.MemberInfo result;
			result = TObjectHelper.MethodAddress(Self, AName);
			return result;
		}

		[TMethodAttribute(4u)]
		public static string MethodName(bs Self, System.Reflection.MemberInfo ACode)
		{
			string result;
			result = TObjectHelper.MethodName(Self, ACode);
			return result;
		}
		public object FieldAddress([In] string AName)
		{
			object result;
			result = TObjectHelper.FieldAddress(this, AName);
			return result;
		}

		public void Dispatch(ref Object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}

		/// <summary>
		/// Forces the class constructor of the DBXCommon unit type to run before this type is used.
		/// </summary>
		static TDBXCommand()
		{
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXCommon).TypeHandle);
		}
	}
}
