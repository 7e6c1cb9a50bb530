using System;

namespace Elrevia.Vcl.Classes
{
	/// <summary>
	/// Raised by TReader and by the streams on data they cannot read.
	/// </summary>
	public partial class EReadError : EFilerError
	{
		public EReadError(string message) : base(message)
		{
		}

		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public partial class MetaEReadError : Elrevia.Delphi.ClassReference
		{
			public static readonly MetaEReadError Instance = new MetaEReadError();
			public MetaEReadError() { FInstanceTypeHandle = typeof(EReadError).TypeHandle; }
		}
	}

	/// <summary>
	/// Raised by the streams when they cannot write all they are given.
	/// </summary>
	public partial class EWriteError : EFilerError
	{
		public EWriteError(string message) : base(message)
		{
		}
	}
}
