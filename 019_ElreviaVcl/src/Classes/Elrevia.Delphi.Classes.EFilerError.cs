/*
 * Exception type derived from EStreamError with just the three standard constructors;
 * TRegClassEntry.SetClassRef throws it.
 */
#region Uses

using System;

#endregion

namespace Elrevia.Vcl.Classes
{
	public partial class EFilerError : EStreamError
	{
		public EFilerError()
		{
		}
			
		public EFilerError(string message) : base(message)
		{
		}
			
		public EFilerError(string message, Exception innerException) : base(message, innerException)
		{
		}
	}
}
