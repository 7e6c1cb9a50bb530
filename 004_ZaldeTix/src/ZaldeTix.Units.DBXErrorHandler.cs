/*
 * Abstract callback through which a subclass receives an error code, its message and the related
 * exception.
 */
using System;
using ZaldeTix.Common;
using ZaldeTix.Schema;
namespace ZaldeTix
{
	#region Types
	public abstract class TDBXErrorHandler
	{
		public abstract void HandleError(int ErrorCode, string ErrorMessage, System.Exception Ex);
	}
	#endregion
}
