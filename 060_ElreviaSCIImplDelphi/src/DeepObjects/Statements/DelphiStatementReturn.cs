/*
 * Represents a Delphi statement that leaves the routine, and reports its kind as Return. It holds
 * no expression node of its own. Instead, ReturnExpression looks up the first element declared in
 * the enclosing method body and, when that is a local variable flagged fake, returns a reference
 * to it. Position lookup, both visitor methods and the Java-style getter all read through that
 * property.
 */
namespace Elrevia.SCI.Impl.Delphi.DeepObjects.Statements
{
	using Elrevia.SCI;
	using Elrevia.SCI.Impl.Common;

	using Elrevia.Studio.Delphi.STAPI;
	using Elrevia.SCI.Impl.Delphi.DeepObjects.Factories;
	using Elrevia.SCI.Impl.Delphi.DeepObjects.Expressions;
	using Elrevia.SCI.Impl.Delphi.DeepObjects.Visitors;

	using java.io;
	using System.Collections;

	internal class DelphiStatementReturn : DelphiStatementBase, SciReturnStatement, SciStatement, SciObject,
		com.elrevia.tg.sci.SciReturnStatement, com.elrevia.tg.sci.SciStatement, com.elrevia.tg.sci.SciObject
	{
		public DelphiStatementReturn(IEnumerable labelsNodes, IDelphiNode node,
			StatementCreationContext context) : base(labelsNodes, node, context)
		{
		}

		SciStatementKind SciStatement.Kind {get {return SciStatementKind.Return;}}

		/// <summary>
		/// Resolves to the reference expression when it covers the offset, otherwise to this
		/// statement.
		/// </summary>
		internal override SciObject ObjectAtPosition(int offset)
		{
			DelphiExpressionBase expression = AsSciReturnStatement.ReturnExpression as DelphiExpressionBase;
			if (expression != null && ContainsPosition(expression, offset))
				return expression.ObjectAtPosition(offset);
			return this;
		}

        public override void VisitReferences(SciReferenceVisitor visitor)
        {
            VisitorWithCheck.VisitReferences(AsSciReturnStatement.ReturnExpression, visitor);
        }
        public override void VisitExpressions(SciExpressionVisitor visitor)
        {
            VisitorWithCheck.Accept(AsSciReturnStatement.ReturnExpression, visitor);
        }
        #region Interface com.elrevia.tg.sci
        #region properties

        private SciReturnStatement AsSciReturnStatement
        {
            get { return this; }
        }
		/// <summary>
		/// A new reference object is built on every read, so repeated reads return different
		/// instances. The direct cast requires BodyBlock to be a MethodBodyBlock. When the first
		/// declared element is not a DelphiLocalVar, or its fake flag is false, the result is null.
		/// </summary>
		SciExpression SciReturnStatement.ReturnExpression
		{
			get 
			{
                DelphiLocalVar v = AlgUtil.Nth(((MethodBodyBlock)this.BodyBlock).DeclaredElements, 0) as DelphiLocalVar;
                if (v != null && v.fake)
                {
                    return new DelphiExpressionReference(v,new ExpressionCreationContext(this));
                }
                return null;
			}
		}
		#endregion /* properties */


		com.elrevia.tg.sci.SciExpression com.elrevia.tg.sci.SciReturnStatement.getReturnExpression()
		{
			return (com.elrevia.tg.sci.SciExpression)AsSciReturnStatement.ReturnExpression;
		}
		#endregion /* interface com.elrevia.tg.sci */
	}
}
