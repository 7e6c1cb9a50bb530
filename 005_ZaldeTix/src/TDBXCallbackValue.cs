/*
 * Holds a reference-counted callback as a parameter value. The constructor starts it with an empty
 * TDBXCallbackDelegate, so the value is non-null from the start. Setting a callback takes a
 * reference on the new one before releasing the old, then marks the value as set and pending.
 * SetRowValue later passes that callback to the row. The ordinal and connection handler setters
 * are forwarded to whichever callback is currently held.
 */
using System.ComponentModel;
using System.Runtime;
using System.Runtime.InteropServices;

namespace ZaldeTix
{
	[Elrevia.Delphi.TUnitName("ZaldeTix.DBXCommon")]
	public class TDBXCallbackValue : TDBXWritableValue
	{
		internal TDBXCallback FDbxCallback;

		public TDBXCallbackValue([In] TDBXValueType ValueType)
			: base(ValueType)
		{
			FDbxCallback = new TDBXCallbackDelegate();
			FDbxCallback.AddRef();
		}

		[Elrevia.Delphi.TIdentifier("Destroy")]
		public override void Dispose()
		{
			if (!Disposed_)
			{
				if (FDbxCallback != null)
				{
					FDbxCallback.Release();
				}
				FDbxCallback = null;
				Disposed_ = true;
			}
		}

		/// <summary>
		/// Nullness is defined only by whether a callback is held; FIsNull is not consulted here.
		/// </summary>
		public override bool IsNull()
		{
			return FDbxCallback == null;
		}

		internal override void SetRowValue()
		{
			FDbxRow.SetCallbackValue(this, FDbxCallback);
		}

		public override void SetCallbackValue([In] TDBXCallback Value)
		{
			// Adding the new reference before releasing the old keeps the count above zero when
			// the same callback is set again.
			if (Value != null)
			{
				Value.AddRef();
			}
			if (FDbxCallback != null)
			{
				FDbxCallback.Release();
			}
			FDbxCallback = Value;
			FIsNull = (Elrevia.Delphi.LongBool)0;
			FSetPending = true;
		}

		public override TDBXCallback GetCallbackValue()
		{
			return FDbxCallback;
		}

		public virtual void SetOrdinal([In] int Ordinal)
		{
			if (FDbxCallback != null)
			{
				FDbxCallback.Ordinal = Ordinal;
			}
		}

		public virtual void SetConnectionHandler([In] object ConnectionHandler)
		{
			if (FDbxCallback != null)
			{
				FDbxCallback.ConnectionHandler = ConnectionHandler;
			}
		}

		public override void SetObjectValue([In] object Value, [In] bool AInstanceOwner)
		{
			// Null and callback objects go through the reference-counting path, and any other
			// object falls back to the base handling.
			if (Value == null || Value is TDBXCallback)
			{
				SetCallbackValue(Value as TDBXCallback);
			}
			else
			{
				base.SetObjectValue(Value, AInstanceOwner);
			}
		}

		public virtual TDBXCallback CreateCallbackDelegate(int ordinal)
		{
			// Creates a fresh delegate, gives it the ordinal, takes a reference on it and stores
			// it as the held callback.
			FDbxCallback = new TDBXCallbackDelegate();
			FDbxCallback.Ordinal = ordinal;
			FDbxCallback.AddRef();
			return FDbxCallback;
		}

		public override void SetValue([In] TDBXValue Value)
		{
			// A null or null-valued source releases the held callback, which makes IsNull report
			// true.
			if (Value == null || Value.IsNull())
			{
				if (FDbxCallback != null)
				{
					FDbxCallback.Release();
				}
				FDbxCallback = null;
			}
			else
			{
				SetCallbackValue(Value.GetCallbackValue());
			}
		}

		[Browsable(false)]
		public int Ordinal
		{
			[param: In]
			set
			{
				SetOrdinal(value);
			}
		}

		[Browsable(false)]
		public object ConnectionHandler
		{
			[param: In]
			set
			{
				SetConnectionHandler(value);
			}
		}
	}
}
