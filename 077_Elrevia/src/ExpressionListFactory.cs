/*
 * Parameterless factory delegate that yields a SciExpressionList when invoked.
 */
using Elrevia.SCI;
using Elrevia.CSharp;

internal delegate SciExpressionList ExpressionListFactory();
