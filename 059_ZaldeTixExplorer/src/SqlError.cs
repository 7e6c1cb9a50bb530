namespace ZaldeTix.Explorer
{
	/// <summary>The code a DBX driver call returns when it succeeds.</summary>
	internal sealed class SqlError
	{
		internal const int NO_ERROR = 0;

		private SqlError() {}
	}

	/// <summary>The parameter directions of the DBX driver interface.</summary>
	internal enum ParamDir
	{
		Unknown = 0,
		Input = 1,
		Output = 2,
		InputOutput = 3,
		ReturnValue = 4
	}
}
