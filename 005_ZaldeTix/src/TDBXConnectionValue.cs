/*
 * Stores a connection object as a parameter value and tracks nullness with FIsNull rather than
 * with the field itself.
 */
using System;
using System.Runtime;
using System.Runtime.InteropServices;

namespace ZaldeTix
{
	[Elrevia.Delphi.TUnitName("ZaldeTix.DBXCommon")]
	public class TDBXConnectionValue : TDBXWritableValue
	{
		internal TDBXConnection FDBXConnection;

		/// <summary>
		/// Empty, so the connection is never written into the row.
		/// </summary>
		internal override void SetRowValue()
		{
		}

		[Elrevia.Delphi.TIdentifier("Destroy")]
		public override void Dispose()
		{
			if (!Disposed_)
			{
				base.Dispose();
				Disposed_ = true;
			}
		}

		public override bool IsNull()
		{
			return (int)FIsNull != 0;
		}

		public override TDBXConnection GetDBXConnection()
		{
			return FDBXConnection;
		}

		public override void SetDBXConnection([In] TDBXConnection Value)
		{
			// A null connection is routed to SetNull and the stored reference is left unchanged
			// here.
			if (Value == null)
			{
				SetNull();
				return;
			}
			FIsNull = (Elrevia.Delphi.LongBool)0;
			FDBXConnection = Value;
		}

		public override void SetValue([In] TDBXValue Value)
		{
			if (Value.IsNull())
			{
				SetNull();
			}
			else
			{
				SetDBXConnection(Value.GetDBXConnection());
			}
		}

		protected internal TDBXConnectionValue(TDBXValueType ValueType)
			: base(ValueType)
		{
		}
	}
}
