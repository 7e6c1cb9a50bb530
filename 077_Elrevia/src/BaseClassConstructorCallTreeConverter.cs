using Elrevia.SCI;

/// <summary>
/// A constructor's ": base(...)" or ": this(...)" of the syntax tree as the call expression it is:
/// the called constructor ("base" or "this") and its arguments. Written from its caller
/// (ClsConstructorInitializerList).
/// </summary>
internal static class BaseClassConstructorCallTreeConverter
{
    internal static SciExpression ConvertConstructorInitializerExpression(SciMethod constructor, ConstructorInitializer initializer)
    {
        if (initializer == null)
            return null;
        return new FunctionCallExpression(constructor, initializer);
    }
}
