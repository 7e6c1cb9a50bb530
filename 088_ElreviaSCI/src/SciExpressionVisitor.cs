namespace Elrevia.SCI
{
	/// <summary>
	/// is used in the ExpressionVisitor
	///</summary>
    public delegate void SciExpressionVisitor (SciExpression sciExpression);
}
