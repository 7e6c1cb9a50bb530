/*
 * Wraps another callback and forwards both Execute overloads to it. The wrapper keeps its own copy
 * of the ordinal, connection handler and server object. These are pushed to the current delegate
 * whenever they change and copied onto any delegate assigned later, so the inner callback gets the
 * same settings in either order. Dispose frees the wrapped callback.
 */
using System;
using System.ComponentModel;
using System.Runtime;
using System.Runtime.InteropServices;

namespace ZaldeTix
{
	[Elrevia.Delphi.TUnitName("ZaldeTix.DBXJSON")]
	public class TDBXCallbackDelegate : TDBXCallback, IDisposable
	{
		protected internal bool Disposed_;

		internal TDBXCallback FDelegate;

		internal object FConnectionHandler;

		internal object FDsServer;

		internal int FOrdinal;

		[Elrevia.Delphi.TIdentifier("Destroy")]
		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				// FreeAndNil takes an object reference, so the field goes through a temporary and
				// is read back afterwards, leaving it null.
				object obj = FDelegate;
				Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref obj);
				FDelegate = (obj as TDBXCallback);
				Disposed_ = true;
			}
		}

		public override TJSONValue Execute([In] TJSONValue Arg)
		{
			return FDelegate.Execute(Arg);
		}

		public override object Execute(object Arg)
		{
			return FDelegate.Execute(Arg);
		}

		/// <summary>
		/// Assigning null keeps the stored settings so they can be applied to the next delegate.
		/// </summary>
		protected internal virtual void SetDelegate([In] TDBXCallback Callback)
		{
			FDelegate = Callback;
			if (FDelegate != null)
			{
				FDelegate.Ordinal = FOrdinal;
				FDelegate.ConnectionHandler = FConnectionHandler;
				FDelegate.DsServer = FDsServer;
			}
		}

		protected internal virtual TDBXCallback GetDelegate()
		{
			return FDelegate;
		}

		protected internal override void SetConnectionHandler([In] object ConnectionHandler)
		{
			FConnectionHandler = ConnectionHandler;
			if (FDelegate != null)
			{
				FDelegate.ConnectionHandler = ConnectionHandler;
			}
		}

		protected internal override void SetOrdinal([In] int Ordinal)
		{
			FOrdinal = Ordinal;
			if (FDelegate != null)
			{
				FDelegate.Ordinal = Ordinal;
			}
		}

		protected internal override void SetDsServer([In] object DsServer)
		{
			FDsServer = DsServer;
			if (FDelegate != null)
			{
				FDelegate.DsServer = DsServer;
			}
		}

		protected internal override bool IsConnectionLost()
		{
			if (FDelegate != null)
			{
				return FDelegate.ConnectionLost;
			}
			// With no delegate assigned, the connection is reported as not lost.
			return false;
		}

		[Browsable(false)]
		public TDBXCallback Delegate
		{
			get
			{
				return GetDelegate();
			}
			[param: In]
			set
			{
				SetDelegate(value);
			}
		}
	}
}
