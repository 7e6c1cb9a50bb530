/*
 * Decides whether an expression that refers to a variable is being written to, and which enclosing
 * expression does the write. getChanger looks at the parent, skipping one parenthesis level. It
 * treats by-ref and out arguments (when the language helper is a SciNetHelper) and assignment or
 * increment expressions whose first operand is the reference as changers. The other members are
 * static helpers built on expression kinds; the class cannot be instantiated.
 */
using System;
using com.ms.vjsharp.cor;
using com.elrevia.tg.sci;
using com.elrevia.tg.sci.enums;

namespace com.elrevia.refactoring.plugins.util.sci
{
	public class ChangeMatcher
	{
		/// <summary>
		/// Expression-kind codes compared with getKind().
		/// </summary>
		private const int PARAMETER = 14;
		private const int METHOD_INVOCATION = 17;
		private const int CAST = 23;
		private const int ARRAY_ELEMENT_REFERENCE = 49;
		private const int ENUM_CONSTANT_REFERENCE = 50;
		private const int FIELD_REFERENCE = 51;
		private const int VARIABLE_REFERENCE = 52;
		private const int PARENTHESIS = 55;

		/// <summary>
		/// Parameter passing modes returned by SciNetHelper.getParameterPassingMode.
		/// </summary>
		private const int BY_REF = 2;
		private const int BY_REF_OUT = 3;

		/// <summary>
		/// Operator expression kinds that isChanger treats as writes to their first operand.
		/// </summary>
		private const int OP_ASSIGN = 1;
		private const int OP_MULT_ASSIGN = 2;
		private const int OP_DIV_ASSIGN = 3;
		private const int OP_REM_ASSIGN = 4;
		private const int OP_PLUS_ASSIGN = 5;
		private const int OP_MINUS_ASSIGN = 6;
		private const int OP_LSHIFT_ASSIGN = 7;
		private const int OP_RSHIFT_ASSIGN = 8;
		private const int OP_URSHIFT_ASSIGN = 9;
		private const int OP_BITWISEAND_ASSIGN = 10;
		private const int OP_BITWISEEXCLUSIVEOR_ASSIGN = 11;
		private const int OP_BITWISEOR_ASSIGN = 12;
		private const int PREFIX_INCREMENT = 49;
		private const int POSTFIX_INCREMENT = 50;
		private const int PREFIX_DECREMENT = 51;
		private const int POSTFIX_DECREMENT = 52;

		/// <summary>
		/// Example: in "x += 1" the parent of x is a plus-assign whose first operand is x, so the
		/// plus-assign is returned. In "y = x" the first operand is y, so the result is null. Only
		/// one parenthesis level is skipped: in "((x)) = 1" the parent found is still a
		/// parenthesis, so no changer is returned.
		/// </summary>
		public static SciExpression getChanger(SciExpression refExpr)
		{
			SciExpression parent = refExpr.getParent();
            if (parent == null) return null;

            SciExpression leftRef;
            // After stepping past the parenthesis, the parenthesised expression is the one that
            // must be the first operand of the assignment.
            if (parent.getKind() == PARENTHESIS)
            {
                leftRef = parent;
                parent = leftRef.getParent();
                if (parent == null) return null;
            }
            else
                leftRef = refExpr;
            //if cast expression
            if (parent.getKind() == CAST)
                return null;
            // Only a language helper that is a SciNetHelper can report by-ref or out passing; a
            // plain argument falls through to the operator check.
            if (parent.getKind() == PARAMETER)
            { 
                SciLanguageHelper lh = refExpr.getProject().getLanguageHelper();
                if (lh is SciNetHelper)
                {
                    int mode = ((SciNetHelper)lh).getParameterPassingMode(refExpr);
                    switch (mode)
                    {
                        case BY_REF:
                        case BY_REF_OUT:
                            return parent;
                        default: break;
                    }
                }
            }
            if (isChanger(parent))
            {
                SciExpression ownLocalRef = getFirstOperand(parent);
                // The reference must be the target (first operand); being the right-hand side of
                // an assignment is not a write.
                if (leftRef.Equals(ownLocalRef))
                    return parent;
            }
            return null;
		}

        /// <summary>
        /// True for method calls, array elements, enum constants, fields, variables and
        /// parenthesised expressions; every other kind is false.
        /// </summary>
        public static bool isExpressionLValue(SciExpression expr)
        {
            switch (expr.getKind())
            {
                case METHOD_INVOCATION:
                case ARRAY_ELEMENT_REFERENCE: 
                case ENUM_CONSTANT_REFERENCE: 
                case FIELD_REFERENCE: 
                case VARIABLE_REFERENCE:
                case PARENTHESIS: return true;
            }
            return false;
        }

        public static bool isExpressionChanged(SciExpression refExpr)
        {
            return getChanger(refExpr) != null;
        }

        public static bool isChanger(SciExpression ex)
        {
            return isChanger(ex.getKind());
        }

        public static bool isChanger(int expressionKind)
        {
			switch (expressionKind)
			{
				case PREFIX_INCREMENT: 
				case POSTFIX_INCREMENT: 
				case PREFIX_DECREMENT: 
				case POSTFIX_DECREMENT: 
				case OP_ASSIGN: 
				case OP_MULT_ASSIGN: 
				case OP_DIV_ASSIGN: 
				case OP_REM_ASSIGN: 
				case OP_PLUS_ASSIGN: 
				case OP_MINUS_ASSIGN: 
				case OP_LSHIFT_ASSIGN: 
				case OP_RSHIFT_ASSIGN: 
				case OP_URSHIFT_ASSIGN: 
				case OP_BITWISEEXCLUSIVEOR_ASSIGN: 
				case OP_BITWISEOR_ASSIGN: 
                case OP_BITWISEAND_ASSIGN: return true;

				default:  break;
			}
			return false;
		}
		
		/// <summary>
		/// Returns null when expr is null or has no operands.
		/// </summary>
		public static SciExpression getFirstOperand(SciExpression expr)
		{
			if (expr != null)
			{
                SciExpressionEnumeration operands = expr.operands();
                if (operands.hasMoreElements())
                    return operands.nextSciExpression();
			}
			return null;
		}
		
		private ChangeMatcher()
		{
		}
		
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(4227077)]
        public virtual System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		[JavaFlags(4227073)]
        public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
