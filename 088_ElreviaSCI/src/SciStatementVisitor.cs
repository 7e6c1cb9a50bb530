namespace Elrevia.SCI
{
	/// <summary>
	/// is used in the StatementVisitor
	///</summary>
    public delegate void SciStatementVisitor (SciStatement sciStatement);
}
