using System;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;
using ZaldeTix.Units;

namespace ZaldeTix
{
	/// <summary>
	/// TDBXClientParameter used by the client driver to support calling methods on
	/// a server. It has custom code to know setting parameter values invalidates
	/// the cached parameter block.
	/// </summary>
	[TUnitName("ZaldeTix.DBXClient")]
	public class TDBXClientParameterRow : TDBXJSonRow  /* ZaldeTix.TDBXJSonRow */
	{
		/// <summary>
		/// Client command instance
		/// </summary>
		internal TDBXClientCommand FDbxClientCommand;  /* internal TDBXClientCommand */

		/// <summary>
		/// Create an instance of a TDBXClientParameterRow
		/// </summary>
		/// <param name="DBXContext">DBX context (driver/connection/transaction)</param>
		/// <param name="ReaderHandle">DBX reader handle for the parameter row</param>
		/// <param name="DbxClientCommand">DBX command that will execute the query</param>
		/// <param name="DbxStreamReader">JSon stream reader instance</param>
		/// <param name="DbxStreamWriter">JSon stream writer instance</param>
		/// <param name="DbxRowBuffer">DBX row buffer instance</param>
		protected internal TDBXClientParameterRow(TDBXContext DBXContext, int ReaderHandle, TDBXClientCommand DbxClientCommand, TDBXJSonStreamReader DbxStreamReader, TDBXJSonStreamWriter DbxStreamWriter, TDBXRowBuffer DbxRowBuffer)
			: base(DBXContext, DbxStreamReader, DbxStreamWriter, DbxRowBuffer, false)
		{
			FDbxClientCommand = DbxClientCommand;
		}

		/// <summary>
		/// Client parameter value type has been changed, server must be notified
		/// before the next command execution
		/// </summary>
		/// <param name="ValueType">The new parameter value type</param>
		protected override void SetValueType(TDBXValueType ValueType)  /* override. System.Void; */
		{
			// Only the flag is set; the server is told of the type change on the next prepare or
			// execute.
			FDbxClientCommand.FParameterTypeChange = true;
		}
		/// <summary>
		/// Value being written is not set (value type has been changed but not the value)
		/// </summary>
		/// <param name="Value">The parameter value being written</param>
		protected override void ValueNotSet(TDBXWritableValue Value)  /* override */
		{
			// Output and return values may be left unset and are sent as null; an unset input
			// value raises an error naming its ordinal.
			int direction = (Value as TDBXValue).ValueType.ParameterDirection;
			if ((direction == (int)TDBXParameterDirections.OutParameter) || (direction == (int)TDBXParameterDirections.ReturnParameter))
			{
				SetNull((TDBXValue)Value);
			}
			else
			{
				FDBXContext.Error(11, SysUtils.Format(DBXCommonResStrs.GetResourceString(DBXCommonResStrs.SParameterNotSet), new object[] { SysUtils.IntToStr(((TDBXValue)Value).ValueType.Ordinal) }), null);
			}
		}

		/// <summary>
		/// Destroys the TDBXClientParameterRow
		/// </summary>
		[TIdentifier("Destroy")]
		public override void Dispose()  /* override. */
		{
			if (!Disposed_)
			{
				if (FDbxClientCommand != null)
				{
					// The command's reference to this row is cleared so it does not keep using a
					// disposed row.
					FDbxClientCommand.FParameterRow = null;
				}
				base.Dispose();
				Disposed_ = true;
			}
		}
	}
}
