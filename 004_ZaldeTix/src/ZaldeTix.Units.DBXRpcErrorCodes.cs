/*
 * Numeric codes for categories of RPC errors, held as byte constants so they can be compared
 * directly with received codes.
 */
using ZaldeTix.Common;
using ZaldeTix.Schema;
namespace ZaldeTix
{
	#region Types
	public class TDBXRpcErrorCodes
	{
		public const byte ServerError = 1;
		public const byte ParseError = 2;
		public const byte BadCall = 3;
		public const byte MemberOutOfSequence = 4;
		public const byte ServiceError = 5;
		public const byte ProcedureNotFound = 7;
	}
	#endregion
}
