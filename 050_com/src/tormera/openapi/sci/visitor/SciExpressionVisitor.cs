/*
 * An expression visitor that pairs a general visitExpression with one method per specific
 * expression interface, from assignments and casts to constants, new expressions and direct
 * initializers. Each method returns Object, so a result goes back to whoever started the visit.
 * Adding a method here forces every implementing class to add it as well.
 */
using com.ms.vjsharp.cor;
using System;

namespace com.tormera.openapi.sci.visitor {
    [JavaInterface()]
    public interface SciExpressionVisitor {
        Object visitExpression(SciExpression sciExpression);

        Object visitAssignmentExpression(SciAssignmentExpression sciAssignmentExpression);

        Object visitTypeCastExpression(SciTypeCastExpression sciTypeCastExpression);

        Object visitMemberAccessExpression(SciMemberAccessExpression sciMemberAccessExpression);

        Object visitFunctionCallExpression(SciFunctionCallExpression sciFunctionCallExpression);

        Object visitConstantExpression(SciConstantExpression sciConstantExpression);

        Object visitNewExpression(SciNewExpression sciNewExpression);

        Object visitReferenceExpression(SciReferenceExpression sciReferenceExpression);

        Object visitTypeExpression(SciTypeExpression sciTypeExpression);

        Object visitDirectInitExpression(SciDirectInitExpression sciDirectInitExpression);
    }
}
