/*
 * Declares ten visit methods that return object: a general visitExpression plus one for each
 * listed expression subtype, from assignment through direct-init.
 */
namespace com.elrevia.tg.sci.visitor {
    [com.ms.vjsharp.cor.JavaInterface]
    public interface SciExpressionVisitor {
        /// <summary>
        /// Takes the base SciExpression type, unlike the other nine methods, which each take a
        /// specific expression interface.
        /// </summary>
        object visitExpression(SciExpression sciExpression);
        object visitAssignmentExpression(SciAssignmentExpression sciAssignmentExpression);
        object visitTypeCastExpression(SciTypeCastExpression sciTypeCastExpression);
        object visitMemberAccessExpression(SciMemberAccessExpression sciMemberAccessExpression);
        object visitFunctionCallExpression(SciFunctionCallExpression sciFunctionCallExpression);
        object visitConstantExpression(SciConstantExpression sciConstantExpression);
        object visitNewExpression(SciNewExpression sciNewExpression);
        object visitReferenceExpression(SciReferenceExpression sciReferenceExpression);
        object visitTypeExpression(SciTypeExpression sciTypeExpression);
        object visitDirectInitExpression(SciDirectInitExpression sciDirectInitExpression);
    }
}
